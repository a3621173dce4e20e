/*
 * Describes a GET of the version list of one Jira project, building the path from the project key
 * between /project/ and /versions. Both constructors end in the string one, and the Project
 * overload reads project.Key, so it needs a non-null project.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.ProjectVersion
{
    public class ProjectVersionsRequest : BaseRequest
    {
        public readonly string ProjectKey;

        public override Method Method => Method.GET;

        public override string Path => "/rest/api/2/project/" + ProjectKey + "/versions";

        public override IDictionary<string, string> Parameters => null;
        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public ProjectVersionsRequest(Domain.Project project) : this(project.Key) { }
        public ProjectVersionsRequest(string projectKey)
        {
            ProjectKey = projectKey;
        }
    }
}
