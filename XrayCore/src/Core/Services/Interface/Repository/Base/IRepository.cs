/*
 * Generic repository contract for content keyed by a reference-type id and filtered by a query
 * context. LocalQuery exposes content held locally as a queryable. Add and Remove take single
 * items, ids or arrays and return the items they affected. Every asynchronous read wraps its
 * result in RepoResponse, takes a forceRemote flag that defaults to true, and accepts a
 * cancellation token; this covers Get, GetAll, GetRange and Search. The InvalidateData and
 * IsDataValid overloads act on the whole set, on one id or on one item.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace XrayCore.Core.Services.Interface.Repository.Base
{
    public interface IRepository<TIdType, TContent, TQueryContext>
        where TIdType : class
        where TContent : class
        where TQueryContext : IRepositoryQueryContext<TContent>
    {
        IQueryable<TContent> LocalQuery { get; }

        bool IsDataSetValid { get; }

        TContent Add(TContent content);

        TContent Add(TIdType id, TContent content);

        TContent[] AddRange(params TContent[] contents);

        TContent Remove(TContent content);

        TContent Remove(TIdType id);

        TContent[] RemoveRange(params TContent[] contents);

        TContent[] RemoveRange(params TIdType[] ids);

        Task<RepoResponse<TContent[]>> GetAll(bool forceRemote = true, CancellationToken ct = default(CancellationToken));

        Task<RepoResponse<TContent[]>> GetAll(TQueryContext queryContext, bool forceRemote = true,
            CancellationToken ct = default(CancellationToken));

        Task<RepoResponse<TContent[]>> GetRange(RangeDetails range, bool forceRemote = true,
            CancellationToken ct = default(CancellationToken));

        Task<RepoResponse<TContent[]>> GetRange(RangeDetails range, TQueryContext queryContext, bool forceRemote = true,
            CancellationToken ct = default(CancellationToken));

        Task<RepoResponse<TContent>> Get(TIdType id, bool forceRemote = true, CancellationToken ct = default(CancellationToken));

        Task<RepoResponse<TContent>> Get(TContent content, bool forceRemote = true, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// The ids array is params and comes after the optional forceRemote and ct, so those must
        /// be passed first, e.g. Get(true, ct, "A-1", "A-2") with string ids.
        /// </summary>
        Task<RepoResponse<TContent[]>> Get(bool forceRemote = true, CancellationToken ct = default(CancellationToken),
            params TIdType[] ids);

        Task<RepoResponse<TContent[]>> Get(bool forceRemote = true, CancellationToken ct = default(CancellationToken),
            params TContent[] contents);

        Task<RepoResponse<TContent[]>> Search(string searchConstraint, TQueryContext queryContext, bool forceRemote = true,
            CancellationToken ct = default(CancellationToken));

        Task<RepoResponse<TContent[]>> Search(string searchConstraint, TQueryContext queryContext, RangeDetails range,
            bool forceRemote = true, CancellationToken ct = default(CancellationToken));

        void InValidateData();

        void InvalidateData(TIdType id);

        void InvalidateData(TContent content);

        bool IsDataValid();

        bool IsDataValid(TIdType id);

        bool IsDataValid(TContent content);
    }
}
