/*
 * Caches test step statuses, reusing the TestStatus domain type and TestStatusDTO, but fills them
 * from TestStepStatusRequest. Reads by id go to contentMap first; any id not found there triggers
 * GetAll with true before the cache is read again. The range fetch ignores its range and downloads
 * the whole list, and search always comes back empty.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestStatus;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestStatus;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class TestStepStatusRepository : BaseRepository<string, TestStatus, TestStepStatusQueryContext>, ITestStepStatusRepository
    {
        protected override string IdFromContent(TestStatus content) {
            return content.Id;
        }

        protected override bool AcceptContentByConstraint(TestStatus content, string textConstraint) {
            return content.MatchString(textConstraint);
        }

        /// <summary>
        /// This is a cache-only lookup by exact, case-sensitive Name. It returns the first matching
        /// entry, or null if the cache holds none.
        /// </summary>
        public TestStatus Get(string name) {
            var matches = contentMap.Values.Where(data => data.Content.Name == name).ToArray();
            var item = matches.Length >= 1 ? matches.First() : null;
            return item?.Content;
        }

        /// <summary>
        /// A cache miss prompts one GetAll(true) call and then a second lookup. An id the server
        /// also lacks yields a response with null content.
        /// </summary>
        protected override async Task<RepoResponse<TestStatus>> RemoteAcquireData(string id, CancellationToken ct = default) {
            if (!contentMap.ContainsKey(id)) {
                await GetAll(true, ct);
            }

            contentMap.TryGetValue(id, out var item);
            return new RepoResponse<TestStatus>(item?.Content);
        }

        protected override async Task<RepoResponse<TestStatus[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default) {
            // The loop ends at the first id not in contentMap. For ["a","b","c"] with "b" missing,
            // it refreshes once after checking "b" and skips "c".
            var refresh = false;
            foreach (var id in ids) {
                refresh = !contentMap.ContainsKey(id);
                if (refresh) {
                    break;
                }
            }

            if (refresh) {
                await GetAll(true, ct);
            }

            // Builds the result from cached values filtered by ids. The output keeps cache order,
            // drops ids that are still unknown, and lists a repeated id once.
            var items = contentMap.Values.Select(data => data.Content).Where(testStatus => ids.Contains(testStatus.Id)).ToArray();
            return new RepoResponse<TestStatus[]>(items);
        }

        protected override async Task<RepoResponse<TestStatus[]>> RemoteAcquireAllData(TestStepStatusQueryContext context = null, CancellationToken ct = default) {
            var response = await WebClient.Execute<System.Collections.Generic.List<TestStatusDTO>>(new TestStepStatusRequest(), 30000, ct);
            // Returns an empty array instead of null when the response or its Data is null.
            var items = response?.Data?.Select(TestStatus.FromDTO)?.ToArray() ?? new TestStatus[0];
            return new RepoResponse<TestStatus[]>(items);
        }

        protected override Task<RepoResponse<TestStatus[]>> RemoteAcquireDataRange(RangeDetails range, TestStepStatusQueryContext context = null, CancellationToken ct = default) {
            return RemoteAcquireAllData(context, ct);
        }

        protected override Task<RepoResponse<TestStatus[]>> RemoteSearchData(RangeDetails range, TestStepStatusQueryContext context, string searchConstraint, CancellationToken ct = default) {
            return Task.FromResult(new RepoResponse<TestStatus[]>(new TestStatus[0]));
        }
    }
}
