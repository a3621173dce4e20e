/*
 * Project repository that also tracks favorites: SetFavorite and IsFavorite manage the flag,
 * FavoriteEvent passes the project and flag, GetProject fetches by numeric id.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public delegate void ProjectFavoriteHandler(Project affected, bool isFavorite);

    public interface IProjectRepository : IRepository<string, Project, ProjectQueryContext>
    {
        event ProjectFavoriteHandler FavoriteEvent;

        void SetFavorite(Project project, bool isFavorite);

        bool IsFavorite(Project project);

        Task<Project> GetProject(int id, CancellationToken ct);
    }
}
