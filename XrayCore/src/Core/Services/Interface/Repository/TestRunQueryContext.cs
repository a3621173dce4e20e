/*
 * Holds a filter for test runs. AcceptContent checks a run against project, execution, version and
 * assignee, and the flags switch off the version and assignee checks. Builder takes the assignee
 * key in its constructor and everything else as properties. The internal constructor makes Builder
 * the only way to create one from outside the assembly.
 */
using System.Linq;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class TestRunQueryContext : IRepositoryQueryContext<TestRun>
    {
        public readonly string AssigneeKey;
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly TestExecution Execution;
        public readonly bool? IsFinal;
        public readonly bool IgnoreProjectVersion;
        public readonly bool IgnoreAssigneeKey;

        internal TestRunQueryContext(string assigneeKey, Project project, ProjectVersion version, TestExecution execution,
            bool? isFinal, bool ignoreProjectVersion, bool ignoreAssigneeKey)
        {
            AssigneeKey = assigneeKey;
            Project = project;
            Version = version;
            Execution = execution;
            IsFinal = isFinal;
            IgnoreProjectVersion = ignoreProjectVersion;
            IgnoreAssigneeKey = ignoreAssigneeKey;
        }

        /// <summary>
        /// IsFinal is not checked here: a run carries only its status name, so that filter is left
        /// to the server.
        /// </summary>
        public bool AcceptContent(TestRun content)
        {
            // A null Project or Execution matches every run.
            var matchProject = Project == null || content.ProjectKey == Project.Key;
            var matchExecution = Execution == null || content.TestExecKey == Execution.Key;
            // A null Version accepts only runs without fix versions; otherwise the run must list it.
            var matchVersion = IgnoreProjectVersion
                               || Version == null && content.FixVersions.Length == 0
                               || Version != null && content.FixVersions.Any(v => v.Id == Version.Id.ToString());
            // A null AssigneeKey accepts only runs whose Assignee is also null. In the version
            // test above, && binds before ||, so it reads as three alternatives. Version ids are
            // compared as text, so Version.Id 10100 matches a run version with Id "10100".
            // content.FixVersions must not be null, because its Length is read.
            var matchAssignee = IgnoreAssigneeKey || content.Assignee == AssigneeKey;
            return matchProject && matchExecution && matchVersion && matchAssignee;
        }

        public class Builder
        {
            private readonly string assigneeKey;

            public Project Project { get; set; }
            public ProjectVersion Version { get; set; }
            public TestExecution Execution { get; set; }
            public bool? IsFinal { get; set; }
            public bool IgnoreProjectVersion { get; set; }
            public bool IgnoreAssigneeKey { get; set; }

            /// <summary>
            /// assigneeKey is a required argument but may be null, with the effect that
            /// AcceptContent gives it.
            /// </summary>
            public Builder(string assigneeKey)
            {
                this.assigneeKey = assigneeKey;
            }

            public TestRunQueryContext Build()
            {
                return new TestRunQueryContext(assigneeKey, Project, Version, Execution, IsFinal, IgnoreProjectVersion, IgnoreAssigneeKey);
            }
        }
    }
}
