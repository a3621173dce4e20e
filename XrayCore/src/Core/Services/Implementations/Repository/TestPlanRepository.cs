/*
 * Loads test plans from a remote issue search and turns each returned issue into a TestPlan
 * through the fetch hooks that the base repository calls. Full loads, single and bulk lookups,
 * paged ranges and text searches each build a TestPlansRequest with its builder. Each sends the
 * request through WebClient with the same timeout argument and maps the issues with
 * TestPlan.FromDTO. FromQueryContext turns a query context's project, version and assignee options
 * into builder filters for the full and range loads. StatusOf fetches per-status counts for one
 * plan and resolves each status through a test status repository taken from the app container.
 */
namespace XrayCore.Core.Services.Implementations.Repository
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using Domain;
    using Interface.Repository;
    using Interface.Repository.Base;
    using Web.Request.Data.TestExecution.StatusBar;
    using Web.Request.Data.TestPlan;
    using Web.Response.DTO;
    using Web.Response.DTO.TestExec;
    using Base;

    public class TestPlanRepository : BaseRepository<string, TestPlan, TestPlanQueryContext>, ITestPlanRepository
    {
        /// <summary>
        /// The base repository is keyed by string, so a plan's key is the string form of its Id.
        /// </summary>
        protected override string IdFromContent(TestPlan content) => content.Id.ToString();

        /// <summary>
        /// Local text filtering relies on the plan's own MatchString.
        /// </summary>
        protected override bool AcceptContentByConstraint(TestPlan content, string textConstraint) => content.MatchString(textConstraint);
        /// <summary>
        /// Pages through every matching issue. The first request starts at 0 with pages of 100, and
        /// later requests continue from a running offset until the collected count reaches the
        /// total the server reports. For example, a total of 250 gives requests starting at 0, 100
        /// and 200.
        /// </summary>
        protected override async Task<RepoResponse<TestPlan[]>> RemoteAcquireAllData(TestPlanQueryContext queryContext = null, CancellationToken ct = default)
        {
            var allIssues = new List<Issue>(0);
            var maxResults = 100;
            int requestIndex = 0;

            var requestBuilder = FromQueryContext(requestIndex, maxResults, queryContext, ct);
            var request = requestBuilder.Build();

            var response = await WebClient.Execute<JiraDTO>(request, 30000, ct);
            var jiraDto = response?.Data;
            // Cancellation after the first request gives an empty result rather than a partial
            // one.
            if (ct.IsCancellationRequested) return new RepoResponse<TestPlan[]>(new TestPlan[0]);

            // A missing response or data on the first request yields an empty result.
            if (jiraDto?.Issues == null) return new RepoResponse<TestPlan[]>(new TestPlan[0]);
            allIssues.AddRange(jiraDto.Issues);
            //We request for new data if we still haven't received every planDTO yet
            if (jiraDto.Issues.Count < jiraDto.TotalAnswers)
            {
                bool requestMore = true;
                while (requestMore)
                {
                    // The offset advances by the size of the page just received, so a page shorter
                    // than 100 still resumes right after its last issue.
                    requestIndex += jiraDto.Issues.Count;
                    // The builder is reused, so the project, version and assignee filters from the
                    // first request stay in place and only paging changes.
                    requestBuilder.MaxResults = maxResults;
                    requestBuilder.StartIndexPosition = requestIndex;

                    request = requestBuilder.Build();
                    try
                    {
                        response = await WebClient.Execute<JiraDTO>(request, 30000, ct);
                        jiraDto = response?.Data;
                        // Cancellation throws into the catch below, which discards everything
                        // collected. A null response or null Issues list also throws at the next
                        // line and ends the loop there.
                        ct.ThrowIfCancellationRequested();

                        allIssues.AddRange(jiraDto.Issues);
                        //after doing a request, we check if we have already acquired everything or we should request more
                        if (allIssues.Count >= jiraDto.TotalAnswers)
                        {
                            requestMore = false;
                        }
                    }
                    catch
                    {
                        // Any failure stops paging. Only cancellation empties the list; otherwise
                        // the plans gathered before the failure are still returned.
                        if (ct.IsCancellationRequested) allIssues.Clear();
                        requestMore = false;
                    }
                }
            }
            var plans = allIssues
                    .Select(planDTO => TestPlan.FromDTO(planDTO))
                    .ToArray();

            return new RepoResponse<TestPlan[]>(plans);
        }

        protected override async Task<RepoResponse<TestPlan>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            // A lookup by key with the version and assignee filters cleared, so the key alone
            // narrows the search. The first mapped issue is returned, or null when there is no
            // response data.
            var request = new TestPlansRequest.Builder()
                                                .AddTargetKey(id)
                                                .ClearProjectVersion()
                                                .ClearAssignee()
                                                .Build();

            var response = await WebClient.Execute<JiraDTO>(request, 30000, ct);
            var jiraDto = response?.Data;
            var testPlan = jiraDto?.Issues.Select(planDTO => TestPlan.FromDTO(planDTO))
                                          .FirstOrDefault();

            return new RepoResponse<TestPlan>(testPlan);
        }

        protected override async Task<RepoResponse<TestPlan[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            // The page size equals the number of ids, starting at index 0, so all requested keys
            // can come back in one request. Missing data gives an empty array instead of null.
            var request = new TestPlansRequest.Builder
                                                {
                                                    MaxResults = ids.Length,
                                                    StartIndexPosition = 0
                                                }
                                                .AddTargetKey(ids)
                                                .ClearProjectVersion()
                                                .ClearAssignee()
                                                .Build();

            var response = await WebClient.Execute<JiraDTO>(request, 30000, ct);
            var jiraDto = response?.Data;
            var testPlan = jiraDto?.Issues?.Select(planDTO => TestPlan.FromDTO(planDTO))
                                          .ToArray();
            if (testPlan == null)
                testPlan = new TestPlan[0];

            return new RepoResponse<TestPlan[]>(testPlan);
        }

        protected override async Task<RepoResponse<TestPlan[]>> RemoteAcquireDataRange(
                    RangeDetails range, TestPlanQueryContext context = null, CancellationToken ct = default)
        {
            // Fetches exactly one page at the range's offset and size under the context's filters.
            // Unlike the full load, it never asks for more pages.
            var builder = FromQueryContext(range.StartIndex, range.MaxResults, context, ct);

            var request = builder.Build();
            var response = await WebClient.Execute<JiraDTO>(request, 30000, ct);
            var jiraDto = response?.Data;
            var plans = jiraDto?.Issues?.Select(planDTO => TestPlan.FromDTO(planDTO))
                                        .ToArray();
            if (plans == null)
                plans = new TestPlan[0];

            return new RepoResponse<TestPlan[]>(plans);
        }

        /// <summary>
        /// With a null context, only the (null) project is set, and both the version and assignee
        /// filters are cleared. Otherwise, each of version and assignee is treated in one of three
        /// ways: cleared when its Ignore flag is set, required empty when its value is null, or
        /// filtered by the given value.
        /// </summary>
        private TestPlansRequest.Builder FromQueryContext(int startIndexAt, int maxResults, TestPlanQueryContext queryContext, CancellationToken ct = default)
        {
            var builder = new TestPlansRequest.Builder
            {
                MaxResults = maxResults,
                StartIndexPosition = startIndexAt
            }.SetProject(queryContext?.Project);

            if (queryContext == null)
            {
                builder.ClearAssignee().ClearProjectVersion();
                return builder;
            }

            if (queryContext.IgnoreProjectVersion)
            {
                builder.ClearProjectVersion();
            }
            else
            {
                if (queryContext.Version == null)
                {
                    builder.SetProjectVersionEmpty();
                }
                else
                {
                    builder.SetProjectVersionNotEmpty(queryContext.Version);
                }
            }

            if (queryContext.IgnoreUserKey)
            {
                builder.ClearAssignee();
            }
            else
            {
                if (queryContext.UserKey == null)
                {
                    builder.SetAssigneeEmpty();
                }
                else
                {
                    builder.SetAssigneeNotEmpty(queryContext.UserKey);
                }
            }
            return builder;
        }

        protected override async Task<RepoResponse<TestPlan[]>> RemoteSearchData(
                        RangeDetails range, TestPlanQueryContext queryContext, string searchConstraint, CancellationToken ct = default)
        {
            // A search sets no project, unlike FromQueryContext. A null context makes both "??
            // true" checks pass, so version and assignee are cleared.
            var builder = new TestPlansRequest.Builder
            {
                MaxResults = range.MaxResults,
                StartIndexPosition = range.StartIndex,
                TextConstraint = searchConstraint,
            };

            if (queryContext?.IgnoreProjectVersion ?? true)
            {
                builder.ClearProjectVersion();
            }
            else
            {
                if (queryContext.Version == null)
                {
                    builder.SetProjectVersionEmpty();
                }
                else
                {
                    builder.SetProjectVersionNotEmpty(queryContext.Version);
                }
            }

            if (queryContext?.IgnoreUserKey ?? true)
            {
                builder.ClearAssignee();
            }
            else
            {
                // Blank or whitespace user keys count as empty here, while FromQueryContext checks
                // only for null. For example, a UserKey of "" gives SetAssigneeEmpty in a search
                // but SetAssigneeNotEmpty("") in a range load.
                if (string.IsNullOrWhiteSpace(queryContext.UserKey))
                {
                    builder.SetAssigneeEmpty();
                }
                else
                {
                    builder.SetAssigneeNotEmpty(queryContext.UserKey);
                }
            }

            var request = builder.Build();
            // Cancellation before or after the request returns an empty array, never a partial
            // result.
            if (ct.IsCancellationRequested) return new RepoResponse<TestPlan[]>(new TestPlan[0]);

            var response = await WebClient.Execute<JiraDTO>(request, 30000, ct);
            if (ct.IsCancellationRequested) return new RepoResponse<TestPlan[]>(new TestPlan[0]);

            var issues = response?.Data?.Issues;
            if (issues == null) return new RepoResponse<TestPlan[]>(new TestPlan[0]);
            var plans = issues.Select(TestPlan.FromDTO)
                              .ToArray();

            return new RepoResponse<TestPlan[]>(plans);
        }

        /// <summary>
        /// Returns null whenever cancellation is seen at any checkpoint, including partway through
        /// the status loop. The status repository is resolved before any request is sent.
        /// </summary>
        public async Task<TestPlanStatus> StatusOf(TestPlan plan, CancellationToken ct = default)
        {
            var testStatusRepo = App.Container.Resolve<ITestStatusRepository>();
            if (ct.IsCancellationRequested) return null;

            var request = new TestPlanStatusRequest(plan);
            var response = await WebClient.Execute<TestExecExecutionStatusDTO>(request, 30000, ct);
            if (ct.IsCancellationRequested) return null;

            var dto = response.Data;
            // The list capacity is taken from the plan's total count, which is only an upper bound
            // on the number of status entries kept.
            var statuses = new List<Status>(dto.Count);

            foreach (var statusDTO in dto.Statuses)
            {
                // Statuses with a zero count are skipped, so each remaining one costs a sequential
                // awaited lookup in the status repository.
                if (statusDTO.Count > 0)
                {
                    if (ct.IsCancellationRequested) break;
                    var status = await testStatusRepo.Get(statusDTO.Id.ToString(), false, ct);
                    if (ct.IsCancellationRequested) break;
                    // Each entry pairs the resolved status with the server's count and percentage
                    // for it.
                    var statusCount = new Status(status.Response, statusDTO.Count, statusDTO.Percentage);
                    statuses.Add(statusCount);
                }
            }

            if (ct.IsCancellationRequested) return null;
            // The total passed on is the server's overall count, not the sum of the kept entries.
            return new TestPlanStatus(plan, 0, dto.Count, statuses.ToArray());
        }
    }
}
