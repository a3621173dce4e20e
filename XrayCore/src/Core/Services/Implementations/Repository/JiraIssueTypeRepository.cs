/*
 * Fetches Jira issue types through the shared WebClient and turns each response DTO into an
 * IssueType for the generic base repository, which calls these overrides. Single and bulk lookups
 * request types by numeric id. The full fetch either reads the types of one project or lists all
 * types, optionally keeps only those mapped in Xray as defects or requirements, and finally
 * applies the query context's own filter. Ranged fetch returns the full set, and search returns
 * nothing.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Type;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Project;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Xray;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Type;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class JiraIssueTypeRepository : BaseRepository<string, IssueType, IssueTypeQueryContext>, IIssueTypeRepository
    {
        /// <summary>
        /// The base repository keys cached items by string, so the issue type's id is turned into
        /// its text form.
        /// </summary>
        protected override string IdFromContent(IssueType content)
        {
            return content.Id.ToString();
        }

        protected override bool AcceptContentByConstraint(IssueType content, string textConstraint)
        {
            return content.MatchString(textConstraint);
        }

        protected override async Task<RepoResponse<IssueType>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            // The id must be numeric, because int.Parse throws on other text. A missing response
            // or missing data gives a RepoResponse wrapping null rather than an exception.
            var req = new JiraIssueTypeRequest(int.Parse(id));
            var resp = await WebClient.Execute<JiraIssueTypeDTO>(req, 30000, ct);
            var dto = resp?.Data;

            var answer = dto == null ? null : FromDTO(dto);

            return new RepoResponse<IssueType>(answer);
        }

        protected override async Task<RepoResponse<IssueType[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            var data = new List<IssueType>(ids.Length);
            // Ids are fetched one request at a time in order. An id with no data is skipped, so
            // the result can be shorter than ids and its positions need not match them.
            foreach (var id in ids)
            {
                var req = new JiraIssueTypeRequest(int.Parse(id));
                var resp = await WebClient.Execute<JiraIssueTypeDTO>(req, 30000, ct);
                var dto = resp?.Data;

                // Cancellation is checked after each request, so a cancelled run still returns the
                // types gathered before it.
                if (ct.IsCancellationRequested)
                    break;

                if (dto != null)
                    data.Add(FromDTO(dto));
            }

            return new RepoResponse<IssueType[]>(data.ToArray());
        }

        protected override async Task<RepoResponse<IssueType[]>> RemoteAcquireAllData(IssueTypeQueryContext context = null, CancellationToken ct = default)
        {
            // With no context, every type is accepted.
            bool Accept(IssueType type) => context?.AcceptContent(type) ?? true;

            var issueTypes = new List<JiraIssueTypeDTO>();

            if (context?.Project != null)
            {
                var project = new ProjectRequest(context.Project);
                var projectResp = await WebClient.Execute(project, 30000, ct);

                // A failed or empty project response yields no issue types. A missing or non-array
                // "issueTypes" property just leaves the list empty.
                var content = projectResp?.Content;
                // Only whitespace is checked before parsing, so content that is not a JSON object
                // makes JObject.Parse throw.
                var json = string.IsNullOrWhiteSpace(content) ? null : JObject.Parse(content);
                var jsonIssueTypes = json?["issueTypes"] as JArray;
                var issueTypesDto = jsonIssueTypes?.ToObject<List<JiraIssueTypeDTO>>();

                if (issueTypesDto != null)
                    issueTypes.AddRange(issueTypesDto);
            }
            else
            {
                var req = new JiraIssueTypesRequest();
                var resp = await WebClient.Execute<List<JiraIssueTypeDTO>>(req, 30000, ct);
                var dto = resp?.Data;

                if (dto != null)
                    issueTypes.AddRange(dto);
            }

            // The projection is deferred and runs again each time jiraIssueTypes is enumerated,
            // including once per mapping check below.
            var jiraIssueTypes = issueTypes.Select(FromDTO);

            //If we don't have a type filter, we can just return all
            IEnumerable<IssueType> answer = null;
            if (context?.Type == null) answer = jiraIssueTypes;
            else
            {
                answer = new List<IssueType>();

                //If the filter is in place, we need to acquire what types have been mapped
                var xrayMapping = new XrayIssueTypeMappingRequest();

                var mapping = await WebClient.Execute<XrayIssueMappingDTO>(xrayMapping, 30000, ct);

                var mappingTypes = new List<JiraIssueTypeDTO>();
                // A filter other than Defect or Requirement leaves mappingTypes empty, so no type
                // passes the filter.
                switch (context.Type)
                {
                    case IssueTypeQueryContext.TypeFilter.Defect:
                        if (mapping?.Data?.Defects != null)
                            mappingTypes.AddRange(mapping.Data.Defects);

                        break;
                    case IssueTypeQueryContext.TypeFilter.Requirement:
                        if (mapping?.Data?.Requirements != null)
                            mappingTypes.AddRange(mapping.Data.Requirements);

                        break;
                }

                var keys = mappingTypes.Select(arg => arg.Id);
                // Example: if the Jira types have ids 1, 2 and 3 and the Xray defect mapping lists
                // ids 1 and 3, only types 1 and 3 are kept.
                var filteredTypes = jiraIssueTypes.Where(arg => keys.Contains(arg.Id));

                ((List<IssueType>)answer).AddRange(filteredTypes);
            }

            // Cancellation discards everything fetched and gives an empty array rather than a
            // partial result.
            if (ct.IsCancellationRequested || answer == null)
                return new RepoResponse<IssueType[]>(new IssueType[0]);

            // The context filter is applied last, after any project scope and Xray type filter.
            var typesArray = answer.Where(Accept).ToArray();
            return new RepoResponse<IssueType[]>(typesArray);
        }

        protected override async Task<RepoResponse<IssueType[]>> RemoteAcquireDataRange(RangeDetails range, IssueTypeQueryContext context = null, CancellationToken ct = default)
        {
            // The range is ignored, so callers get the whole filtered set whatever range they ask
            // for.
            var resp = await RemoteAcquireAllData(context, ct);
            return resp;
        }

        protected override Task<RepoResponse<IssueType[]>> RemoteSearchData(RangeDetails range, IssueTypeQueryContext context, string searchConstraint,
            CancellationToken ct = default)
        {
            // Remote search is not performed and always yields an empty array.
            return Task.FromResult(new RepoResponse<IssueType[]>(new IssueType[0]));
        }

        private IssueType FromDTO(JiraIssueTypeDTO dto)
        {
            return new IssueType(dto.Id, dto.Name, dto.Description, dto.IconUrl, dto.IsSubTask);
        }
    }
}
