/*
 * String-keyed test execution repository. ExecutionsOf lists a test plan's executions, optionally
 * bounded by RangeDetails and filtered by a query context that defaults to null. StatusOf fetches
 * an execution's TestExecutionStatus.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface ITestExecutionRepository : IRepository<string, TestExecution, TestExecutionQueryContext>
    {
        Task<TestExecution[]> ExecutionsOf(TestPlan plan, TestExecutionQueryContext queryContext = null,
            CancellationToken ct = default(CancellationToken));

        Task<TestExecution[]> ExecutionsOf(TestPlan plan, RangeDetails rangeDetails, TestExecutionQueryContext queryContext = null,
            CancellationToken ct = default(CancellationToken));

        Task<TestExecutionStatus> StatusOf(TestExecution execution, CancellationToken ct = default(CancellationToken));
    }
}
