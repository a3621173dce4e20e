/*
 * Query context for issue statuses that carries no filter; AcceptContent accepts every IssueStatus
 * passed in.
 */
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class IssueStatusQueryContext : IRepositoryQueryContext<IssueStatus>
    {
        public bool AcceptContent(IssueStatus content)
        {
            return true;
        }
    }
}
