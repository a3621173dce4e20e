/*
 * Models an issue whose type name is "Sub Test Execution" as a subclass of TestExecution, built
 * either from a web response Issue DTO or from an existing JiraIssue. Every constructor reaches
 * the TestExecution constructors, which give the base "Test Execution" as the type name. It then
 * overwrites IssueTypeName with this class's own constant, so that assignment has to stay after
 * the base call. Equality is field-based and adds IssueTypeName to the fields TestExecution
 * compares. The == and != operators handle nulls first and then route through Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Attachment;

namespace XrayCore.Core.Domain
{
    public class SubTestExecution : TestExecution
    {
        /// <summary>
        /// Hides TestExecution.ISSUE_TYPE_NAME, so inside this class the unqualified name means
        /// this value. The constructors assign it and FromJiraIssue matches against it.
        /// </summary>
        public new const string ISSUE_TYPE_NAME = "Sub Test Execution";

        /// <summary>
        /// Takes the creation and update times as strings and passes every argument, runIds
        /// included, to the matching TestExecution constructor; a null runIds becomes an empty
        /// RunIds array through the base setter.
        /// </summary>
        internal SubTestExecution(int id, string key, string iconURL, string description, string summary,
            string resolution, string creationTime, string updateTime, IssueStatus status, string assigneeKey,
            string reporterKey, string priorityName, int projectId, ProjectVersion[] fixVersions,
            List<IssueAttachment> attachments, int[] runIds = null)
            : base(id,
                key,
                iconURL,
                description,
                summary,
                resolution,
                creationTime,
                updateTime,
                status,
                assigneeKey,
                reporterKey,
                priorityName,
                projectId,
                fixVersions,
                attachments,
                runIds)
        {
            // Replaces the "Test Execution" name that the base constructor stored; without this
            // line the object would report its parent's type name, and
            // SubTestExecution.FromJiraIssue would return null for it.
            IssueTypeName = ISSUE_TYPE_NAME;
        }

        /// <summary>
        /// Same as the string-time overload, but the times arrive as DateTimeOffset values and go
        /// to the matching TestExecution constructor.
        /// </summary>
        internal SubTestExecution(int id, string key, string iconURL, string description, string summary,
            string resolution, DateTimeOffset creationTime, DateTimeOffset updateTime, IssueStatus status,
            string assigneeKey, string reporterKey, string priorityName, int projectId, ProjectVersion[] fixVersions,
            List<IssueAttachment> attachments, int[] runIds = null)
            : base(id,
                key,
                iconURL,
                description,
                summary,
                resolution,
                creationTime,
                updateTime,
                status,
                assigneeKey,
                reporterKey,
                priorityName,
                projectId,
                fixVersions,
                attachments,
                runIds)
        {
            IssueTypeName = ISSUE_TYPE_NAME;
        }

        /// <summary>
        /// Only project.Id is read, so project must not be null. The versions argument is passed on
        /// as the fix versions.
        /// </summary>
        internal SubTestExecution(int id, string key, string iconURL, string description, string summary,
            string resolution, DateTimeOffset creationTime, DateTimeOffset updateTime, IssueStatus status,
            string assigneeKey, string reporterKey, string priorityName, Project project, ProjectVersion[] versions, List<IssueAttachment> attachments, int[] runIds = null)
            : this(id,
                key,
                iconURL,
                description,
                summary,
                resolution,
                creationTime,
                updateTime,
                status,
                assigneeKey,
                reporterKey,
                priorityName,
                project.Id,
                versions,
                attachments,
                runIds)
        {
            // Unlike the matching TestExecution overload, this one passes versions straight
            // through as the fix versions, so only the type name is set here.
            IssueTypeName = ISSUE_TYPE_NAME;
        }

        /// <summary>
        /// Maps a web response Issue. Fields, Fields.IssueType and Fields.Project must be non-null.
        /// A missing resolution, assignee, reporter or priority becomes null, and missing versions
        /// become an empty array. No run ids are passed, so RunIds is empty. This hides
        /// TestExecution.FromDTO, so the type named at the call site decides which one runs.
        /// </summary>
        public new static SubTestExecution FromDTO(Issue jiraDTO)
        {
            // Select on a null source throws ArgumentNullException, so the DTO must carry an
            // attachment list even when it is empty.
            var attachments = jiraDTO.Fields.Attachments.Select(IssueAttachment.FromDTO).ToList();

            return new SubTestExecution(jiraDTO.Id,
                jiraDTO.Key,
                jiraDTO.Fields.IssueType.IconUrl,
                jiraDTO.Fields.Description,
                jiraDTO.Fields.Summary,
                jiraDTO.Fields.Resolution?.Name,
                jiraDTO.Fields.CreationTime,
                jiraDTO.Fields.UpdatedTime,
                IssueStatus.FromDTO(jiraDTO.Fields.IssueStatus),
                jiraDTO.Fields.Assignee?.Key,
                jiraDTO.Fields.Reporter?.Key,
                jiraDTO.Fields.Priority?.Name,
                jiraDTO.Fields.Project.Id,
                jiraDTO.Fields.Versions?.Select(ProjectVersion.FromDTO).ToArray() ?? new ProjectVersion[0],
                attachments);
        }

        /// <summary>
        /// Converts a generic JiraIssue only when its IssueTypeName is exactly "Sub Test
        /// Execution", compared ordinally and case-sensitively. Any other name, "Test Execution"
        /// included, returns null, and a null IssueTypeName throws. Run ids are not copied, so the
        /// result has an empty RunIds even when the source had some.
        /// </summary>
        public new static SubTestExecution FromJiraIssue(JiraIssue issue)
        {
            if (issue.IssueTypeName.Equals(ISSUE_TYPE_NAME))
            {
                var id = issue.Id;
                var key = issue.Key;
                var icon = issue.IconUrl;
                var assigneeKey = issue.AssigneeKey;
                var reporterKey = issue.ReporterKey;
                var priority = issue.PriorityName;
                var summary = issue.Summary;

                return new SubTestExecution(id,
                    key,
                    icon,
                    issue.Description,
                    summary,
                    issue.Resolution,
                    issue.CreationTime,
                    issue.UpdateTime,
                    issue.Status,
                    assigneeKey,
                    reporterKey,
                    priority,
                    issue.ProjectId,
                    issue.FixVersions,
                    issue.Attachments);
            }

            return null;
        }

        /// <summary>
        /// Two objects are equal only when both are SubTestExecution and the listed fields match;
        /// Summary, ReporterKey, PriorityName, fix versions, attachments and RunIds are not
        /// compared. The person != null test uses the overloaded operator below. For a non-null
        /// person it calls person.Equals(null), whose own cast yields null. The null-null branch of
        /// != then returns false, so the check ends without recursion.
        /// </summary>
        public override bool Equals(object obj)
        {
            var person = obj as SubTestExecution;

            return person != null
                   && person.Id == Id
                   && person.IssueTypeName == IssueTypeName
                   && person.Description == Description
                   && person.Key == Key
                   && person.ProjectId == ProjectId
                   && person.AssigneeKey == AssigneeKey
                   && person.CreationTime == CreationTime
                   && person.UpdateTime == UpdateTime
                   && person.IsResolved == IsResolved
                   && person.Resolution == Resolution
                   && person.Status == Status;
        }

        /// <summary>
        /// Uses the is null pattern rather than == so the null tests do not re-enter these
        /// overloads. Two nulls are equal and one null is unequal; otherwise the left operand's
        /// Equals decides.
        /// </summary>
        public static bool operator != (SubTestExecution one, SubTestExecution two)
        {
            if (one is null)
            {
                if (two is null)
                {
                    return false;
                }
                return true;
            }
            return !one.Equals(two);
        }

        /// <summary>
        /// Mirror of !=: both null gives true, a null left operand alone gives false, and a null
        /// right operand reaches Equals, which returns false.
        /// </summary>
        public static bool operator == (SubTestExecution one, SubTestExecution two)
        {
            if (one is null)
            {
                if (two is null)
                {
                    return true;
                }
                return false;
            }
            return one.Equals(two);
        }

        /// <summary>
        /// This override mixes in none of the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
