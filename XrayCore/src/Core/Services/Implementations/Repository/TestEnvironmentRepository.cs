/*
 * Serves test environment names, plain strings that act as both content and id. Every lookup,
 * whether single, bulk, range or search, fetches the full list in one request through
 * RemoteAcquireAllData and then filters it in memory. Cancellation or missing response data gives
 * an empty list rather than an exception.
 */
using Autofac;
using System;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using static Autofac.ResolutionExtensions;
using System.Threading.Tasks;
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request;
using XrayCore.Core.Services.Implementations.Web.Response;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Environment;


namespace XrayCore.Core.Services.Implementations.Repository
{
    public class TestEnvironmentRepository : BaseRepository<string, string, TestEnvironmentsQueryContext>, ITestEnvironmentsRepository
    {
        /// <summary>
        /// Each environment name is its own id.
        /// </summary>
        protected override string IdFromContent(string content) => content;
        /// <summary>
        /// string.Contains(string) is an ordinal, case-sensitive substring test, so "Chrome"
        /// accepts "Chrome-Win" but not "chrome".
        /// </summary>
        protected override bool AcceptContentByConstraint(string content, string textConstraint) 
            => content.Contains(textConstraint);

        /// <summary>
        /// Returns the exact match from the full list; when nothing matches, the RepoResponse holds
        /// null.
        /// </summary>
        protected override async Task<RepoResponse<string>> RemoteAcquireData(
            string id, CancellationToken ct = default)
        {
            var envsResp = await RemoteAcquireAllData(ct: ct);
            var env = envsResp.Response.FirstOrDefault(e => id == e);

            return new RepoResponse<string>(env);
        }

        protected override async Task<RepoResponse<string[]>> RemoteAcquireBulkData(
            string[] ids, CancellationToken ct = default)
        {
            var envsResp = await RemoteAcquireAllData(ct: ct);
            // ToString on a string returns the string itself. The result keeps the server's order,
            // not the order of ids, and duplicate ids have no effect.
            var envs = envsResp.Response.Where(env => ids.Contains(env.ToString())).ToArray();

            return new RepoResponse<string[]>(envs);
        }

        protected override async Task<RepoResponse<string[]>> RemoteAcquireAllData(
            TestEnvironmentsQueryContext context = null,
            CancellationToken ct = default)
        {
            var request = new TestEnvironmentsRequest();

            // Checked both before and after the request, so a cancellation at either point returns
            // an empty array instead of throwing.
            if (ct.IsCancellationRequested) return new RepoResponse<string[]>(new string[0]);
            var resp = await WebClient.Execute<List<string>>(request, ct: ct);

            if (ct.IsCancellationRequested) return new RepoResponse<string[]>(new string[0]);
            var envs = resp.Data;

            return new RepoResponse<string[]>(envs?.ToArray() ?? new string[0]);
        }

        /// <summary>
        /// The range is ignored and the whole list is returned.
        /// </summary>
        protected override async Task<RepoResponse<string[]>> RemoteAcquireDataRange(
            RangeDetails range,
            TestEnvironmentsQueryContext context = null, CancellationToken ct = default)
        {
            var resp = await RemoteAcquireAllData(context, ct);
            return resp;
        }

        /// <summary>
        /// Uses the same substring test as AcceptContentByConstraint over the full list; the range
        /// is not applied.
        /// </summary>
        protected override async Task<RepoResponse<string[]>> RemoteSearchData(
            RangeDetails range, TestEnvironmentsQueryContext context, 
            string searchConstraint, CancellationToken ct = default)
        {
            var envsResp = await RemoteAcquireAllData(context, ct);
            var envs = envsResp.Response.Where(env => env.Contains(searchConstraint)).ToArray();

            return new RepoResponse<string[]>(envs);
        }
    }
}
