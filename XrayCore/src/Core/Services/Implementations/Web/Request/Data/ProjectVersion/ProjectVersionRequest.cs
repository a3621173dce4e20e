/*
 * Describes a GET of a single Jira version, whose key is concatenated onto the version path. The
 * ProjectVersion overload forwards projectVersion.Key, so it requires a non-null object. No
 * parameters, headers or body are sent.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.ProjectVersion
{
    public class ProjectVersionRequest : BaseRequest
    {
        public readonly string ProjectVersionKey;

        public override Method Method => Method.GET;

        /// <summary>
        /// Example: key 10200 gives /rest/api/2/version/10200.
        /// </summary>
        public override string Path => "/rest/api/2/version/" + ProjectVersionKey;

        public override IDictionary<string, string> Parameters => null;
        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public ProjectVersionRequest(Domain.ProjectVersion projectVersion) : this(projectVersion.Key) { }
        public ProjectVersionRequest(string projectVersionkey)
        {
            ProjectVersionKey = projectVersionkey;
        }
    }
}
