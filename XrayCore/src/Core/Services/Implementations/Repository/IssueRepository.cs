/*
 * Fetches Jira issues through the web client and turns them into JiraIssue entities for the base
 * repository, which calls these overrides for single, bulk, paged, ranged and text-search fetches.
 * Each fetch builds a JiraIssueRequest with the builder and turns the query context's filters into
 * Clear, SetEmpty or SetNotEmpty calls. It then sends the request and maps every returned DTO
 * through FromDTO. FromDTO relies on reqStatusFieldId, which OnPreRemoteRequest fills in, so that
 * hook has to run before conversions. A cancelled or failed request gives a null or empty result,
 * or -1 for CountIssues. FilterIssuesByTypeGroup filters issues already in hand by issue type
 * names taken from the issue type repository.
 */
using Autofac;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using XrayCore.Core.Domain.Jira;
using static XrayCore.Core.Domain.TestStatus;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using System.Threading;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Interface.Business.EnvironmentData;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Core.Services.Interface.Web.Response;
using XrayCore.Extensions;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue;
using XrayCore.Core.Domain;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class IssueRepository : BaseRepository<string, JiraIssue, IssueQueryContext>, IIssueRepository
    {
        /// <summary>
        /// Both services are resolved from App.Container when the instance is built, so the
        /// container must already be set up before this repository is constructed.
        /// </summary>
        private readonly IEnvironmentConfigService EnvironmentConfigService = App.Container.Resolve<IEnvironmentConfigService>();
        private readonly IIssueTypeRepository IssueTypeRepository = App.Container.Resolve<IIssueTypeRepository>();

        /// <summary>
        /// Holds the id of the "Requirement Status" field. It stays empty until OnPreRemoteRequest
        /// stores a non-blank lookup result.
        /// </summary>
        private string reqStatusFieldId = string.Empty;

        protected override async Task OnPreRemoteRequest()
        {
            // A blank result from the lookup leaves the field blank, so the lookup is tried again
            // on the next call; once a value is stored, no further lookups are made.
            if(string.IsNullOrWhiteSpace(reqStatusFieldId))
            {
                reqStatusFieldId = await EnvironmentConfigService.GetFieldId("Requirement Status");
            }
        }

        /// <summary>
        /// Every conversion in this class passes the cached field id to JiraIssue.FromDTO.
        /// </summary>
        private JiraIssue FromDTO(Issue dto) => JiraIssue.FromDTO(dto, reqStatusFieldId);

        /// <summary>
        /// The issue key serves as the repository id, the same value passed to AddTargetKey when
        /// fetching by id.
        /// </summary>
        protected override string IdFromContent(JiraIssue content) => content.Key;

        /// <summary>
        /// The text filter is left to JiraIssue.MatchString.
        /// </summary>
        protected override bool AcceptContentByConstraint(JiraIssue content, string textConstraint) => content.MatchString(textConstraint);

        /// <summary>
        /// Every other filter is cleared and the one key is added, so only the key limits the
        /// search. Asking for one result at index 0 is enough for a unique key.
        /// </summary>
        protected override async Task<RepoResponse<JiraIssue>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            var request = new JiraIssueRequest.Builder
            {
                MaxResults = 1,
                StartIndexPosition = 0
            }
            .ClearRequirements()
            .ClearIssueTypes()
            .ClearAssignee()
            .ClearProjectVersion()
            .ClearTargetKeys()
            .AddTargetKey(new[] { id })
            .Build();

            // When cancelled, the method returns a response wrapping null before anything is sent,
            // the same result as a failed request or an unknown key.
            if (ct.IsCancellationRequested) return new RepoResponse<JiraIssue>(null);
            var webResponse = await WebClient.Execute<JiraDTO> (request,
                ct: ct);
            if (ct.IsCancellationRequested || webResponse.IsSuccessful == false) return new RepoResponse<JiraIssue>(null);
            // When the key matched nothing, dto is left null, and the check below turns that into
            // a null response.
            webResponse.Data.Issues.TryAt(0, out var dto);
            if (ct.IsCancellationRequested || dto == null) return new RepoResponse<JiraIssue>(null);

            return new RepoResponse<JiraIssue> (FromDTO(dto));
        }

        /// <summary>
        /// MaxResults equals the number of keys, so every requested issue fits in one page; for
        /// example, three keys give MaxResults 3. A null array gives 0.
        /// </summary>
        protected override async Task<RepoResponse<JiraIssue[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            var request = new JiraIssueRequest.Builder
            {
                StartIndexPosition = 0,
                MaxResults = ids?.Length ?? 0
            }
            .ClearRequirements()
            .ClearIssueTypes()
            .ClearAssignee()
            .ClearProjectVersion()
            .ClearTargetKeys()
            .AddTargetKey(ids)
            .Build();


            // Unlike the single fetch, cancellation and failure here give an empty array, not
            // null.
            if (ct.IsCancellationRequested) return new RepoResponse<JiraIssue[]>(new JiraIssue[0]);
            var webResponse = await WebClient.Execute<JiraDTO> (request,
                ct: ct);
            if (ct.IsCancellationRequested || webResponse.IsSuccessful == false) return new RepoResponse<JiraIssue[]>(new JiraIssue[0]);
            // Returned issues are not matched back to ids. Their order and count follow the
            // server's answer, so missing keys simply drop out.
            var entities = webResponse.Data.Issues.Select(FromDTO).ToArray();

            return new RepoResponse<JiraIssue[]>(entities);
        }

        /// <summary>
        /// Pages through every match 100 at a time and gathers the DTOs before converting them.
        /// </summary>
        protected override async Task<RepoResponse<JiraIssue[]>> RemoteAcquireAllData(IssueQueryContext queryContext = null, CancellationToken ct = default)
        {
            int startIndex = 0;
            bool repeat = true;
            var dtos = new List<Issue>();

            // One builder is reused for all pages. The loop changes only StartIndexPosition before
            // each Build.
            var requestBuilder = new JiraIssueRequest.Builder
            {
                MaxResults = 100,
                StartIndexPosition = startIndex,
                ReporterKey = queryContext?.ReporterKey,
                TestPlanKey = queryContext?.TestPlan?.Key,
                IssueStatus = queryContext?.IssueStatus,
                PriorityName = queryContext?.PriorityName,
                IncludeSubTasksTypes = queryContext?.IncludeSubTasks ?? true,
            }
            .AddIssueType(queryContext?.IssueType)
            .AddTargetKey(queryContext?.IssueKeys)
            .AddRequirement(queryContext?.RequirementStatuses)
            .SetProject(queryContext?.Project);

            // A null context or IgnoreAssigneeKey means no assignee filter. Otherwise a null
            // AssigneeKey asks for unassigned issues, and any other key asks for that assignee.
            if (queryContext?.IgnoreAssigneeKey ?? true) requestBuilder.ClearAssignee();
            else if (queryContext?.AssigneeKey == null) requestBuilder.SetAssigneeEmpty();
            else requestBuilder.SetAssigneeNotEmpty(queryContext.AssigneeKey);

            // Environment has three cases: null means no filter, an empty string means issues with
            // no environment, and any other value must match.
            if (queryContext?.Environment == null) requestBuilder.ClearEnvironment();
            else if (string.IsNullOrEmpty(queryContext.Environment)) requestBuilder.SetEnvironmentEmpty();
            else requestBuilder.SetEnvironmentNotEmpty(queryContext.Environment);

            // Version follows the same three-way rule as assignee: ignored, empty, or a given
            // version.
            if (queryContext?.IgnoreVersion ?? true) requestBuilder.ClearProjectVersion();
            else if (queryContext?.Version == null) requestBuilder.SetProjectVersionEmpty();
            else requestBuilder.SetProjectVersionNotEmpty(queryContext.Version);

            // Resolution is either ignored, required to be empty, or required to equal
            // ResolutionName.
            if (queryContext?.IgnoreResolution ?? true) requestBuilder.ClearResolution();
            else if (queryContext?.ResolutionName == null) requestBuilder.SetResolutionEmpty();
            else requestBuilder.SetResolutionNotEmpty(queryContext?.ResolutionName);

            if (ct.IsCancellationRequested) return new RepoResponse<JiraIssue[]>(new JiraIssue[0]);
            while (repeat)
            {
                IWebResponse<JiraDTO> webResponse;

                // The exception thrown on cancellation or on a failed response goes to the same
                // catch as one thrown by Execute.
                try
                {
                    requestBuilder.StartIndexPosition = startIndex;
                    var request = requestBuilder.Build();

                    webResponse = await WebClient.Execute<JiraDTO> (request,
                        ct: ct);
                    if (ct.IsCancellationRequested || webResponse.IsSuccessful == false) throw new Exception();
                }
                catch
                {
                    // Pages already fetched are thrown away, so a partial list is never returned;
                    // any failure partway through gives an empty array.
                    dtos.Clear();
                    break;
                }

                dtos.AddRange(webResponse.Data.Issues);

                // Example: with TotalAnswers 250, requests start at 0, 100 and 200. After the
                // third page dtos holds 250, and the loop stops.
                startIndex += webResponse.Data.Issues.Count;
                repeat = dtos.Count < webResponse.Data.TotalAnswers;
            }

            // AcceptContent runs on the client after all pages are fetched, so the result can be
            // shorter than TotalAnswers.
            var entities = dtos
                .Select(FromDTO)
                .Where(issue => queryContext?.AcceptContent(issue) ?? true)
                .ToArray();

            return new RepoResponse<JiraIssue[]>(entities);
        }


        /// <summary>
        /// Fetches one page given by range. Unlike RemoteAcquireAllData, it also passes
        /// TestExecutionKey and filters by test execution statuses.
        /// </summary>
        protected override async Task<RepoResponse<JiraIssue[]>> RemoteAcquireDataRange(RangeDetails range, IssueQueryContext queryContext = null, CancellationToken ct = default)
        {
            var requestBuilder = new JiraIssueRequest.Builder
            {
                MaxResults = range.MaxResults,
                StartIndexPosition = range.StartIndex,
                ReporterKey = queryContext?.ReporterKey,
                IssueStatus = queryContext?.IssueStatus,
                TestPlanKey = queryContext?.TestPlan?.Key,
                PriorityName = queryContext?.PriorityName,
                TestExecutionKey = queryContext?.TestExecutionKey,
                IncludeSubTasksTypes = queryContext?.IncludeSubTasks ?? true,
            }
            .AddIssueType(queryContext?.IssueType)
            .AddRequirement(queryContext?.RequirementStatuses)
            .AddTestExecutionStatus(queryContext?.TestStatuses)
            .SetProject(queryContext?.Project)
            .AddTargetKey(queryContext?.IssueKeys);

            if (queryContext?.IgnoreAssigneeKey ?? true) requestBuilder.ClearAssignee();
            else if (queryContext?.AssigneeKey == null) requestBuilder.SetAssigneeEmpty();
            else requestBuilder.SetAssigneeNotEmpty(queryContext.AssigneeKey);
            if (queryContext?.Environment == null) requestBuilder.ClearEnvironment();
            else if (string.IsNullOrEmpty(queryContext.Environment)) requestBuilder.SetEnvironmentEmpty();
            else requestBuilder.SetEnvironmentNotEmpty(queryContext.Environment);
            if (queryContext?.IgnoreVersion ?? true) requestBuilder.ClearProjectVersion();
            else if (queryContext?.Version == null) requestBuilder.SetProjectVersionEmpty();
            else requestBuilder.SetProjectVersionNotEmpty(queryContext.Version);
            // Here resolution has four cases: ignored; a named resolution when ResolutionName is
            // not blank; any resolution when IsResolved is set; otherwise no resolution. The later
            // branches are reached only with a non-null context, because a null context takes the
            // first branch.
            if (queryContext?.IgnoreResolution ?? true) requestBuilder.ClearResolution();
            else if (!string.IsNullOrWhiteSpace(queryContext.ResolutionName)) requestBuilder.SetResolutionNotEmpty(queryContext.ResolutionName);
            else if (queryContext.IsResolved) requestBuilder.SetResolutionNotEmpty();
            else requestBuilder.SetResolutionEmpty();

            var request = requestBuilder.Build();

            // The request is built before the cancellation check, so cancelling still returns an
            // empty array without sending anything.
            if (ct.IsCancellationRequested) return new RepoResponse<JiraIssue[]>(new JiraIssue[0]);
            var webResponse = await WebClient.Execute<JiraDTO> (request,
                ct: ct);
            if (ct.IsCancellationRequested || webResponse.IsSuccessful == false) return new RepoResponse<JiraIssue[]>(new JiraIssue[0]);

            // Filtering by AcceptContent can return fewer issues than range.MaxResults even when
            // more matches exist on the server.
            var entities = webResponse.Data.Issues
                .Select(FromDTO)
                .Where(issue => queryContext?.AcceptContent(issue) ?? true)
                .ToArray();

            return new RepoResponse<JiraIssue[]>(entities);
        }

        /// <summary>
        /// Same as RemoteAcquireDataRange, except the server does the text search through
        /// TextConstraint and there are no issue-key, test-execution or test-status filters.
        /// </summary>
        protected override async Task<RepoResponse<JiraIssue[]>> RemoteSearchData(RangeDetails range, IssueQueryContext queryContext, string searchConstraint, CancellationToken ct = default)
        {

            var requestBuilder = new JiraIssueRequest.Builder
            {
                MaxResults = range.MaxResults,
                StartIndexPosition = range.StartIndex,
                ReporterKey = queryContext?.ReporterKey,
                TextConstraint = searchConstraint,
                IssueStatus = queryContext?.IssueStatus,
                PriorityName = queryContext?.PriorityName,
                TestPlanKey = queryContext?.TestPlan?.Key,
                IncludeSubTasksTypes = queryContext?.IncludeSubTasks ?? true,
            }
            .AddIssueType(queryContext?.IssueType)
            .AddRequirement(queryContext?.RequirementStatuses)
            .SetProject(queryContext?.Project);

            if (queryContext?.IgnoreAssigneeKey ?? true) requestBuilder.ClearAssignee();
            else if (queryContext?.AssigneeKey == null) requestBuilder.SetAssigneeEmpty();
            else requestBuilder.SetAssigneeNotEmpty(queryContext.AssigneeKey);
            if (queryContext.Environment == null) requestBuilder.ClearEnvironment();
            else if (string.IsNullOrEmpty(queryContext.Environment)) requestBuilder.SetEnvironmentEmpty();
            else requestBuilder.SetEnvironmentNotEmpty(queryContext.Environment);
            if (queryContext?.IgnoreVersion ?? true) requestBuilder.ClearProjectVersion();
            else if (queryContext?.Version == null) requestBuilder.SetProjectVersionEmpty();
            else requestBuilder.SetProjectVersionNotEmpty(queryContext.Version);
            if (queryContext?.IgnoreResolution ?? true) requestBuilder.ClearResolution();
            else if (queryContext?.ResolutionName == null) requestBuilder.SetResolutionEmpty();
            else requestBuilder.SetResolutionNotEmpty(queryContext?.ResolutionName);

            var request = requestBuilder.Build();

            // Cancellation and failure give an empty array, matching the other bulk fetches.
            if (ct.IsCancellationRequested) return new RepoResponse<JiraIssue[]>(new JiraIssue[0]);
            var webResponse = await WebClient.Execute<JiraDTO> (request,
                ct: ct);
            if (ct.IsCancellationRequested || webResponse.IsSuccessful == false) return new RepoResponse<JiraIssue[]>(new JiraIssue[0]);

            var entities = webResponse.Data.Issues
                .Select(FromDTO)
                .Where(issue => queryContext?.AcceptContent(issue) ?? true)
                .ToArray();

            return new RepoResponse<JiraIssue[]>(entities);
        }

        /// <summary>
        /// MaxResults 0 asks the server only for the total and no issues. The filters match the
        /// search methods except for environment ordering, which has no effect on the result.
        /// </summary>
        public async Task<int> CountIssues(IssueQueryContext queryContext, CancellationToken ct = default)
        {
            var requestBuilder = new JiraIssueRequest.Builder
            {
                StartIndexPosition = 0,
                MaxResults = 0,
                PriorityName = queryContext?.PriorityName,
                ReporterKey = queryContext?.ReporterKey,
                IssueStatus = queryContext?.IssueStatus,
                TestPlanKey = queryContext?.TestPlan?.Key,
                IncludeSubTasksTypes = queryContext?.IncludeSubTasks ?? true,
            }
            .AddIssueType(queryContext?.IssueType)
            .AddRequirement(queryContext?.RequirementStatuses)
            .SetProject(queryContext?.Project);

            if (queryContext?.IgnoreAssigneeKey ?? true) requestBuilder.ClearAssignee();
            else if (queryContext.AssigneeKey == null) requestBuilder.SetAssigneeEmpty();
            else requestBuilder.SetAssigneeNotEmpty(queryContext?.AssigneeKey);
            if (queryContext?.IgnoreVersion ?? true) requestBuilder.ClearProjectVersion();
            else if (queryContext.Version == null) requestBuilder.SetProjectVersionEmpty();
            else requestBuilder.SetProjectVersionNotEmpty(queryContext.Version);
            // Same four-way resolution rule as RemoteAcquireDataRange. A null context takes the
            // first branch, so the later branches can dereference queryContext.
            if (queryContext?.IgnoreResolution ?? true) requestBuilder.ClearResolution();
            else if (!string.IsNullOrWhiteSpace(queryContext.ResolutionName)) requestBuilder.SetResolutionNotEmpty(queryContext.ResolutionName);
            else if (queryContext.IsResolved) requestBuilder.SetResolutionNotEmpty();
            else requestBuilder.SetResolutionEmpty();
            if (queryContext?.Environment == null) requestBuilder.ClearEnvironment();
            else if (string.IsNullOrEmpty(queryContext.Environment)) requestBuilder.SetEnvironmentEmpty();
            else requestBuilder.SetEnvironmentNotEmpty(queryContext.Environment);

            var request = requestBuilder.Build();

            // Returns -1 rather than 0 when cancelled or failed, so callers can tell "no matching
            // issues" from "count unavailable".
            if (ct.IsCancellationRequested) return -1;
            var webResponse = await WebClient.Execute<JiraDTO> (request,
                ct: ct);
            if (ct.IsCancellationRequested || webResponse.IsSuccessful == false) return -1;

            // The server's total counts before any client-side AcceptContent check, so it can be
            // higher than the number of issues RemoteAcquireAllData returns for the same context.
            return webResponse.Data.TotalAnswers;
        }

        /// <summary>
        /// Keeps only issues whose type name belongs to the type group in the query context.
        /// </summary>
        public async Task<JiraIssue[]> FilterIssuesByTypeGroup(JiraIssue[] issues, IssueQueryContext queryContext = null, CancellationToken ct = default)
        {
            // A null context or the All group returns the same array instance, not a copy.
            if(queryContext == null || queryContext.IssueTypeCategory == IssueQueryContext.IssueTypeGroup.All)
            {
                return issues;
            }

            // The type lookup is limited to the context's project, so types from other projects
            // are not counted.
            var issueTypeQueryContext = new IssueTypeQueryContext
            {
                Project = queryContext.Project
            };

            // Only Defect and Requirement set a type filter; any other group leaves Type at its
            // default.
            switch(queryContext.IssueTypeCategory)
            {
                case IssueQueryContext.IssueTypeGroup.Defect:
                    issueTypeQueryContext.Type = IssueTypeQueryContext.TypeFilter.Defect;
                    break;
                case IssueQueryContext.IssueTypeGroup.Requirement:
                    issueTypeQueryContext.Type = IssueTypeQueryContext.TypeFilter.Requirement;
                    break;
            }

            // The issue types come from the issue type repository, and only their names are used
            // below.
            var issueTypesForContext = await IssueTypeRepository.GetAll(issueTypeQueryContext, true, ct);

            var issueTypesForContextNames = issueTypesForContext.Response.Select(issueType => issueType.Name);

            return issues
                .Where(issue =>
                {
                    var structureIssueTypeName = issue.IssueTypeName;
                    // Names are compared with default string equality, so a match needs exactly
                    // the same spelling and case.
                    return issueTypesForContextNames.Contains(structureIssueTypeName);
                })
                .ToArray();
        }
    }
}
