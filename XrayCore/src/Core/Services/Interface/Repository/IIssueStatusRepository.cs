using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Issue status repository keyed by the numeric id as text.
    /// </summary>
    public interface IIssueStatusRepository : IRepository<string, IssueStatus, IssueStatusQueryContext>
    {
    }
}
