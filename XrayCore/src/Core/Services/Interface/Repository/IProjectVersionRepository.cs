/*
 * Repository of project versions keyed by string, with VersionsOf listing a project's versions
 * from either the Project or its key.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface IProjectVersionRepository : IRepository<string, ProjectVersion, ProjectVersionQueryContext>
    {
        Task<ProjectVersion[]> VersionsOf(Project project, CancellationToken ct = default(CancellationToken));

        Task<ProjectVersion[]> VersionsOf(string projectKey, CancellationToken ct = default(CancellationToken));
    }
}
