/*
 * Packs the chosen project, version, type, priority, parent and people into the JSON body of
 * Jira's create-issue call, sent by POST to /rest/api/2/issue. The constructor copies ids and keys
 * out of the domain objects, so the request holds only plain values. Body builds a new dictionary
 * tree on each read.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Create
{
    /// <summary>
    /// Creates a Jira issue. With a parent issue it becomes a sub-task of that issue; the version,
    /// priority, assignee and reporter are left out of the body when null.
    /// </summary>
    public class CreateJiraIssueRequest : BaseRequest
    {
        public readonly int ProjectId;
        public readonly int? VersionId;
        public readonly string Summary;
        public readonly string Description;
        public readonly int IssueTypeId;
        public readonly int? PriorityId;
        public readonly string ParentKey;
        public readonly string AssigneeKey;
        public readonly string ReporterKey;

        public override Method Method => Method.POST;

        public override string Path => "/rest/api/2/issue";

        /// <summary>
        /// No query string; Send treats null as an empty set.
        /// </summary>
        public override IDictionary<string, string> Parameters => null;

        /// <summary>
        /// A new dictionary on every read, so a change a caller makes to one copy never reaches a
        /// later read.
        /// </summary>
        public override IDictionary<string, string> Header => new Dictionary<string, string>() { { "Content-Type", "application/json" } };

        /// <summary>
        /// Jira's create body: {"fields": {"project": {"id": "10000"}, "summary": …,
        /// "issuetype": {"id": "10004"}, "parent": {"key": "CALC-1"}, …}}.
        /// </summary>
        public override object Body
        {
            get
            {
                // Ids are sent as strings, so ProjectId 10000 becomes "10000". A null Description
                // is sent as an empty text, while Summary is sent as it is.
                var fields = new Dictionary<string, object>
                {
                    { "project", new Dictionary<string, string> { { "id", ProjectId.ToString() } } },
                    { "summary", Summary },
                    { "description", Description ?? string.Empty },
                    { "issuetype", new Dictionary<string, string> { { "id", IssueTypeId.ToString() } } }
                };
                if (PriorityId.HasValue)
                    fields.Add("priority", new Dictionary<string, string> { { "id", PriorityId.ToString() } });
                // fixVersions is an array holding the one chosen version.
                if (VersionId.HasValue)
                    fields.Add("fixVersions", new[] { new Dictionary<string, string> { { "id", VersionId.ToString() } } });
                if (ParentKey != null)
                    fields.Add("parent", new Dictionary<string, string> { { "key", ParentKey } });
                // People are identified by "name", so AssigneeKey and ReporterKey must hold values
                // Jira accepts under that key.
                if (AssigneeKey != null)
                    fields.Add("assignee", new Dictionary<string, string> { { "name", AssigneeKey } });
                if (ReporterKey != null)
                    fields.Add("reporter", new Dictionary<string, string> { { "name", ReporterKey } });
                return new Dictionary<string, object> { { "fields", fields } };
            }
        }

        /// <summary>
        /// project and issueType are dereferenced and must not be null; version, priority and
        /// parentIssue may be null, and each then leaves its field out of the body.
        /// </summary>
        public CreateJiraIssueRequest(Domain.Project project, Domain.ProjectVersion version, string summary, string description,
            IssueType issueType, IssuePriority priority, JiraIssue parentIssue, string assigneeKey, string reporterKey)
        {
            ProjectId = project.Id;
            VersionId = version?.Id;
            Summary = summary;
            Description = description;
            IssueTypeId = issueType.Id;
            PriorityId = priority?.Id;
            ParentKey = parentIssue?.Key;
            AssigneeKey = assigneeKey;
            ReporterKey = reporterKey;
        }
    }
}
