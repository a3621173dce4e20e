using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Execution report rows keyed by test issue key.
    /// </summary>
    public interface IExecutionsReportRepository : IRepository<string, ExecutionReportTest, ExecutionsReportQueryContext>
    {
    }
}
