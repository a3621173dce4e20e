/*
 * Loads Jira issue resolutions and converts each DTO with IssueResolution.FromDTO. The all-data
 * fetch sends one request. The single-id fetch parses the id as an int, and the bulk fetch calls
 * the single-id fetch once per id, in sequence. A range query reuses the all-data fetch, and a
 * search downloads everything and then filters locally with MatchString. Cancellation is checked
 * both before and after each request, and a cancelled call returns an empty array or null content.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Resolution;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Resolution;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class JiraIssueResolutionRepository : BaseRepository<string, IssueResolution, IssueResolutionQueryContext>, IssueResolutionRepository
    {
        protected override bool AcceptContentByConstraint(IssueResolution content, string textConstraint)
        {
            // RemoteSearchData uses the same MatchString test when it filters the downloaded list.
            return content.MatchString(textConstraint);
        }

        protected override string IdFromContent(IssueResolution content)
        {
            // The int Id becomes the string key, and RemoteAcquireData turns it back with
            // int.Parse.
            return content.Id.ToString();
        }

        protected override async Task<RepoResponse<IssueResolution[]>> RemoteAcquireAllData(IssueResolutionQueryContext context = null, CancellationToken ct = default)
        {
            var request = new ResolutionsRequest();
            // Checking cancellation before sending means a cancelled call makes no network
            // request.
            if (ct.IsCancellationRequested)
                return new RepoResponse<IssueResolution[]>(new IssueResolution[0]);

            var response = await WebClient.Execute<List<IssueResolutionDTO>>(request, 30000, ct);
            if (ct.IsCancellationRequested)
                return new RepoResponse<IssueResolution[]>(new IssueResolution[0]);

            var dtos = response.Data;
            // If the response carries no data, answers is null, so Response is null here, whereas
            // the cancellation paths return an empty array.
            var answers = dtos?.Select(resolution => IssueResolution.FromDTO(resolution))
                .ToArray();
            return new RepoResponse<IssueResolution[]>(answers);
        }

        protected override async Task<RepoResponse<IssueResolution[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            // There is no way to acquire resolutions with a bulk request, so enqueue all ids and retrieve them one by one
            var answer = new List<IssueResolution>(ids?.Length ?? 0);
            if (ids != null)
            {
                foreach (var id in ids)
                {
                    if (ct.IsCancellationRequested)
                        break;
                    // Each id costs one full single-item request, including that method's own
                    // cancellation checks.
                    var resolution = (await RemoteAcquireData(id, ct)).Response;
                    if (ct.IsCancellationRequested)
                        break;
                    answer.Add(resolution);
                }
            }

            // On cancellation, anything already collected is discarded, so the caller gets either
            // every requested resolution or an empty array, never a partial list.
            if (ct.IsCancellationRequested)
                answer.Clear();

            return new RepoResponse<IssueResolution[]>(answer.ToArray());
        }

        protected override async Task<RepoResponse<IssueResolution>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            // The id is parsed before the cancellation check, so a non-numeric id throws
            // FormatException even when the call is already cancelled.
            int iid = int.Parse(id);
            var request = new ResolutionRequest(iid);
            if (ct.IsCancellationRequested)
                return new RepoResponse<IssueResolution>(null);

            var response = await WebClient.Execute<IssueResolutionDTO>(request, 30000, ct);
            // A call cancelled during the request yields null content rather than a partial
            // object.
            if (ct.IsCancellationRequested)
                return new RepoResponse<IssueResolution>(null);

            var dta = response.Data;

            return new RepoResponse<IssueResolution>(IssueResolution.FromDTO(dta));
        }

        protected override async Task<RepoResponse<IssueResolution[]>> RemoteAcquireDataRange(RangeDetails range, IssueResolutionQueryContext context = null, CancellationToken ct = default)
        {
            // No info about paginated query of resolutions acquisition

            // Acquire all and return all
            var answer = await RemoteAcquireAllData(context, ct);
            // The range is ignored, and the full list, still subject to the same cancellation
            // handling, is returned.
            return answer;
        }

        protected override async Task<RepoResponse<IssueResolution[]>> RemoteSearchData(RangeDetails range, IssueResolutionQueryContext context, string searchConstraint, CancellationToken ct = default)
        {
            // The range is ignored and the whole list is downloaded first. Each resolution is then
            // kept only if MatchString accepts searchConstraint, and a null list leaves filtered
            // null.
            var response = await RemoteAcquireAllData(context, ct);
            var filtered = response.Response?
                .Where(resolution => resolution.MatchString(searchConstraint))
                .ToArray();
            return new RepoResponse<IssueResolution[]>(filtered);
        }
    }
}
