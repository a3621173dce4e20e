/*
 * Describes a parameterless GET of all Jira projects at a fixed path. The parameters, headers and
 * body are all null, and the empty constructor sets no state.
 */
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Project
{
    public class ProjectsRequest : BaseRequest
    {

        public override Method Method => Method.GET;

        public override string Path => "/rest/api/2/project";

        public override IDictionary<string, string> Parameters => null;
        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public ProjectsRequest()
        {

        }
    }
}
