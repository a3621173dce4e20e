/*
 * Supplies execution-report rows, keyed by issue key, to the generic BaseRepository through its
 * remote fetch hooks. Only the ranged hook contacts the server. It turns the query context into an
 * ExecutionsReportRequest, sends it through WebClient and maps each returned DTO to an
 * ExecutionReportTest. The bulk, all-data and search hooks return an empty array with no error,
 * and every item passes the text-constraint filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Reports;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    /// <summary>
    /// Identifiers are strings, and ExecutionsReportQueryContext carries the filters used by the
    /// ranged fetch.
    /// </summary>
    public class ExecutionsReportRepository : BaseRepository<string, ExecutionReportTest, ExecutionsReportQueryContext>, IExecutionsReportRepository
    {
        /// <summary>
        /// Items are identified by their issue key, so two rows with the same IssueKey share one
        /// id.
        /// </summary>
        protected override string IdFromContent(ExecutionReportTest content)
        {
            return content.IssueKey;
        }

        /// <summary>
        /// Every item is accepted whatever the text constraint is, so constraint filtering never
        /// removes report rows.
        /// </summary>
        protected override bool AcceptContentByConstraint(ExecutionReportTest content, string textConstraint)
        {
            return true;
        }

protected override Task<RepoResponse<ExecutionReportTest>> RemoteAcquireData(string id, CancellationToken ct = default(CancellationToken))
{
    return new Task<RepoResponse<ExecutionReportTest>>((Func<RepoResponse<ExecutionReportTest>>)null);
}

        protected override async Task<RepoResponse<ExecutionReportTest[]>> RemoteAcquireBulkData(
            string[] ids,
            CancellationToken ct = default(CancellationToken))
        {
            return await Task.FromResult(new RepoResponse<ExecutionReportTest[]>(new ExecutionReportTest[0], null));
        }

        protected override async Task<RepoResponse<ExecutionReportTest[]>> RemoteAcquireAllData
(
            ExecutionsReportQueryContext context = null,
            CancellationToken ct = default(CancellationToken))
        {
            return await Task.FromResult(new RepoResponse<ExecutionReportTest[]>(new ExecutionReportTest[0], null));
        }

        protected override async Task<RepoResponse<ExecutionReportTest[]>> RemoteAcquireDataRange
(
            RangeDetails range,
            ExecutionsReportQueryContext context = null,
            CancellationToken ct = default(CancellationToken))
        {
            // Any part of the context may be null; a null context or a missing part sends a null
            // value for that filter instead of failing.
            var projectId = context?.Project?.Id;
            var versionName = context?.Version?.Name;
            var testPlanKey = context?.TestPlan?.Key;
            var testEnv = context?.TestEnvironment;

            // The range's StartIndex and MaxResults are passed through unchanged as the request's
            // paging values.
            var req = new ExecutionsReportRequest(projectId, versionName, testEnv , testPlanKey, range.StartIndex, range.MaxResults);
            var result = await WebClient.Execute<List<Web.Response.DTO.Reports.Executions.ExecutionResultDTO>>(req, ct: ct);
            // A null result or null Data yields an empty array, and the response carries a null
            // error in every case.
            var arr = result?.Data?.Select(ExecutionReportTest.FromDTO)?.ToArray() ?? new ExecutionReportTest[0];
            return new RepoResponse<ExecutionReportTest[]>(arr, null);
        }

        protected override async Task<RepoResponse<ExecutionReportTest[]>> RemoteSearchData
(
            RangeDetails range,
            ExecutionsReportQueryContext context,
            string searchConstraint,
            CancellationToken ct = default(CancellationToken))
        {
            return await Task.FromResult(new RepoResponse<ExecutionReportTest[]>(new ExecutionReportTest[0], null));
        }
    }
}
