using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Issue type repository keyed by the numeric id as text.
    /// </summary>
    public interface IIssueTypeRepository : IRepository<string, IssueType, IssueTypeQueryContext>
    {
    }
}
