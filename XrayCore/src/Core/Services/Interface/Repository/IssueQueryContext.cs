/*
 * Describes an issue search as a set of readonly filters created once through the nested Builder.
 * Build applies the Ignore flags by nulling the matching values, copies the collected lists into
 * arrays and calls the internal constructor. AcceptContent then tests one JiraIssue against the
 * assignee, reporter, resolution, type, priority and status filters, and it accepts the issue only
 * if all of them pass. Project, version, test plan, execution key, status lists, environment,
 * keys, the subtask flag and the category travel with the context, but AcceptContent does not
 * examine them.
 */
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class IssueQueryContext : IRepositoryQueryContext<JiraIssue>
    {
        /// <summary>
        /// Coarse issue category that is copied into the context; AcceptContent does not test it.
        /// </summary>
        public enum IssueTypeGroup
        {
            All = 0,
            Defect = 1,
            Requirement = 2
        }

        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly TestPlan TestPlan;
        public readonly string TestExecutionKey;
        public readonly List<TestStatus> TestStatuses;

        public readonly bool IgnoreVersion;
        public readonly string AssigneeKey;
        public readonly string ReporterKey;
        /// <summary>
        /// When this is false, AssigneeKey is compared exactly, so a null AssigneeKey accepts only
        /// unassigned issues.
        /// </summary>
        public readonly bool IgnoreAssigneeKey;
        public readonly bool IgnoreResolution;
        public readonly bool IgnoreStatus;
        public readonly IssueStatus IssueStatus;
        public readonly bool IsResolved;
        public readonly bool IncludeSubTasks;
        public readonly string ResolutionName;
        public readonly string Environment;
        public readonly string[] IssueType;
        public readonly string PriorityName;
        public readonly TestStatus.RequirementStatus[] RequirementStatuses;
        public readonly string[] IssueKeys;
        public readonly IssueTypeGroup IssueTypeCategory;

        internal IssueQueryContext(Project project, ProjectVersion version, TestPlan testPlan, string testExecutionKey,
            List<TestStatus> testStatuses, bool ignoreVersion, string assigneeKey, string reporterKey, bool ignoreAssigneeKey,
            bool ignoreResolution, bool ignoreStatus, IssueStatus issueStatus, bool isResolved, string resolutionName,
            string environment, string[] issueType, string priorityName,
            TestStatus.RequirementStatus[] requirementStatuses, string[] issueKeys, bool includeSubtasks,
            IssueTypeGroup issueTypeCategory)
        {
            this.Project = project;
            this.Version = version;
            this.TestPlan = testPlan;
            this.TestExecutionKey = testExecutionKey;
            this.TestStatuses = testStatuses;

            this.IgnoreVersion = ignoreVersion;
            this.AssigneeKey = assigneeKey;
            this.ReporterKey = reporterKey;
            this.IgnoreAssigneeKey = ignoreAssigneeKey;
            this.IgnoreResolution = ignoreResolution;
            this.IgnoreStatus = ignoreStatus;
            this.IssueStatus = issueStatus;
            this.IsResolved = isResolved;
            this.ResolutionName = resolutionName;
            this.Environment = environment;
            this.IssueType = issueType;
            this.PriorityName = priorityName;
            this.RequirementStatuses = requirementStatuses;
            this.IssueKeys = issueKeys;
            this.IncludeSubTasks = includeSubtasks;
            this.IssueTypeCategory = issueTypeCategory;
        }

        /// <summary>
        /// Each test is switched off by its Ignore flag or by an unset filter value, and the issue
        /// is accepted only when all seven tests pass.
        /// </summary>
        public bool AcceptContent(JiraIssue content)
        {
            bool assigneeKeySat = this.IgnoreAssigneeKey || content.AssigneeKey == this.AssigneeKey;
            // Reporter has no Ignore flag. A null ReporterKey disables the test, and any other
            // value must match exactly.
            bool reporterKeySat = this.ReporterKey == null || content.ReporterKey == this.ReporterKey;
            // Example with IgnoreResolution false, IsResolved true and ResolutionName "Fixed": a
            // resolved issue whose resolution is "Duplicate" passes this test through its resolved
            // flag, then fails resolutionMatch below because the names differ.
            bool resolutionSat = this.IgnoreResolution
                                 || content.IsResolved == this.IsResolved
                                 || content.Resolution == this.ResolutionName;

            // Applies whenever ResolutionName is set, even with IgnoreResolution true; Build
            // clears ResolutionName in that case, so this test then passes.
            bool resolutionMatch = this.ResolutionName == null || this.ResolutionName == content.Resolution;

            // A null or empty IssueType accepts any type. Otherwise the issue's type name must
            // equal one entry exactly, case included.
            bool issueTypeSat = this.IssueType == null || this.IssueType.Length == 0 ||
                                this.IssueType.Contains(content.IssueTypeName);

            // A blank PriorityName accepts any priority. Otherwise string.Equals compares
            // ordinally and with case.
            bool priorityNameSat = string.IsNullOrWhiteSpace(this.PriorityName) ||
                                   this.PriorityName.Equals(content.PriorityName);

            // Statuses are compared by Id only, and a null IssueStatus accepts any status.
            bool statusSat = this.IgnoreStatus || this.IssueStatus == null || this.IssueStatus?.Id == content?.Status?.Id;
            return assigneeKeySat && reporterKeySat && resolutionSat && resolutionMatch && issueTypeSat && priorityNameSat && statusSat;
        }

        /// <summary>
        /// Its defaults ignore version, assignee, resolution and status. A context built from a
        /// fresh builder therefore passes every issue through AcceptContent.
        /// </summary>
        public class Builder
        {
            public Project Project { get; set; }
            public ProjectVersion Version { get; set; }
            public TestPlan TestPlan { get; set; }
            public string TestExecutionKey;

            public bool IgnoreVersion { get; set; } = true;

            public string AssigneeKey { get; set; }
            public string ReporterKey { get; set; }

            public bool IgnoreAssigneeKey { get; set; } = true;

            public bool IgnoreResolution { get; set; } = true;

            public bool IsResolved { get; set; }

            public bool IgnoreStatus { get; set; } = true;

            public bool IgnoreIssueType { get; set; } = true;

            /// <summary>
            /// Null unless set. Build passes this same List instance, so later edits to it show
            /// through the built context.
            /// </summary>
            public List<TestStatus> TestStatuses;

            public string ResolutionName { get; set; }

            public string PriorityName { get; set; }

            public string Environment { get; set; }

            public IssueStatus IssueStatus { get; set; }

            /// <summary>
            /// These private lists change only through Add, AddKey and the Clear methods. Build
            /// copies them into new arrays, so later additions do not reach contexts already built.
            /// </summary>
            private List<string> IssueType { get; set; } = new List<string>();

            private List<TestStatus.RequirementStatus> RequirementStatuses { get; set; } =
                new List<TestStatus.RequirementStatus>();

            private List<string> IssueKeys { get; set; } = new List<string>();

            public IssueTypeGroup IssueTypeCategory { get; set; }

            public bool IncludeSubTasks { get; set; } = true;

            /// <summary>
            /// Changes the builder itself: if IgnoreResolution, IgnoreVersion or IgnoreAssigneeKey
            /// is set, it nulls ResolutionName, Version or AssigneeKey before copying. A later
            /// Build after turning a flag off still sees null until that value is set again.
            /// </summary>
            public IssueQueryContext Build()
            {
                if (this.IgnoreResolution)
                {
                    this.ResolutionName = null;
                }

                if (this.IgnoreVersion)
                {
                    this.Version = null;
                }

                if (this.IgnoreAssigneeKey)
                {
                    this.AssigneeKey = null;
                }

                return new IssueQueryContext(this.Project, this.Version, this.TestPlan, this.TestExecutionKey,
                    this.TestStatuses,
                    this.IgnoreVersion, this.AssigneeKey, this.ReporterKey, this.IgnoreAssigneeKey, this.IgnoreResolution,
                    this.IgnoreStatus, this.IssueStatus, this.IsResolved, this.ResolutionName, this.Environment,
                    this.IssueType?.ToArray(), this.PriorityName, this.RequirementStatuses?.ToArray(),
                    this.IssueKeys.ToArray(), this.IncludeSubTasks, this.IssueTypeCategory);
            }

            /// <summary>
            /// The overload is chosen by argument type, and duplicates are kept as added.
            /// </summary>
            public void Add(TestStatus.RequirementStatus status)
            {
                this.RequirementStatuses.Add(status);
            }

            public void Add(string issueType)
            {
                this.IssueType.Add(issueType);
            }

            public void AddKey(string issueKey)
            {
                this.IssueKeys.Add(issueKey);
            }

            /// <summary>
            /// Clears requirement statuses only; TestStatuses is a separate list and is left as it
            /// is.
            /// </summary>
            public void ClearStatuses()
            {
                this.RequirementStatuses.Clear();
            }

            public void ClearIssueTypes()
            {
                this.IssueType.Clear();
            }

            public void ClearIssueKeys()
            {
                this.IssueKeys.Clear();
            }
        }
    }
}
