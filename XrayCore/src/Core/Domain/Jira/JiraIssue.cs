using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain.Jira
{
    /// <summary>
    /// Any Jira issue. Defect, PreCondition, TestPlan and TestExecution narrow it by issue type
    /// name; FromDTO keeps the type name the server sent.
    /// </summary>
    public class JiraIssue
    {
        public int Id { get; internal set; }
        public string Key { get; internal set; }
        public string IconUrl { get; internal set; }
        public string AssigneeKey { get; internal set; }
        public string ReporterKey { get; internal set; }
        public string Summary { get; internal set; }
        public string Description { get; internal set; }
        public string Resolution { get; internal set; }
        public string IssueTypeName { get; internal set; }
        public string PriorityName { get; internal set; }
        public DateTimeOffset CreationTime { get; internal set; }
        public DateTimeOffset UpdateTime { get; internal set; }
        public IssueStatus Status { get; internal set; }
        public int ProjectId { get; internal set; }
        public ProjectVersion[] FixVersions { get; internal set; }
        public List<IssueAttachment> Attachments { get; internal set; }

        /// <summary>
        /// Null unless the issue carries the "Requirement Status" custom field.
        /// </summary>
        public TestStatus.RequirementStatus RequirementStatus { get; internal set; }

        /// <summary>
        /// Jira leaves the resolution empty until the issue is resolved.
        /// </summary>
        public bool IsResolved => !string.IsNullOrEmpty(Resolution);

        /// <summary>
        /// Times in Jira's format, e.g. "2020-03-01T10:15:00.000+0000"; text that does not parse
        /// gives DateTimeOffset.MinValue.
        /// </summary>
        internal JiraIssue(int id, string key, string iconURL, string assigneeKey, string reporterKey, string summary,
            string description, string resolution, string issueTypeName, string priorityName, string creationTime,
            string updateTime, IssueStatus status, int projectId, ProjectVersion[] fixVersions, List<IssueAttachment> attachments)
            : this(id, key, iconURL, assigneeKey, reporterKey, summary, description, resolution, issueTypeName, priorityName,
                  ParseTime(creationTime), ParseTime(updateTime), status, projectId, fixVersions, attachments)
        {
        }

        internal JiraIssue(int id, string key, string iconURL, string assigneeKey, string reporterKey, string summary,
            string description, string resolution, string issueTypeName, string priorityName, DateTimeOffset creationTime,
            DateTimeOffset updateTime, IssueStatus status, int projectId, ProjectVersion[] fixVersions, List<IssueAttachment> attachments)
        {
            Id = id;
            Key = key;
            IconUrl = iconURL;
            AssigneeKey = assigneeKey;
            ReporterKey = reporterKey;
            Summary = summary;
            Description = description;
            Resolution = resolution;
            IssueTypeName = issueTypeName;
            PriorityName = priorityName;
            CreationTime = creationTime;
            UpdateTime = updateTime;
            Status = status;
            ProjectId = projectId;
            FixVersions = fixVersions;
            Attachments = attachments;
        }

        private static DateTimeOffset ParseTime(string time)
        {
            DateTimeOffset.TryParse(time, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed);
            return parsed;
        }

        /// <summary>
        /// reqStatusFieldId is the id of the "Requirement Status" custom field (e.g.
        /// "customfield_10300"); its value, a status name or a list whose first entry is one, becomes
        /// RequirementStatus. A missing list of versions or attachments becomes empty.
        /// </summary>
        public static JiraIssue FromDTO(Issue dto, string reqStatusFieldId)
        {
            var fields = dto.Fields;
            var issue = new JiraIssue(dto.Id,
                dto.Key,
                fields.IssueType?.IconUrl,
                fields.Assignee?.Key,
                fields.Reporter?.Key,
                fields.Summary,
                fields.Description,
                fields.Resolution?.Name,
                fields.IssueType?.Name,
                fields.Priority?.Name,
                fields.CreationTime,
                fields.UpdatedTime,
                IssueStatus.FromDTO(fields.IssueStatus),
                fields.Project?.Id ?? -1,
                fields.Versions?.Select(ProjectVersion.FromDTO).ToArray() ?? new ProjectVersion[0],
                fields.Attachments?.Select(IssueAttachment.FromDTO).ToList() ?? new List<IssueAttachment>());

            object value = null;
            if (!string.IsNullOrEmpty(reqStatusFieldId))
                dto.AllFields?.TryGetValue(reqStatusFieldId, out value);
            if (value is IList<object> values)
                value = values.FirstOrDefault();
            // "Not Run" and "NOTRUN" both name the NOTRUN status.
            if (value is string name)
                issue.RequirementStatus = TestStatus.RequirementStatus.FromName(name.Replace(" ", "").ToUpperInvariant());

            return issue;
        }

        public bool MatchString(string textConstraint)
        {
            return Key.KeepString(textConstraint)
                | Summary.KeepString(textConstraint)
                | Description.KeepString(textConstraint)
                | IssueTypeName.KeepString(textConstraint);
        }
    }
}
