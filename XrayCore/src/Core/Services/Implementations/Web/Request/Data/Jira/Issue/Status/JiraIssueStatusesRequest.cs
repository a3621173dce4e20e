/*
 * Describes a GET of /rest/api/2/status, which returns every Jira status, sent with no parameters,
 * headers or body.
 */
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Status
{
    public class JiraIssueStatusesRequest : BaseRequest
    {
        public override string Path => "/rest/api/2/status";

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;


    }
}
