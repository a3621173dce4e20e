/*
 * Repository of Jira fields keyed by string id, with GetNamed looking up one field by its name.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{ 
    public interface IJiraFieldsRepository : IRepository<string, JiraField, JiraFieldQueryContext> 
    {
         Task<JiraField> GetNamed(string name, CancellationToken ct = default(CancellationToken));
    }
}
