/*
 * Models a Test Plan issue, which carries the ids of its test executions alongside the common
 * issue fields. Instances come from public constructors, from a web response Issue DTO, or from a
 * JiraIssue whose type name is exactly "Test Plan". The execution id array is never null once
 * construction finishes. Unlike the TestExecution constructors, these take summary before
 * description, and callers must follow that order. Equality compares a fixed subset of issue
 * fields, and the operators handle nulls before deferring to Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Attachment;

namespace XrayCore.Core.Domain
{
    public class TestPlan : JiraIssue
    {
        public new const string ISSUE_TYPE_NAME = "Test Plan";

        /// <summary>
        /// String-time overload; a null executionIds becomes an empty array through the property
        /// setter.
        /// </summary>
        public TestPlan(int id, string key, string iconURL, string summary, string description,
            string resolution, string creationTime, string updateTime, IssueStatus status, string assigneeKey,
            string reporterKey, string priorityName, int projectId, ProjectVersion[] fixVersions,
            List<IssueAttachment> attachments, int[] executionIds = null)
            : base(id,
                key,
                iconURL,
                assigneeKey,
                reporterKey,
                summary,
                description,
                resolution,
                ISSUE_TYPE_NAME,
                priorityName,
                creationTime,
                updateTime,
                status,
                projectId,
                fixVersions,
                attachments)
        {
            ExecutionIds = executionIds;
        }

        /// <summary>
        /// DateTimeOffset variant with the same argument order and the same handling of execution
        /// ids.
        /// </summary>
        public TestPlan(int id, string key, string iconURL, string summary, string description,
            string resolution, DateTimeOffset creationTime, DateTimeOffset updateTime, IssueStatus status, string assigneeKey,
            string reporterKey, string priorityName, int projectId, ProjectVersion[] fixVersions,
            List<IssueAttachment> attachments, int[] executionIds = null)
            : base(id, key,
                iconURL,
                assigneeKey,
                reporterKey,
                summary,
                description,
                resolution,
                ISSUE_TYPE_NAME,
                priorityName,
                creationTime,
                updateTime,
                status,
                projectId,
                fixVersions,
                attachments)
        {
            ExecutionIds = executionIds;
        }

        /// <summary>
        /// Reads project.Id, so project must be non-null. Null is passed for both fix versions and
        /// attachments, then FixVersions is set from versions, so this overload supplies no
        /// attachment list.
        /// </summary>
        public TestPlan(int id, string key, string iconURL, string summary, string description,
            string resolution, string creationTime, string updateTime, IssueStatus status, string assigneeKey,
            string reporterKey, string priorityName, Project project, ProjectVersion[] versions, TestExecution[] executions = null)
            : this(id, key,
                iconURL,
                summary,
                description,
                resolution,
                creationTime,
                updateTime,
                status,
                assigneeKey,
                reporterKey,
                priorityName,
                project.Id,
                null,
                null)
        {
            FixVersions = versions;
            // Collects each execution's Id in order and keeps duplicates; for executions with Ids
            // 5 and 9 the result is [5, 9]. A null array yields an empty one, and a null element
            // throws when its Id is read. This writes the field directly, replacing the empty
            // array that the chained constructor stored.
            executionIds = executions?.Select(execution => execution.Id)?.ToArray() ?? new int[0];
        }

        /// <summary>
        /// Backing field for ExecutionIds; every constructor fills it.
        /// </summary>
        private int[] executionIds;
        public int[] ExecutionIds
        {
            get
            {
                return executionIds;
            }

            set
            {
                // Null becomes an empty array, so readers never see null.
                executionIds = value ?? new int[0];
            }
        }

        /// <summary>
        /// Passes Summary before Description to match this class's parameter order. Fields,
        /// Fields.Attachments, Fields.IssueType and Fields.Project must be non-null, and
        /// ExecutionIds comes out empty.
        /// </summary>
        public new static TestPlan FromDTO(Issue jiraDTO)
        {
            var attachments = jiraDTO.Fields.Attachments.Select(IssueAttachment.FromDTO).ToList();

            return new TestPlan(jiraDTO.Id,
                jiraDTO.Key,
                jiraDTO.Fields.IssueType.IconUrl,
                jiraDTO.Fields.Summary,
                jiraDTO.Fields.Description,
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
        /// Returns null unless IssueTypeName is exactly "Test Plan". Execution ids are not copied,
        /// so the result's ExecutionIds is empty.
        /// </summary>
        public new static TestPlan FromJiraIssue(JiraIssue issue)
        {
            if (issue.IssueTypeName.Equals(ISSUE_TYPE_NAME))
            {
                var id = issue.Id;
                var key = issue.Key;
                var icon = issue.IconUrl;
                var assigneeKey = issue.AssigneeKey;
                var reporterKey = issue.ReporterKey;
                var priority = issue.PriorityName;

                return new TestPlan(id,
                    key,
                    icon,
                    issue.Summary,
                    issue.Description,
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
        /// Compares Id, Description, Summary, Key, ProjectId, AssigneeKey, both times and Status;
        /// Resolution, IsResolved, ReporterKey and ExecutionIds are not considered. The person !=
        /// null check goes through the operator below, which stops at its null-null branch once
        /// Equals(null) is reached.
        /// </summary>
        public override bool Equals(object obj)
        {
            var person = obj as TestPlan;

            return person != null
                   && person.Id == Id
                   && person.Description == Description
                   && person.Summary == Summary
                   && person.Key == Key
                   && person.ProjectId == ProjectId
                   && person.AssigneeKey == AssigneeKey
                   && person.CreationTime == CreationTime
                   && person.UpdateTime == UpdateTime
                   && person.Status == Status;
        }

        /// <summary>
        /// The is null pattern keeps the null tests from re-entering these operators; a non-null
        /// left operand defers to Equals.
        /// </summary>
        public static bool operator !=(TestPlan one, TestPlan two)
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
        /// Both null gives true, a null left operand alone gives false, and otherwise Equals
        /// decides.
        /// </summary>
        public static bool operator ==(TestPlan one, TestPlan two)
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
        /// Inherited hash, with none of the compared fields added.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
