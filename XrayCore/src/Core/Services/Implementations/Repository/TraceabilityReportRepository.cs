/*
 * Fetches traceability report requirements page by page and keys each one by IssueKey. Only
 * RemoteAcquireDataRange talks to the server: it turns the query context into a
 * TraceabilityReportRequest using the range's start index and page size. Single, bulk, full and
 * search acquisition return null or empty results, so data enters this repository only through
 * ranged loads.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Reports;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Reports.Traceability;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class TraceabilityReportRepository : BaseRepository<string, TraceabilityReportRequirement, TraceabilityReportQueryContext>, ITraceabilityReportRepository
    {
        protected override string IdFromContent(TraceabilityReportRequirement content) {
            return content.IssueKey;
        }

        protected override bool AcceptContentByConstraint(TraceabilityReportRequirement content, string textConstraint) {
            return content.MatchString(textConstraint);
        }

        /// <summary>
        /// The report has no single-item endpoint here. The response always holds null content,
        /// whatever the id.
        /// </summary>
        protected override Task<RepoResponse<TraceabilityReportRequirement>> RemoteAcquireData(string id, CancellationToken ct = default) {
            return Task.FromResult(new RepoResponse<TraceabilityReportRequirement>(null));
        }

        protected override Task<RepoResponse<TraceabilityReportRequirement[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default) {
            return Task.FromResult(new RepoResponse<TraceabilityReportRequirement[]>(new TraceabilityReportRequirement[0]));
        }

        /// <summary>
        /// Returns an empty array instead of downloading everything, so a full load brings in
        /// nothing.
        /// </summary>
        protected override Task<RepoResponse<TraceabilityReportRequirement[]>> RemoteAcquireAllData(TraceabilityReportQueryContext context = null, CancellationToken ct = default) {
            return Task.FromResult(new RepoResponse<TraceabilityReportRequirement[]>(new TraceabilityReportRequirement[0]));
        }

        protected override async Task<RepoResponse<TraceabilityReportRequirement[]>> RemoteAcquireDataRange(RangeDetails range, TraceabilityReportQueryContext context = null, CancellationToken ct = default) {
            // Each identifier is read through null-conditional access. A null context, or a
            // missing Project, FixVersion, Version or TestPlan, leaves that value null instead of
            // throwing.
            var projectId = context?.Project?.Id;
            // FixVersion's Id fills issueId and Version's Id fills versionId. They are passed to
            // the request in the order versionId, then issueId.
            var issueId = context?.FixVersion?.Id.ToString();
            var versionId = context?.Version?.Id.ToString();
            var testPlanId = context?.TestPlan?.Key;
            var testEnv = context?.TestEnvironment;

            // The first constructor argument is always null. Paging comes from range.StartIndex
            // and range.MaxResults; for example, 50 and 25 request the third page of 25.
            var request = new TraceabilityReportRequest(null, projectId, versionId, issueId, testEnv, testPlanId, range.StartIndex, range.MaxResults);

            var response = await WebClient.Execute<TraceabilityReportDTO>(request, 30000, ct);
            // Only RequirementsDto entries are kept, each mapped through FromDTO. A null response,
            // Data or RequirementsDto gives an empty array.
            var items = response?.Data?.RequirementsDto?.Select(TraceabilityReportRequirement.FromDTO)?.ToArray() ?? new TraceabilityReportRequirement[0];
            return new RepoResponse<TraceabilityReportRequirement[]>(items);
        }

        /// <summary>
        /// Search is not served remotely and always yields an empty array.
        /// </summary>
        protected override Task<RepoResponse<TraceabilityReportRequirement[]>> RemoteSearchData(RangeDetails range, TraceabilityReportQueryContext context, string searchConstraint, CancellationToken ct = default) {
            return Task.FromResult(new RepoResponse<TraceabilityReportRequirement[]>(new TraceabilityReportRequirement[0]));
        }
    }
}
