/*
 * Test plan repository keyed by string, adding StatusOf to fetch a plan's TestPlanStatus
 * asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface ITestPlanRepository : IRepository<string, TestPlan, TestPlanQueryContext>
    {
        Task<TestPlanStatus> StatusOf(TestPlan plan, CancellationToken ct = default(CancellationToken));
    }
}
