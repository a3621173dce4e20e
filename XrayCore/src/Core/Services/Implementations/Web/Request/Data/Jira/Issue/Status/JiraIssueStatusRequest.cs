/*
 * Describes a GET of one Jira status at /rest/api/2/status/ followed by the designator. A string
 * designator is appended exactly as given, and the IssueStatus overload uses its Id as text. An
 * empty designator leaves the path ending in a slash.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Status
{
    public class JiraIssueStatusRequest : BaseRequest
    {
        public override string Path => "/rest/api/2/status/" + IssueStatusDesignator;

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public readonly string IssueStatusDesignator;

        public JiraIssueStatusRequest(string issueStatusDesignator)
        {
            IssueStatusDesignator = issueStatusDesignator;
        }

        public JiraIssueStatusRequest(IssueStatus issueStatus)
        {
            IssueStatusDesignator = issueStatus.Id.ToString();
        }
    }
}
