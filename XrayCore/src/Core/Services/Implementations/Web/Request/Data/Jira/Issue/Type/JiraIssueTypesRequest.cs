/*
 * Describes a GET of /rest/api/2/issuetype, which lists all Jira issue types, sent with no
 * parameters, headers or body.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Type
{
    public class JiraIssueTypesRequest : BaseRequest
    {
        public override string Path => "/rest/api/2/issuetype";

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;
    }
}
