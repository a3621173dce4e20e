using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Test environment names; each name is its own id.
    /// </summary>
    public interface ITestEnvironmentsRepository : IRepository<string, string, TestEnvironmentsQueryContext>
    {
    }
}
