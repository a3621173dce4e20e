/*
 * Repository of step statuses held as TestStatus items, keyed by string, with a synchronous lookup
 * by name.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface ITestStepStatusRepository : IRepository<string, TestStatus, TestStepStatusQueryContext>
    {
        // OVERLOAD OF Get in IRepository
        TestStatus Get(string name);
    }
}
