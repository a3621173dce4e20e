/*
 * Defect models a Jira issue whose type name is always "Defect", since both constructors hand that
 * constant to the JiraIssue base. Instances come from one of two factories. FromJiraIssue re-wraps
 * an already built generic issue and returns null when the type does not match. FromDTO maps a web
 * response Issue, filling optional sub-objects with nulls and a missing version list with an empty
 * array. Equality compares seven identity and content fields, and the operators add null handling
 * on top of Equals.
 */
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;

namespace XrayCore.Core.Domain
{
    public class Defect : JiraIssue
    {
        /// <summary>
        /// Passed to the base as the issue type name and compared against in FromJiraIssue, so
        /// changing it changes both what is stored and what is accepted.
        /// </summary>
        public const string ISSUE_TYPE_NAME = "Defect";

        /// <summary>
        /// The two constructors differ only in whether timestamps arrive as strings or as
        /// DateTimeOffset values.
        /// </summary>
        internal Defect(int id, string key, string iconURL, string assigneeKey, string reporterKey,
            string issuePriority, string summary, string description, string resolution, string creationTime, string updateTime,
            IssueStatus status, int projectId, ProjectVersion[] fixVersions, List<IssueAttachment> attachments)
            : base(id, key, iconURL, assigneeKey, reporterKey, summary, description, resolution, ISSUE_TYPE_NAME, issuePriority,
                  creationTime, updateTime, status, projectId, fixVersions, attachments)
        {
        }

        internal Defect(int id, string key, string iconURL, string assigneeKey, string reporterKey,
            string issuePriority, string summary, string description, string resolution, System.DateTimeOffset creationTime, System.DateTimeOffset updateTime,
            IssueStatus status, int projectId, ProjectVersion[] fixVersions, List<IssueAttachment> attachments)
            : base(id, key, iconURL, assigneeKey, reporterKey, summary, description, resolution, ISSUE_TYPE_NAME, issuePriority,
                  creationTime, updateTime, status, projectId, fixVersions, attachments)
        {
        }

        /// <summary>
        /// Returns null unless the issue type name equals "Defect" exactly (ordinal and
        /// case-sensitive). A null IssueTypeName throws.
        /// </summary>
        public static Defect FromJiraIssue(JiraIssue issue)
        {
            // A matching issue is rebuilt field by field as a new Defect. Any other type, such as
            // a Pre-Condition, yields null, so callers must check the result.
            if (issue.IssueTypeName.Equals(ISSUE_TYPE_NAME))
                return new Defect(issue.Id, issue.Key, issue.IconUrl, issue.AssigneeKey, issue.ReporterKey,
                    issue.PriorityName, issue.Summary, issue.Description, issue.Resolution, issue.CreationTime, issue.UpdateTime,
                    issue.Status, issue.ProjectId, issue.FixVersions, issue.Attachments);
            else
                return null;
        }

        public static Defect FromDTO(Issue dto)
        {
            // Attachments stay null when the DTO has no attachment list, whereas versions below
            // fall back to an empty array.
            var attachments = dto.Fields.Attachments?.Select(IssueAttachment.FromDTO).ToList();
            var id = dto.Id;
            var Key = dto.Key;
            // IssueType here and Project below are dereferenced without null checks, so the DTO
            // must carry both or this throws.
            var iconURL = dto.Fields.IssueType.IconUrl;
            // Assignee, reporter, priority and resolution are optional: a missing object leaves
            // the key or name null rather than failing.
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
            var versions = dto.Fields.Versions?.Select(ProjectVersion.FromDTO).ToArray() ?? new ProjectVersion[0];
            var defect = new Defect(id, Key, iconURL, assigneeKey, reporterKey, priority, summary, description, resolution,
                creationTime, updatedTime, status, project, versions, attachments);
            return defect;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Any non-Defect argument is unequal, including a PreCondition with identical fields.
            // Summary, resolution, timestamps, versions and attachments are not compared.
            var defect = obj as Defect;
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
        /// A null left side is unequal only to a non-null right side; otherwise the result is the
        /// negation of Equals.
        /// </summary>
        public static bool operator !=(Defect left, Defect right)
        {
            if (left is null)
                return !(right is null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Two nulls compare equal and null against an instance compares unequal; otherwise Equals
        /// decides.
        /// </summary>
        public static bool operator ==(Defect left, Defect right)
        {
            if (left is null)
                return right is null;
            return left.Equals(right);
        }
    }
}
