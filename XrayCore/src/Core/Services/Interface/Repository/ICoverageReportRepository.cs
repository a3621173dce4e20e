using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Coverage report repository keyed by priority name.
    /// </summary>
    public interface ICoverageReportRepository : IRepository<string, CoverageDetail, CoverageReportQueryContext>
    {
    }
}
