/*
 * Filter predicate for repositories: AcceptContent decides whether one item matches the query.
 */
namespace XrayCore.Core.Services.Interface.Repository.Base
{
    public interface IRepositoryQueryContext<TContent>
    {
        bool AcceptContent(TContent content);
    }
}
