/*
 * Defines the Test Execution issue model and three small result holders. TestExecution adapts a
 * JiraIssue with the fixed type name "Test Execution" and a run id array that is never null after
 * construction. It can be built from a web response Issue DTO or converted from a generic
 * JiraIssue whose type name matches. Status carries one test status with its count and percentage,
 * and TestExecutionStatus and TestPlanStatus group Status entries under an execution or a plan.
 * Each class pairs an Equals override with null-aware == and != operators that defer to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Attachment;

namespace XrayCore.Core.Domain
{
    public class TestExecution : JiraIssue
    {
        /// <summary>
        /// Every constructor passes this value to the base as the issue type name, and
        /// FromJiraIssue matches against it. SubTestExecution declares its own value and overwrites
        /// the name after these constructors run.
        /// </summary>
        public new const string ISSUE_TYPE_NAME = "Test Execution";

        /// <summary>
        /// Backing field for RunIds; the constructors assign it through the property so that null
        /// is turned into an empty array.
        /// </summary>
        private int[] runIds;
        public int[] RunIds
        {
            get
            {
                return runIds;
            }

            set
            {
                // Turns null into an empty array so callers can iterate RunIds without a null
                // check; a non-null array is stored as given.
                runIds = value ?? new int[0];
            }
        }

        /// <summary>
        /// Parameters arrive as description then summary, but the base expects summary before
        /// description, so the argument list below swaps them. TestPlan's constructors take summary
        /// first instead. This overload takes the times as strings.
        /// </summary>
        internal TestExecution(int id, string key, string iconURL, string description, string summary,
            string resolution, string creationTime, string updateTime, IssueStatus status, string assigneeKey,
            string reporterKey, string priorityName, int projectId, ProjectVersion[] fixVersions,
            List<IssueAttachment> attachments, int[] runIds = null)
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
            RunIds = runIds;
        }

        /// <summary>
        /// DateTimeOffset variant of the constructor above, with the same swap of summary and
        /// description.
        /// </summary>
        internal TestExecution(int id, string key, string iconURL, string description, string summary,
            string resolution, DateTimeOffset creationTime, DateTimeOffset updateTime, IssueStatus status,
            string assigneeKey, string reporterKey, string priorityName, int projectId, ProjectVersion[] fixVersions,
            List<IssueAttachment> attachments, int[] runIds = null)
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
            RunIds = runIds;
        }

        /// <summary>
        /// Only project.Id is read, so project must be non-null. Null fix versions are passed down
        /// and versions is assigned afterwards through FixVersions, which has to remain writable
        /// from this class.
        /// </summary>
        internal TestExecution(int id, string key, string iconURL, string description, string summary,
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
                null,
                attachments,
                runIds)
        {
            FixVersions = versions;
        }

        /// <summary>
        /// Builds from a web response Issue. Fields, Fields.Attachments, Fields.IssueType and
        /// Fields.Project must be present. An absent resolution, assignee, reporter or priority
        /// becomes null, and absent versions become an empty array. RunIds ends up empty because no
        /// run ids are passed.
        /// </summary>
        public new static TestExecution FromDTO(Issue jiraDTO)
        {
            var attachments = jiraDTO.Fields.Attachments.Select(IssueAttachment.FromDTO).ToList();

            return new TestExecution(jiraDTO.Id,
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
        /// Returns a new TestExecution only when IssueTypeName equals "Test Execution" exactly. A
        /// SubTestExecution, whose constructors replace the name with "Sub Test Execution", yields
        /// null here. A null IssueTypeName throws, and the source's RunIds are not carried over.
        /// </summary>
        public new static TestExecution FromJiraIssue(JiraIssue issue)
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

                return new TestExecution(id,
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
        /// Compares Id, Description, Key, ProjectId, AssigneeKey, both times, IsResolved,
        /// Resolution and Status, but not IssueTypeName. Because the as cast accepts subclasses, a
        /// SubTestExecution with matching fields is equal from this side. SubTestExecution.Equals,
        /// however, rejects a plain TestExecution.
        /// </summary>
        public override bool Equals(object obj)
        {
            var person = obj as TestExecution;

            return person != null
                   && person.Id == Id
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
        /// The is null pattern keeps these operators from calling themselves. Two nulls are equal;
        /// otherwise the left operand's Equals decides, and a null right operand gives unequal.
        /// </summary>
        public static bool operator !=(TestExecution one, TestExecution two)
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
        /// Inverse of !=, with the same null handling.
        /// </summary>
        public static bool operator ==(TestExecution one, TestExecution two)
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
        /// Returns the inherited hash; none of the fields that Equals compares are mixed in here.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Holds one test status tally. Count and Percentage are stored as given, with no check that
    /// they agree or fall in any range, and the internal setters limit changes to this assembly.
    /// </summary>
    public class Status
    {
        public TestStatus TestStatus { get; internal set; }
        public int Count { get; internal set; }
        public float Percentage { get; internal set; }

        public Status(TestStatus testStatus, int count, float percentage)
        {
            TestStatus = testStatus;
            Count = count;
            Percentage = percentage;
        }
    }

    /// <summary>
    /// Pairs a TestExecution with its per-status tallies. Id, TotalCount and AllStatus are stored
    /// unchecked, so AllStatus can be null if passed that way.
    /// </summary>
    public class TestExecutionStatus
    {
        public TestExecution Execution { get; internal set; }
        public int Id { get; internal set; }
        public int TotalCount { get; internal set; }
        public Status[] AllStatus { get; internal set; }

        public TestExecutionStatus(TestExecution execution, int id, int totalCount, Status[] allStatus)
        {
            Execution = execution;
            Id = id;
            TotalCount = totalCount;
            AllStatus = allStatus;
        }

        /// <summary>
        /// Equality rests only on Execution, compared with TestExecution's == and so with its
        /// Equals. Two statuses for equal executions match even if Id, TotalCount or AllStatus
        /// differ, and two with null executions are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var person = obj as TestExecutionStatus;

            return person != null
                   && person.Execution == Execution;
        }

        /// <summary>
        /// Same null handling as the other operator pairs here: is null avoids recursion, and a
        /// non-null left operand defers to Equals.
        /// </summary>
        public static bool operator !=(TestExecutionStatus one, TestExecutionStatus two)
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

        public static bool operator ==(TestExecutionStatus one, TestExecutionStatus two)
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
        /// The base class here is object, so this is the default reference-based hash rather than
        /// one derived from Execution.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Counterpart of TestExecutionStatus, keyed by a TestPlan instead of an execution.
    /// </summary>
    public class TestPlanStatus
    {
        public TestPlan Plan { get; internal set; }
        public int Id { get; internal set; }
        public int TotalCount { get; internal set; }
        public Status[] AllStatus { get; internal set; }

        public TestPlanStatus(TestPlan plan, int id, int totalCount, Status[] allStatus)
        {
            Plan = plan;
            Id = id;
            TotalCount = totalCount;
            AllStatus = allStatus;
        }

        /// <summary>
        /// Only Plan is compared, through TestPlan's == operator and so through TestPlan.Equals;
        /// Id, TotalCount and AllStatus are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            var person = obj as TestPlanStatus;

            return person != null
                   && person.Plan == Plan;
        }

        public static bool operator !=(TestPlanStatus one, TestPlanStatus two)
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

        public static bool operator ==(TestPlanStatus one, TestPlanStatus two)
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
        /// Also object's default hash, independent of Plan.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
