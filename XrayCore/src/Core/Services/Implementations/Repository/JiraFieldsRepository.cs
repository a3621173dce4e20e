/*
 * Turns the Jira field definitions returned by a single list request into JiraField domain
 * objects, and supplies the remote hooks that the BaseRepository base class calls. Of those hooks,
 * only the all-data fetch contacts the server. The range, bulk and search hooks return empty
 * arrays, and the single-id hook throws NotSupportedException. GetNamed works on top of the base
 * class's GetAll and picks one field out of the full list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Field;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Field;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class JiraFieldsRepository : BaseRepository<string, JiraField, JiraFieldQueryContext>, IJiraFieldsRepository
    {
        /// <summary>
        /// Matches the name exactly and case-sensitively against the list returned by the base
        /// class's GetAll, which is called with false as its first argument. First throws
        /// InvalidOperationException when no field has that name, while a null Response yields
        /// null.
        /// </summary>
        public async Task<JiraField> GetNamed(string name, CancellationToken ct = default)
        {
            return (await GetAll(false, ct)).Response?.First(
                s => s.Name == name
            );
        }

        /// <summary>
        /// Fields are keyed by their string Id as received, with no conversion.
        /// </summary>
        protected override string IdFromContent(JiraField content)
        {
            return content.Id;
        }

        protected override bool AcceptContentByConstraint(JiraField content, string textConstraint)
        {
            return content.MatchString(textConstraint);
        }

        protected override async Task<RepoResponse<JiraField[]>> RemoteAcquireAllData(JiraFieldQueryContext context = null, CancellationToken ct = default)
        {
            // The query context is ignored, so every call requests the complete field list.
            var request = new JiraFieldsRequest();
            var response = await WebClient.Execute<List<JiraFieldDTO>>(request, 30000, ct);
            // A null response or a null data list becomes an empty array, so this hook never
            // returns a null Response.
            var answer = response?.Data?.Select(FromDTO)?.ToArray() ?? new JiraField[0];
            return new RepoResponse<JiraField[]>(answer);
        }

        protected override Task<RepoResponse<JiraField[]>> RemoteAcquireDataRange(RangeDetails range, JiraFieldQueryContext context = null, CancellationToken ct = default)
        {
            // Range queries get an empty array here, not the full list.
            return Task.FromResult(new RepoResponse<JiraField[]>(new JiraField[0]));
        }

        protected override Task<RepoResponse<JiraField>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            // Single fields cannot be fetched by id; lookups must go through the full list, as
            // GetNamed does.
            throw new System.NotSupportedException();
        }

        protected override Task<RepoResponse<JiraField[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            return Task.FromResult(new RepoResponse<JiraField[]>(new JiraField[0]));
        }

        protected override Task<RepoResponse<JiraField[]>> RemoteSearchData(RangeDetails range, JiraFieldQueryContext context, string searchConstraint, CancellationToken ct = default)
        {
            return Task.FromResult(new RepoResponse<JiraField[]>(new JiraField[0]));
        }

        // Now custom methods

        private JiraField FromDTO(JiraFieldDTO dto)
        {
            // Copies the DTO values positionally into the JiraField constructor, keeping the DTO's
            // property names as they stand.
            return new JiraField(dto.Id, dto.Name, dto.IsCustom, dto.IsOrderable, dto.IsNavegable, dto.IsSearchable);
        }
    }
}
