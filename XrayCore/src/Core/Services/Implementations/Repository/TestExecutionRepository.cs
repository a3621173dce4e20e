/*
 * Loads test executions from a Jira-backed web API and turns each returned issue into a
 * TestExecution through FromDTO, filling the lookup hooks of the generic base repository. A
 * TestExecutionQueryContext is turned into request filters by FromQueryContext for plain execution
 * queries, by FromQueryContextTo for queries scoped to a test plan, and inline for text search.
 * The whole-list methods page through results 100 at a time, moving the start index to the number
 * of issues already collected. They stop when the server's total is reached, a page comes back
 * empty or a request fails. StatusOf resolves ITestStatusRepository from the container and asks it
 * for each status bucket that holds tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Repository.Base;
using static XrayCore.Core.Services.Implementations.Web.Request.Data.BaseJiraRequest;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Relational;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestExecution;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestExecution.StatusBar;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestExec;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class TestExecutionRepository : BaseRepository<string, TestExecution, TestExecutionQueryContext>, ITestExecutionRepository
    {
        /// <summary>
        /// The repository key is the execution's Id as a string.
        /// </summary>
        protected override string IdFromContent(TestExecution content)
        {
            return content.Id.ToString();
        }

        /// <summary>
        /// Text filtering of already loaded executions is done by the execution's own MatchString.
        /// </summary>
        protected override bool AcceptContentByConstraint(TestExecution content, string textConstraint)
        {
            return content.MatchString(textConstraint);
        }

        /// <summary>
        /// Collects every execution that matches the context, not just one page. For example, with
        /// TotalAnswers 250, requests go out at start indexes 0, 100 and 200, and the loop ends
        /// once 250 issues are collected.
        /// </summary>
        protected override async Task<RepoResponse<TestExecution[]>> RemoteAcquireAllData(TestExecutionQueryContext context = null, CancellationToken ct = default)
        {
            var allIssues = new List<Issue>(0);

            // Page size is 100 and starts at index 0; the same builder is reused for later pages,
            // so only the start index changes between requests.
            var range = new RangeDetails(0, 100);
            
            var requestBuilder = FromQueryContext(range, context);
            var webRequest = requestBuilder.Build();

            var request = await WebClient.Execute<JiraDTO>(webRequest, ct: ct);
            // If cancelled after the first request, an empty array is returned instead of a
            // partial first page.
            if (ct.IsCancellationRequested)
            {
                return new RepoResponse<TestExecution[]>(new TestExecution[0]);
            }
            
            var dto = request.Data;
            allIssues.AddRange(dto.Issues);
                
            // A first page that already holds the full total skips the loop entirely.
            if (dto.Issues.Count < dto.TotalAnswers)
            {
                var requestMore = true;
                while (requestMore)
                {
                    // The next start index is the count gathered so far, so a short page is
                    // neither skipped nor fetched twice.
                    requestBuilder.StartIndexPosition = allIssues.Count;
                    webRequest = requestBuilder.Build();
                    try
                    {
                        request = await WebClient.Execute<JiraDTO>(webRequest, ct: ct);
                        // Cancellation is turned into an exception here so the catch below handles
                        // it the same way as a failed request.
                        ct.ThrowIfCancellationRequested();
                        dto = request.Data;
                        allIssues.AddRange(dto.Issues);
                        // Paging stops once the collected count reaches the server's total, or
                        // when a page comes back empty.
                        if (allIssues.Count >= dto.TotalAnswers || dto.Issues.Count == 0)
                        {
                            requestMore = false;
                        }
                    }
                    catch
                    {
                        // Any exception ends paging; after cancellation the gathered issues are
                        // discarded so an empty result is returned, while other failures keep the
                        // pages already fetched.
                        if (ct.IsCancellationRequested)
                        {
                            allIssues.Clear();
                        }
                        requestMore = false;
                    }                
                }

            }
            
            return new RepoResponse<TestExecution[]>(allIssues.Select(TestExecution.FromDTO).ToArray());
        }
        
        /// <summary>
        /// Single lookup by key; version and assignee filters are cleared so they cannot exclude
        /// the requested execution.
        /// </summary>
        protected override async Task<RepoResponse<TestExecution>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            var requestBuilder = new TestExecutionsRequest.Builder().AddTargetKey(id).ClearProjectVersion().ClearAssignee().Build();
            var requestData = await WebClient.Execute<JiraDTO>(requestBuilder, ct: ct);
            // A null response or null data leads to a null execution wrapped in the response.
            var dto = requestData?.Data; 
            // Only the first returned issue is used. An empty Issues list yields null.
            var testExecution = dto != null && dto.Issues.Count > 0 ? TestExecution.FromDTO(dto.Issues[0]) : null;
            
            return new RepoResponse<TestExecution>(testExecution);
        }

        protected override async Task<RepoResponse<TestExecution[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            // MaxResults equals the number of ids, so one request starting at 0 can return all
            // keys; null data or Issues yields an empty array.
            var requestBuilder = new TestExecutionsRequest.Builder {MaxResults = ids.Length, StartIndexPosition = 0}
                .AddTargetKey(ids).ClearProjectVersion().ClearAssignee().Build();
            
            var requestData = await WebClient.Execute<JiraDTO>(requestBuilder, ct: ct);
            var dto = requestData?.Data; 
            var testExecution = dto?.Issues?.Select(TestExecution.FromDTO).ToArray() ?? new TestExecution[0];
            
            return new RepoResponse<TestExecution[]>(testExecution);        
        }

        /// <summary>
        /// Returns only the requested page; unlike RemoteAcquireAllData there is no follow-up
        /// paging.
        /// </summary>
        protected override async Task<RepoResponse<TestExecution[]>> RemoteAcquireDataRange(RangeDetails range, TestExecutionQueryContext context = null, CancellationToken ct = default)
        {
            var requestBuilder = FromQueryContext(range, context).Build();
            var request = await WebClient.Execute<JiraDTO>(requestBuilder, ct: ct);
            var dto = request?.Data;
            var response = dto?.Issues?.Select(TestExecution.FromDTO).ToArray() ?? new TestExecution[0];
            return new RepoResponse<TestExecution[]>(response);
        }

        /// <summary>
        /// Each optional filter is three-way: cleared, required empty, or required to match. The
        /// project is passed even when the context is null. With a context, sort order and
        /// environment, version, assignee and resolution filters come from it.
        /// </summary>
        TestExecutionsRequest.Builder FromQueryContext(RangeDetails range, TestExecutionQueryContext queryContext)
        {
            var requestBuilder =
                new TestExecutionsRequest.Builder {StartIndexPosition = range.StartIndex, MaxResults = range.MaxResults}
                    .SetProject(queryContext?.Project);
            // Without a context only assignee and project version are cleared; environment,
            // resolution and sort order keep the builder's defaults.
            if (queryContext == null)
            {
                requestBuilder.ClearAssignee().ClearProjectVersion();
            }
            else
            {
                requestBuilder.SortOrder = queryContext.SortOrder;

                // A null Environment drops the filter, an empty string asks for executions without
                // an environment, and any other value must match.
                if (queryContext.Environment == null)
                {
                    requestBuilder.ClearEnvironment();
                }
                else if(string.IsNullOrEmpty(queryContext.Environment))
                {
                    requestBuilder.SetEnvironmentEmpty();
                }
                else
                {
                    requestBuilder.SetEnvironmentNotEmpty(queryContext.Environment);
                }
                
                // IgnoreProjectVersion overrides Version; otherwise a null Version means "no
                // version set" rather than "any version".
                if (queryContext.IgnoreProjectVersion)
                {
                    requestBuilder.ClearProjectVersion();
                }
                else if (queryContext.Version == null)
                {
                    requestBuilder.SetProjectVersionEmpty();
                }
                else
                {
                    requestBuilder.SetProjectVersionNotEmpty(queryContext.Version);
                }
            
                // Same pattern as the version filter: IgnoreUserKey drops the filter, and a null
                // UserKey asks for unassigned executions.
                if (queryContext.IgnoreUserKey)
                {
                    requestBuilder.ClearAssignee();
                }
                else if (queryContext.UserKey == null)
                {
                    requestBuilder.SetAssigneeEmpty();
                }
                else
                {
                    requestBuilder.SetAssigneeNotEmpty(queryContext.UserKey);
                }

                // IsResolved null drops the filter, true requires a resolution and false requires
                // none.
                if (!queryContext.IsResolved.HasValue)
                {
                    requestBuilder.ClearResolution();
                }
                else if (queryContext.IsResolved.Value)
                {
                    requestBuilder.SetResolutionNotEmpty();
                }
                else
                {
                    requestBuilder.SetResolutionEmpty();
                }
            }

            return requestBuilder;
        }
        
        /// <summary>
        /// Applies the same context rules as FromQueryContext to an ExecutionsOfPlanRequest
        /// builder, but sets no resolution filter, so IsResolved has no effect on plan queries.
        /// </summary>
        public ExecutionsOfPlanRequest.Builder FromQueryContextTo(RangeDetails range, TestExecutionQueryContext queryContext)
        {
            var requestBuilder =
                new ExecutionsOfPlanRequest.Builder {StartIndexPosition = range.StartIndex, MaxResults = range.MaxResults}
                    .SetProject(queryContext?.Project);
            if (queryContext == null)
            {
                requestBuilder.ClearAssignee().ClearProjectVersion();
            }
            else
            {
                requestBuilder.SortOrder = queryContext.SortOrder;

                if (queryContext.Environment == null)
                {
                    requestBuilder.ClearEnvironment();
                }
                else if(string.IsNullOrEmpty(queryContext.Environment))
                {
                    requestBuilder.SetEnvironmentEmpty();
                }
                else
                {
                    requestBuilder.SetEnvironmentNotEmpty(queryContext.Environment);
                }
                
                if (queryContext.IgnoreProjectVersion)
                {
                    requestBuilder.ClearProjectVersion();
                }
                else if (queryContext.Version == null)
                {
                    requestBuilder.SetProjectVersionEmpty();
                }
                else
                {
                    requestBuilder.SetProjectVersionNotEmpty(queryContext.Version);
                }
            
                if (queryContext.IgnoreUserKey)
                {
                    requestBuilder.ClearAssignee();
                }
                else if (queryContext.UserKey == null)
                {
                    requestBuilder.SetAssigneeEmpty();
                }
                else
                {
                    requestBuilder.SetAssigneeNotEmpty(queryContext.UserKey);
                }
            }

            return requestBuilder;
        }

        /// <summary>
        /// Returns every execution of the plan, using the same paging, stop and cancellation rules
        /// as RemoteAcquireAllData. Issues of type "Sub Test Execution" become SubTestExecution
        /// instances and all others become TestExecution.
        /// </summary>
        public async Task<TestExecution[]> ExecutionsOf(TestPlan plan, TestExecutionQueryContext queryContext = null, CancellationToken ct = default)
        {
            var allIssues = new List<Issue>(0);
            
            var range = new RangeDetails(0, 100);
            
            var requestBuilder = FromQueryContextTo(range, queryContext);
            // The plan is attached before the first Build; later pages are built from
            // requestBuilder directly.
            var request = requestBuilder.SetTestPlan(plan).Build();
            var webResponse = await WebClient.Execute<JiraDTO>(request, ct: ct);
            // Cancellation after the first request returns an empty array.
            if (ct.IsCancellationRequested)
            {
                return new TestExecution[0];
            }
            
            var dto = webResponse.Data;
            allIssues.AddRange(dto.Issues);
                
            if (dto.Issues.Count < dto.TotalAnswers)
            {
                var requestMore = true;
                while (requestMore)
                {
                    // Advances the start index by the number of issues collected, as in
                    // RemoteAcquireAllData.
                    requestBuilder.StartIndexPosition = allIssues.Count;
                    request = requestBuilder.Build();
                    try
                    {
                        webResponse = await WebClient.Execute<JiraDTO>(request, ct: ct);
                        ct.ThrowIfCancellationRequested();
                        dto = webResponse.Data;
                        allIssues.AddRange(dto.Issues);
                        if (allIssues.Count >= dto.TotalAnswers || dto.Issues.Count == 0)
                        {
                            requestMore = false;
                        }
                    }
                    catch
                    {
                        // After cancellation the collected issues are dropped; other failures
                        // return what was already fetched.
                        if (ct.IsCancellationRequested)
                        {
                            allIssues.Clear();
                        }
                        requestMore = false;
                    }                
                }

            }

            return allIssues.Select(issue =>
                {
                    TestExecution te = null;
                    // Exact, case-sensitive match on the issue type name; any other type,
                    // including other spellings, falls back to TestExecution.
                    if (issue.Fields.IssueType.Name.Equals("Sub Test Execution"))
                    {
                        te = SubTestExecution.FromDTO(issue);
                    }
                    else
                    {
                        te = TestExecution.FromDTO(issue);
                    }

                    return te;
                }
                )
                .ToArray();
        }
        
        
        /// <summary>
        /// Single page of a plan's executions for the given range, with the same sub-execution
        /// split; a null response, data or Issues gives an empty array.
        /// </summary>
        public async Task<TestExecution[]> ExecutionsOf(TestPlan plan, RangeDetails rangeDetails, TestExecutionQueryContext queryContext = null, CancellationToken ct = default)
        {
            var requestBuilder = FromQueryContextTo(rangeDetails, queryContext);
            var request = requestBuilder.SetTestPlan(plan).Build();
            var webResponse = await WebClient.Execute<JiraDTO>(request, ct: ct);
            var dto = webResponse?.Data;
            var responses = dto?.Issues?.Select(issue =>
                {
                    TestExecution te = null;
                    if (issue.Fields.IssueType.Name.Equals("Sub Test Execution"))
                    {
                        te = SubTestExecution.FromDTO(issue);
                    }
                    else
                    {
                        te = TestExecution.FromDTO(issue);
                    }

                    return te;
                }
            ).ToArray() 
                            ??
                            new TestExecution[0];
            return responses;
        }
        
        /// <summary>
        /// Fetches the status breakdown of one execution, then for each status with a nonzero count
        /// loads the status from the test status repository, one awaited call at a time and in
        /// server order. Cancellation at any check returns null rather than a partial status.
        /// </summary>
        public async Task<TestExecutionStatus> StatusOf(TestExecution execution, CancellationToken ct = default)
        {
            var testStatusRepo = App.Container.Resolve<ITestStatusRepository>();
            if (ct.IsCancellationRequested) return null;
            var request = new ExecutionStatusRequest(execution);
            var webResponse = await WebClient.Execute<TestExecExecutionStatusDTO>(request, ct: ct);
            if (ct.IsCancellationRequested) return null;
            var dto = webResponse.Data;
            // dto.Count is only the initial list capacity; the list holds one entry per status
            // that has tests.
            var statuses = new List<Status>(dto.Count);
            foreach (var statusDTO in dto.Statuses)
            {
                //Only statuses with more than 0 tests should be returned.
                if (statusDTO.Count > 0)
                {
                    // Breaking out of the loop falls through to the cancellation check below,
                    // which returns null.
                    if (ct.IsCancellationRequested) break;
                    var testStatusResponse = await testStatusRepo.Get(statusDTO.Id.ToString(), ct: ct);
                    if (ct.IsCancellationRequested) break;
                    // Combines the resolved status with the count and percentage from the
                    // breakdown.
                    var status = new Status(testStatusResponse.Response, statusDTO.Count, statusDTO.Percentage);
                    statuses.Add(status);
                }
            }

            if (ct.IsCancellationRequested) return null;
            return new TestExecutionStatus(execution, 0, dto.Count, statuses.ToArray());
        }
        
        /// <summary>
        /// Text search for one page, building its filters inline instead of through
        /// FromQueryContext. With a null context the sort order is the enum default and the
        /// environment, version and assignee filters are all cleared. No project or resolution
        /// filter is set.
        /// </summary>
        protected override async Task<RepoResponse<TestExecution[]>> RemoteSearchData(RangeDetails range, TestExecutionQueryContext queryContext, string searchConstraint,
            CancellationToken ct = default)
        {
            var requestBuilder = new TestExecutionsRequest.Builder()
            {
                StartIndexPosition = range.StartIndex,
                MaxResults = range.MaxResults,
                TextConstraint = searchConstraint,
                SortOrder = queryContext?.SortOrder ?? default(SortOrderEnum)
            };

            // This test also covers a null context, so the branches below can read queryContext
            // without a null check.
            if (queryContext?.Environment == null)
            {
                requestBuilder.ClearEnvironment();
            }
            else if(string.IsNullOrEmpty(queryContext.Environment))
            {
                requestBuilder.SetEnvironmentEmpty();
            }
            else
            {
                requestBuilder.SetEnvironmentNotEmpty(queryContext.Environment);
            }
                                    
            // The "?? true" makes a null context ignore the version and ensures queryContext is
            // not null in the branches that follow.
            if ( queryContext?.IgnoreProjectVersion ?? true )
            {
                requestBuilder.ClearProjectVersion();
            }
            else if (queryContext.Version == null)
            {
                requestBuilder.SetProjectVersionEmpty();
            }
            else
            {
                requestBuilder.SetProjectVersionNotEmpty(queryContext.Version);
            }
        
            // Unlike FromQueryContext, a whitespace-only UserKey counts as empty here and asks for
            // unassigned executions.
            if (queryContext?.IgnoreUserKey ?? true)
            {
                requestBuilder.ClearAssignee();
            }
            else if (string.IsNullOrWhiteSpace(queryContext.UserKey))
            {
                requestBuilder.SetAssigneeEmpty();
            }
            else
            {
                requestBuilder.SetAssigneeNotEmpty(queryContext.UserKey);
            }


            var request = requestBuilder.Build();
            // Checked before sending, so a cancelled search makes no web call.
            if (ct.IsCancellationRequested)
            {
                return new RepoResponse<TestExecution[]>(new TestExecution[0]);
            }
            
            var webResponse = await WebClient.Execute<JiraDTO>(request, ct: ct);
            if (ct.IsCancellationRequested)
            {
                return new RepoResponse<TestExecution[]>(new TestExecution[0]);
            }

            var issues =  webResponse.Data.Issues;
            // Every issue is converted with TestExecution.FromDTO; search results are not split
            // into sub test executions.
            var output = issues.Select(TestExecution.FromDTO).ToArray();
            return new RepoResponse<TestExecution[]>(output);
        }
    }
}
