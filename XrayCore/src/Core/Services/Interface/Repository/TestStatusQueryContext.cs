using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Test statuses are not filtered; every status is accepted.
    /// </summary>
    public class TestStatusQueryContext : IRepositoryQueryContext<TestStatus>
    {
        public bool AcceptContent(TestStatus content)
        {
            return true;
        }
    }
}
