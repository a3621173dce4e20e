/*
 * Loads issue statuses from a remote web service and maps each returned DTO to an IssueStatus,
 * keyed by the string form of its Id. The base repository drives the calls through the overridden
 * hooks. Every list operation (bulk, range, search) fetches the full status list through
 * RemoteAcquireAllData and narrows it locally. Only RemoteAcquireData sends a request for one
 * status.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Status;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Status;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Web.Request;
using XrayCore.Core.Services.Interface.Web.Response;

#endregion

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class JiraIssueStatusRepository :
        BaseRepository<string, IssueStatus, IssueStatusQueryContext>,
        IIssueStatusRepository
    {
        protected override bool AcceptContentByConstraint(IssueStatus content, string textConstraint)
        {
            // Local text filtering uses the same MatchString test that RemoteSearchData applies to
            // remotely fetched statuses.
            return content.MatchString(textConstraint);
        }

        protected override string IdFromContent(IssueStatus content)
        {
            // Bulk lookup compares requested ids against this same string form, so "7" matches a
            // status whose Id is 7.
            return content.Id.ToString();
        }

        protected override async Task<RepoResponse<IssueStatus[]>> RemoteAcquireAllData(
            IssueStatusQueryContext context = null,
            CancellationToken ct = default)
        {
            IWebRequest request = new JiraIssueStatusesRequest();

            // A cancellation seen before or after the call returns an empty array instead of
            // throwing, so callers get the same result as an empty status list.
            if (ct.IsCancellationRequested) return new RepoResponse<IssueStatus[]>(new IssueStatus[] { });

            IWebResponse<List<IssueStatusDTO>> response =
                await WebClient.Execute<List<IssueStatusDTO>>(request,
                    30000,
                    ct);

            if (ct.IsCancellationRequested) return new RepoResponse<IssueStatus[]>(new IssueStatus[] { });

            // A null Data gives an empty array, so every path returns a non-null Response, which
            // the bulk and search methods rely on when filtering it.
            IssueStatus[] statuses =
                response.Data?.Select(IssueStatus.FromDTO)?.ToArray() ?? new IssueStatus[] { };

            return new RepoResponse<IssueStatus[]>(statuses);
        }

        protected override async Task<RepoResponse<IssueStatus[]>>
            RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            // The full list is fetched and filtered by id, so unknown ids are left out and
            // duplicate ids do not duplicate results.
            IssueStatus[] statuses = (await RemoteAcquireAllData(ct: ct))
                                     .Response
                                     .Where(status => ids.Contains(status.Id.ToString()))
                                     .ToArray();
            return new RepoResponse<IssueStatus[]>(statuses);
        }

        protected override async Task<RepoResponse<IssueStatus>> RemoteAcquireData(string id,
            CancellationToken ct = default)
        {
            IWebRequest request = new JiraIssueStatusRequest(id);

            // A cancellation returns a response wrapping null, the same as a reply with no status
            // data.
            if (ct.IsCancellationRequested) return new RepoResponse<IssueStatus>(null);

            IWebResponse<IssueStatusDTO> response =
                await WebClient.Execute<IssueStatusDTO>(request,
                    30000,
                    ct);

            if (ct.IsCancellationRequested) return new RepoResponse<IssueStatus>(null);

            IssueStatus project = response.Data != null
                ? IssueStatus.FromDTO(response.Data)
                : null;

            return new RepoResponse<IssueStatus>(project);
        }

        protected override async Task<RepoResponse<IssueStatus[]>> RemoteAcquireDataRange(
            RangeDetails range, IssueStatusQueryContext context = null, CancellationToken ct = default)
        {
            // The range is ignored, and every status is returned whatever offset or size is asked
            // for.
            return await RemoteAcquireAllData(context, ct);
        }

        protected override async Task<RepoResponse<IssueStatus[]>> RemoteSearchData(
            RangeDetails range, IssueStatusQueryContext context, string searchConstraint,
            CancellationToken ct = default)
        {
            // The range is ignored here too, and matching runs locally on the full list. The
            // context is passed through, but RemoteAcquireAllData does not read it.
            IssueStatus[] statuses = (await RemoteAcquireAllData(context, ct))
                                     .Response
                                     .Where(status => status.MatchString(searchConstraint))
                                     .ToArray();

            return new RepoResponse<IssueStatus[]>(statuses);
        }
    }
}
