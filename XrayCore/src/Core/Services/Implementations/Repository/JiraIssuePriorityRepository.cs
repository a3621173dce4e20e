/*
 * Loads Jira issue priorities from the server, either one by numeric id or all at once, and
 * converts each DTO into an IssuePriority. Ids travel as strings and are turned back into ints
 * with int.Parse before each request, so a non-numeric id throws FormatException. A bulk load
 * sends one request per id, in sequence. A range query reuses the all-data fetch, and a search
 * returns nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Priority;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Priority;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class JiraIssuePriorityRepository : BaseRepository<string, IssuePriority, IssuePriorityQueryContext>, IIssuePriorityRepository
    {
        protected override string IdFromContent(IssuePriority content)
        {
            // The numeric Id becomes the string key, and RemoteAcquireData reverses this with
            // int.Parse, for example 3 becomes "3" and then 3 again.
            return content.Id.ToString();
        }

        protected override bool AcceptContentByConstraint(IssuePriority content, string textConstraint)
        {
            return content.MatchString(textConstraint);
        }

        protected override async Task<RepoResponse<IssuePriority>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            int iid = int.Parse(id);
            var request = new JiraIssuePriorityRequest(iid);
            var response = await WebClient.Execute<JiraIssuePriorityDTO>(request, 30000, ct);
            // A missing response or missing data gives a RepoResponse with null content instead of
            // an exception.
            var answer = response?.Data == null ? null : FromDTO(response.Data);
            return new RepoResponse<IssuePriority>(answer);
        }

        protected override async Task<RepoResponse<IssuePriority[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            // The capacity is preset to the number of ids, but the result can be shorter because
            // ids whose response has no data are skipped.
            var answer = new List<IssuePriority>(ids.Length);
            // There is no way to acquire all with a bulk request, so enqueue all ids and retrieve them one by one
            foreach (var id in ids)
            {
                int iid = int.Parse(id);
                var request = new JiraIssuePriorityRequest(iid);
                var response = await WebClient.Execute<JiraIssuePriorityDTO>(request, 30000, ct);
                var data = response?.Data;
                // Cancellation is checked after each awaited request, so the item just fetched is
                // dropped while the priorities already collected are still returned as a partial
                // result.
                if (ct.IsCancellationRequested)
                    break;
                if (data != null)
                {
                    answer.Add(FromDTO(data));
                }
            }
            return new RepoResponse<IssuePriority[]>(answer.ToArray());
        }

        protected override async Task<RepoResponse<IssuePriority[]>> RemoteAcquireAllData(IssuePriorityQueryContext context = null, CancellationToken ct = default)
        {
            var request = new JiraIssuePrioritiesRequest();
            var response = await WebClient.Execute<List<JiraIssuePriorityDTO>>(request, 30000, ct);
            // Cancellation or missing data yields an empty array, never null.
            if (ct.IsCancellationRequested || response?.Data == null)
                return new RepoResponse<IssuePriority[]>(new IssuePriority[0]);

            // The context filter runs on the client side, and a null context keeps every priority
            // because of the ?? true fallback.
            var answer = response.Data.Select(FromDTO)
                .Where(issuePriority => context?.AcceptContent(issuePriority) ?? true)
                .ToArray();
            return new RepoResponse<IssuePriority[]>(answer);
        }

        protected override async Task<RepoResponse<IssuePriority[]>> RemoteAcquireDataRange(RangeDetails range, IssuePriorityQueryContext context = null, CancellationToken ct = default)
        {
            // Issue priorities do no support querying by start, count constraints. Just return all
            var answer = await RemoteAcquireAllData(context, ct);
            // The range is ignored, so a caller asking for, say, 10 items from start 20 receives
            // every priority that passes the context filter.
            return answer;
        }

        protected override Task<RepoResponse<IssuePriority[]>> RemoteSearchData(RangeDetails range, IssuePriorityQueryContext context, string searchConstraint, CancellationToken ct = default)
        {
            // Searching is not backed by any request and always yields an empty array.
            return Task.FromResult(new RepoResponse<IssuePriority[]>(new IssuePriority[0]));
        }

        // Now custom methods

        private IssuePriority FromDTO(JiraIssuePriorityDTO dto)
        {
            // Maps the DTO values positionally into the IssuePriority constructor.
            return new IssuePriority(dto.Id, dto.Name, dto.Description, dto.IconURL, dto.StatusHexColor);
        }
    }
}
