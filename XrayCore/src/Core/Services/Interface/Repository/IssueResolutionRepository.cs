using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Issue resolution repository keyed by the numeric id as text.
    /// </summary>
    public interface IssueResolutionRepository : IRepository<string, IssueResolution, IssueResolutionQueryContext>
    {
    }
}
