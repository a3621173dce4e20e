/*
 * Query context for project versions with no filter values; AcceptContent returns true for every
 * ProjectVersion.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class ProjectVersionQueryContext : IRepositoryQueryContext<ProjectVersion>
    {
        public bool AcceptContent(ProjectVersion content)
        {
            return true;
        }
    }
}
