/*
 * Fetches project versions from the web API and converts each ProjectVersionDTO into a
 * ProjectVersion, supplying the remote-loading overrides that BaseRepository declares. The full
 * list is built by getting every project from IProjectRepository and issuing one versions request
 * per project, then concatenating the results. Single and bulk loads go by version id, and bulk
 * loads repeat the single fetch once per id. VersionsOf loads one project's versions by key
 * straight from the web client. The range and search overrides return empty arrays because
 * everything is loaded at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.ProjectVersion;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Relational;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Project;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.ProjectVersion;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class ProjectVersionRepository : BaseRepository<string, ProjectVersion, ProjectVersionQueryContext>, IProjectVersionRepository
    {
        /// <summary>
        /// Resolved from the container at construction; RemoteAcquireAllData uses it to enumerate
        /// projects.
        /// </summary>
        private readonly IProjectRepository ProjectRepo = App.Container.Resolve<IProjectRepository>();

        protected override string IdFromContent(ProjectVersion content) => content.Id.ToString();

        protected override bool AcceptContentByConstraint(ProjectVersion content, string textConstraint)
            => content.MatchString(textConstraint);

        protected override async Task<RepoResponse<ProjectVersion[]>> RemoteAcquireAllData(ProjectVersionQueryContext context = null, CancellationToken ct = default)
        {
            // A null Response skips the loop, so the result is an empty array.
            Project[] projects = (await ProjectRepo.GetAll(true, ct)).Response;

            var answer = new List<ProjectVersion>();
            if (projects != null)
            {
                foreach (Project project in projects)
                {
                    VersionsOfProjectRequest request = new VersionsOfProjectRequest(project);
                    List<ProjectVersionDTO> dto = (await WebClient.Execute<List<ProjectVersionDTO>>(request, ct: ct))?.Data;

                    // Cancellation is checked after each project's request, and a cancelled run
                    // discards everything gathered so far instead of returning a partial list.
                    if (ct.IsCancellationRequested)
                    {
                        answer.Clear();
                        break;
                    }

                    // A project whose request returns no data contributes nothing, while the
                    // others still count. With three projects where the second fails, the result
                    // holds the versions of the first and third.
                    if (dto != null)
                        answer.AddRange(dto.Select(item => ProjectVersion.FromDTO(item)));
                }
            }

            return new RepoResponse<ProjectVersion[]>(answer.ToArray());
        }

        protected override async Task<RepoResponse<ProjectVersion>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            ProjectVersionRequest request = new ProjectVersionRequest(id);
            ProjectVersionDTO dto = (await WebClient.Execute<ProjectVersionDTO>(request, ct: ct))?.Data;

            return new RepoResponse<ProjectVersion>(dto != null ? ProjectVersion.FromDTO(dto) : null);
        }

        protected override async Task<RepoResponse<ProjectVersion[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            // If the token is already cancelled, no request is sent.
            if (ids == null || ids.Length == 0 || ct.IsCancellationRequested)
                return new RepoResponse<ProjectVersion[]>(new ProjectVersion[0]);

            var answer = new List<ProjectVersion>(ids.Length);
            foreach (string id in ids)
            {
                // A null result means the version was not found, and that id is dropped.
                ProjectVersion dto = (await RemoteAcquireData(id, ct)).Response;
                if (dto != null)
                    answer.Add(dto);

                // The check follows the add, so cancellation during the last id's fetch still
                // yields an empty array.
                if (ct.IsCancellationRequested)
                {
                    answer.Clear();
                    break;
                }
            }

            return new RepoResponse<ProjectVersion[]>(answer.ToArray());
        }

        protected override Task<RepoResponse<ProjectVersion[]>> RemoteAcquireDataRange(RangeDetails range, ProjectVersionQueryContext context = null, CancellationToken ct = default)
            => Task.FromResult(new RepoResponse<ProjectVersion[]>(new ProjectVersion[0])); //not needed: all version are loaded at once

        protected override Task<RepoResponse<ProjectVersion[]>> RemoteSearchData(RangeDetails range, ProjectVersionQueryContext context, string searchConstraint, CancellationToken ct = default)
            => Task.FromResult(new RepoResponse<ProjectVersion[]>(new ProjectVersion[0]));   //not needed: all version are loaded at once

        public async Task<ProjectVersion[]> VersionsOf(Project project, CancellationToken ct = default)
        {
            // Delegates by project.Key; RemoteAcquireAllData instead builds its request from the
            // Project itself.
            ProjectVersion[] results = await VersionsOf(project.Key, ct);

            return results;
        }

        public async Task<ProjectVersion[]> VersionsOf(string projectKey, CancellationToken ct = default)
        {
            VersionsOfProjectRequest request = new VersionsOfProjectRequest(projectKey);
            // A null response or null Data leads to an empty array, so callers never receive null.
            List<ProjectVersionDTO> versions = (await WebClient.Execute<List<ProjectVersionDTO>>(request, ct: ct))?.Data;
            var results = versions?.Select(dto =>
            {
                ProjectVersion version = ProjectVersion.FromDTO(dto);
                return version;
            })?.ToArray();

            return results ?? new ProjectVersion[0];
        }
    }
}
