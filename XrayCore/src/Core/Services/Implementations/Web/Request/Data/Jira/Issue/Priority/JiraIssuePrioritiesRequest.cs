/*
 * Describes a GET of /rest/api/2/priority, which lists all Jira issue priorities, sent with no
 * parameters, headers or body.
 */
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Priority
{
    public class JiraIssuePrioritiesRequest : BaseRequest
    {
        public override string Path => "/rest/api/2/priority";

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;
    }
}
