/*
 * Test repository keyed by string, adding PreconditionsOf to fetch the PreCondition records of one
 * test.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface ITestRepository : IRepository<string, Test, TestQueryContext>
    {
       Task<PreCondition[]> PreconditionsOf(Test test, CancellationToken ct = default(CancellationToken));
    }
}
