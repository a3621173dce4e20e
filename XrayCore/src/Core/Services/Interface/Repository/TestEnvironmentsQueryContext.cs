/*
 * Query context whose items are plain strings; AcceptContent accepts every string, null included.
 */
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class TestEnvironmentsQueryContext : IRepositoryQueryContext<string>
    {
        public bool AcceptContent(string content)
        {
            return true;
        }
    }
}
