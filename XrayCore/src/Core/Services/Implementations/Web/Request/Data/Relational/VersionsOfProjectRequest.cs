/*
 * Describes a GET of one project's version list, with the project key interpolated into the path;
 * it targets the same endpoint as ProjectVersionsRequest. The Project overload reads project.Key,
 * so a null project throws.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Relational
{
    public class VersionsOfProjectRequest : BaseRequest
    {
        public readonly string ProjectKey;

        public override Method Method => Method.GET;
        public override string Path => $"/rest/api/2/project/{ProjectKey}/versions";
        public override IDictionary<string, string> Parameters => null;
        public override IDictionary<string, string> Header => null;
        public override object Body => null;
        public VersionsOfProjectRequest(Domain.Project project) : this(project.Key) { }
        public VersionsOfProjectRequest(string projectKey)
        {
            this.ProjectKey = projectKey;
        }
    }
}
