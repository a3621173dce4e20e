/*
 * Test status repository keyed by string, with a synchronous Get by status name.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface ITestStatusRepository : IRepository<string, TestStatus, TestStatusQueryContext>
    {
        TestStatus Get(string name);
    }
}
