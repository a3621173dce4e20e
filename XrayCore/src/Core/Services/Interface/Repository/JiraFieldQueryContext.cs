/*
 * Query context for Jira fields with no filter values; AcceptContent returns true for every
 * JiraField.
 */
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class JiraFieldQueryContext : IRepositoryQueryContext<JiraField>
    {
        public bool AcceptContent(JiraField content)
        {
            return true;
        }
    }
}
