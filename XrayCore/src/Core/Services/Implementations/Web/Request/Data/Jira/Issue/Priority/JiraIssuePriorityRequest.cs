/*
 * Describes a GET of one Jira priority at /rest/api/2/priority/{id}; the IssuePriority overload
 * takes the id from the object. PriorityId is a public mutable field, so Path reflects any change
 * made after construction.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Priority
{
    public class JiraIssuePriorityRequest : BaseRequest
    {
        public override string Path => $"/rest/api/2/priority/{PriorityId}";

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public int PriorityId;

        public JiraIssuePriorityRequest(int priorityId)
        {
            PriorityId = priorityId;
        }

        public JiraIssuePriorityRequest(IssuePriority issuePriority) : this(issuePriority.Id) {}
    }
}
