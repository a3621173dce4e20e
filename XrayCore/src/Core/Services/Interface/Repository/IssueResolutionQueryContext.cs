/*
 * Query context for issue resolutions with no filter of its own; AcceptContent returns true for
 * every IssueResolution.
 */
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class IssueResolutionQueryContext : IRepositoryQueryContext<IssueResolution>
    {
        public bool AcceptContent(IssueResolution content)
        {
            return true;
        }
    }
}
