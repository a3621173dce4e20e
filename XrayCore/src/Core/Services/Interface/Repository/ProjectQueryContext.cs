/*
 * Query context for projects that holds no filter; AcceptContent accepts every Project it
 * receives.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class ProjectQueryContext : IRepositoryQueryContext<Project>
    {
        public bool AcceptContent(Project content)
        {
            return true;
        }
    }
}
