/*
 * Fetches projects from the web API and converts each ProjectDTO into a Project, supplying the
 * remote-loading overrides that BaseRepository declares. The full list comes from a single
 * request, so the range and search overrides just return empty arrays. Bulk loads reuse the
 * single-id fetch, one request per id. Favorite flags live in the resolved storage service under a
 * per-project key, and FavoriteEvent subscribers are notified after every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Project;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Project;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Storage;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class ProjectRepository : BaseRepository<string, Project, ProjectQueryContext>, IProjectRepository
    {
        /// <summary>
        /// Backing delegate for FavoriteEvent; SetFavorite invokes it with the project and its new
        /// flag.
        /// </summary>
        private ProjectFavoriteHandler favoriteHandler;

        /// <summary>
        /// Resolved from the App container when the repository is constructed; holds one entry per
        /// favorite project.
        /// </summary>
        private readonly IStorageService storageService = App.Container.Resolve<IStorageService>();

        public event ProjectFavoriteHandler FavoriteEvent
        {
            add
            {
                // Adding a delegate that is already in the invocation list is ignored, so
                // subscribing the same handler twice still produces one call per SetFavorite.
                if (favoriteHandler == null || !favoriteHandler.GetInvocationList().Contains(value))
                    favoriteHandler += value;
            }
            remove => favoriteHandler -= value;
        }

        /// <summary>
        /// The numeric Id is turned into a string so it matches the string ids that
        /// RemoteAcquireData and RemoteAcquireBulkData receive.
        /// </summary>
        protected override string IdFromContent(Project content) => content.Id.ToString();

        protected override bool AcceptContentByConstraint(Project content, string textConstraint)
            => content.MatchString(textConstraint);

        /// <summary>
        /// Calls the web client directly instead of going through the base repository, and returns
        /// null when the response or its Data is null.
        /// </summary>
        public async Task<Project> GetProject(int id, CancellationToken ct = default)
        {
            ProjectRequest request = new ProjectRequest(id.ToString());
            ProjectDTO dto = (await WebClient.Execute<ProjectDTO>(request, ct: ct))?.Data;

            return dto != null ? Project.FromDTO(dto) : null;
        }

        protected override async Task<RepoResponse<Project[]>> RemoteAcquireAllData(ProjectQueryContext context = null, CancellationToken ct = default)
        {
            ProjectsRequest request = new ProjectsRequest();
            // A null response or null Data short-circuits the chain to null, which the next line
            // replaces with an empty array.
            var data = (await WebClient.Execute<List<ProjectDTO>>(request, ct: ct))?.Data?.Select(Project.FromDTO)?.ToArray();

            return new RepoResponse<Project[]>(data ?? new Project[0]);
        }

        protected override async Task<RepoResponse<Project>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            ProjectRequest request = new ProjectRequest(id);
            ProjectDTO dto = (await WebClient.Execute<ProjectDTO>(request, ct: ct))?.Data;

            return new RepoResponse<Project>(dto != null ? Project.FromDTO(dto) : null);
        }

        protected override Task<RepoResponse<Project[]>> RemoteAcquireDataRange(RangeDetails range, ProjectQueryContext context = null, CancellationToken ct = default)
            => Task.FromResult(new RepoResponse<Project[]>(new Project[0])); //Note: there is paging because loading by pages in UI. But we load all projects at once

        /// <summary>
        /// Fetches ids one after another. Ids whose request yields no project are skipped, so for
        /// ids "1","2","3" where "2" is not found the result holds two projects.
        /// </summary>
        protected override async Task<RepoResponse<Project[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            if (ids == null || ids.Length == 0)
                return new RepoResponse<Project[]>(new Project[0]);

            //we don't have a command that loads project by id array, so we load all per id
            var answer = new System.Collections.Generic.List<Project>(ids.Length);
            foreach (var id in ids)
            {
                var current = (await RemoteAcquireData(id, ct)).Response;
                // Once cancellation is requested, later results are no longer added.
                if (current != null && !ct.IsCancellationRequested)
                    answer.Add(current);
            }

            // A cancelled run returns an empty array rather than a partial list.
            if (ct.IsCancellationRequested)
                answer.Clear();

            return new RepoResponse<Project[]>(answer.ToArray());
        }

        protected override Task<RepoResponse<Project[]>> RemoteSearchData(RangeDetails range, ProjectQueryContext context, string searchConstraint, CancellationToken ct = default)
            => Task.FromResult(new RepoResponse<Project[]>(new Project[0]));   //Note: there is paging because loading by pages in UI. But we load all projects at once

        public void SetFavorite(Project project, bool isFavorite)
        {
            // The stored value is "True", but only the key's presence matters because IsFavorite
            // checks Contains. Storage is updated before handlers run, so IsFavorite inside a
            // handler already reports the new state.
            if (isFavorite)
                storageService.Save($"FAVORITE-PROJECT-TAG-{project.Id}", true.ToString());
            else
                storageService.Delete($"FAVORITE-PROJECT-TAG-{project.Id}");

            favoriteHandler?.Invoke(project, isFavorite);
        }

        public bool IsFavorite(Project project)
            => storageService.Contains($"FAVORITE-PROJECT-TAG-{project.Id}");
    }
}
