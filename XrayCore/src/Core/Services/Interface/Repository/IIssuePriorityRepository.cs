using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Issue priority repository keyed by the numeric id as text.
    /// </summary>
    public interface IIssuePriorityRepository : IRepository<string, IssuePriority, IssuePriorityQueryContext>
    {
    }
}
