/*
 * PreCondition is the Jira issue subtype fixed to the "Pre-Condition" type name. Its shape mirrors
 * Defect. A generic issue can be narrowed through FromJiraIssue, which rejects other types with
 * null. A web Issue DTO can be mapped through FromDTO, where absent optional sub-objects become
 * null values and an absent version list becomes an empty array. Equality covers key, id,
 * assignee, reporter, description, priority and status, and the == and != operators wrap Equals
 * with null handling.
 */
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;

namespace XrayCore.Core.Domain
{
    public class PreCondition : JiraIssue
    {
        /// <summary>
        /// Supplied as the base issue type name and used as the exact match in FromJiraIssue.
        /// </summary>
        public const string ISSUE_TYPE_NAME = "Pre-Condition";

        /// <summary>
        /// Overload taking creation and update times as strings; the next one takes DateTimeOffset
        /// values. Both fix the type name.
        /// </summary>
        internal PreCondition(int id, string key, string iconURL, string assigneeKey, string reporterKey,
            string issuePriority, string summary, string description, string resolution, string creationTime, string updateTime,
            IssueStatus status, int projectId, ProjectVersion[] fixVersions, List<IssueAttachment> attachments)
            : base(id, key, iconURL, assigneeKey, reporterKey, summary, description, resolution, ISSUE_TYPE_NAME, issuePriority,
                  creationTime, updateTime, status, projectId, fixVersions, attachments)
        {
        }

        internal PreCondition(int id, string key, string iconURL, string assigneeKey, string reporterKey,
            string issuePriority, string summary, string description, string resolution, System.DateTimeOffset creationTime, System.DateTimeOffset updateTime,
            IssueStatus status, int projectId, ProjectVersion[] fixVersions, List<IssueAttachment> attachments)
            : base(id, key, iconURL, assigneeKey, reporterKey, summary, description, resolution, ISSUE_TYPE_NAME, issuePriority,
                  creationTime, updateTime, status, projectId, fixVersions, attachments)
        {
        }

        /// <summary>
        /// Returns null unless the issue type name equals "Pre-Condition" exactly, case-sensitive.
        /// A null IssueTypeName throws. Resolution is passed through from the issue.
        /// </summary>
        public static PreCondition FromJiraIssue(JiraIssue issue)
        {
            // On a match every field, including attachments and fix versions, is passed to a fresh
            // PreCondition. A Defect or any other type returns null.
            if (issue.IssueTypeName.Equals(ISSUE_TYPE_NAME))
                return new PreCondition(issue.Id, issue.Key, issue.IconUrl, issue.AssigneeKey, issue.ReporterKey,
                    issue.PriorityName, issue.Summary, issue.Description, issue.Resolution, issue.CreationTime, issue.UpdateTime,
                    issue.Status, issue.ProjectId, issue.FixVersions, issue.Attachments);
            else
                return null;
        }

        public static PreCondition FromDTO(Issue dto)
        {
            // Null when the DTO lists no attachments; callers must tolerate a null attachment
            // list.
            var attachments = dto.Fields.Attachments?.Select(IssueAttachment.FromDTO).ToList();
            var id = dto.Id;
            var Key = dto.Key;
            // IssueType here and Project later are required: either being null makes this method
            // throw.
            var iconURL = dto.Fields.IssueType.IconUrl;
            // Optional people, priority and resolution map to null keys or names when absent.
            var assigneeKey = dto.Fields.Assignee?.Key;
            var reporterKey = dto.Fields.Reporter?.Key;
            var priority = dto.Fields.Priority?.Name;
            var summary = dto.Fields.Summary;
            var description = dto.Fields.Description;
            var resolution = dto.Fields.Resolution?.Name;
            var creationTime = dto.Fields.CreationTime;
            var updatedTime = dto.Fields.UpdatedTime;
            var status = IssueStatus.FromDTO(dto.Fields.IssueStatus);

            var project = dto.Fields.Project.Id;
            // A missing version list becomes an empty array, so FixVersions is not null after this
            // path.
            var versions = dto.Fields.Versions?.Select(ProjectVersion.FromDTO).ToArray() ?? new ProjectVersion[0];
            var preCondition = new PreCondition(id, Key, iconURL, assigneeKey, reporterKey, priority, summary, 
                description, resolution, creationTime, updatedTime,
                status, project, versions, attachments);
            return preCondition;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Only another PreCondition can be equal; the seven compared fields leave summary,
            // resolution, times, versions and attachments out.
            var defect = obj as PreCondition;
            if (defect is null)
                return false;
            return defect.Key == Key
                && defect.Id == Id
                && defect.AssigneeKey == AssigneeKey
                && defect.ReporterKey == ReporterKey
                && defect.Description == Description
                && defect.PriorityName == PriorityName
                && defect.Status == Status;
        }

        /// <summary>
        /// Null on the left is unequal only to a non-null right; otherwise this is the negated
        /// Equals.
        /// </summary>
        public static bool operator !=(PreCondition left, PreCondition right)
        {
            if (left is null)
                return !(right is null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Null equals null; an instance on the left defers to Equals, and a null left with a
        /// non-null right is false.
        /// </summary>
        public static bool operator ==(PreCondition left, PreCondition right)
        {
            if (left is null)
                return right is null;
            return left.Equals(right);
        }
    }
}
