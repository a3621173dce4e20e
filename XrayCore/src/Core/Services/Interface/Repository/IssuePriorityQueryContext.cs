/*
 * Query context for issue priorities that carries no filter; AcceptContent accepts every
 * IssuePriority it is given.
 */
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class IssuePriorityQueryContext : IRepositoryQueryContext<IssuePriority>
    {
        public bool AcceptContent(IssuePriority content)
        {
            return true;
        }
    }
}
