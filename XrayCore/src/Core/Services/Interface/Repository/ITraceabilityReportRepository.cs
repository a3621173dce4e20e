using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Traceability report rows keyed by requirement issue key.
    /// </summary>
    public interface ITraceabilityReportRepository : IRepository<string, TraceabilityReportRequirement, TraceabilityReportQueryContext>
    {
    }
}
