/*
 * Describes a GET of one Jira issue type at /rest/api/2/issuetype/{id}. The IssueType overload
 * passes the object's Id to the int constructor, and the readonly id is formatted into the path.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Type
{
    public class JiraIssueTypeRequest : BaseRequest
    {
        public override string Path => string.Format("/rest/api/2/issuetype/{0}", IssueTypeId);

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public readonly int IssueTypeId;

        public JiraIssueTypeRequest(int issueTypeId)
        {
            IssueTypeId = issueTypeId;
        }

        public JiraIssueTypeRequest(IssueType issueType) : this(issueType.Id)
        {

        }
    }
}
