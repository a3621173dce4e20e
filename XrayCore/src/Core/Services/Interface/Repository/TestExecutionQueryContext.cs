/*
 * Holds the filters for a test execution search and tests single executions against them. Callers
 * fill the nested Builder and call Build, which passes every value to the internal constructor.
 * AcceptContent checks project, fix version, resolution state and assignee. The text constraint,
 * environment and sort order are carried along but not tested here.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Web.Request.Data;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class TestExecutionQueryContext : IRepositoryQueryContext<TestExecution>
    {
        public readonly string UserKey;
        public readonly bool? IsResolved;
        public readonly Project Project;
        public readonly ProjectVersion Version;

        public readonly bool IgnoreUserKey;
        public readonly bool IgnoreProjectVersion;

        public readonly string TextConstaint;

        public readonly string Environment;

        public BaseJiraRequest.SortOrderEnum SortOrder;

        internal TestExecutionQueryContext(Project project,
            ProjectVersion version,
            string environment,
            string userKey,
            bool? isResolved,
            bool ignoreProjectVersion,
            bool ignoreUserKey,
            string textConstraint,
            BaseJiraRequest.SortOrderEnum sortOrder = BaseJiraRequest.SortOrderEnum.ASC)
        {
            this.Project = project;
            this.Version = version;
            this.UserKey = userKey;
            this.IsResolved = isResolved;
            this.IgnoreProjectVersion = ignoreProjectVersion;
            this.IgnoreUserKey = ignoreUserKey;
            this.TextConstaint = textConstraint;

            this.Environment = environment;

            this.SortOrder = sortOrder;
        }

        public bool AcceptContent(TestExecution content)
        {
            // A null Project accepts executions from any project; otherwise the project ids must
            // be equal.
            var projectSat = this.Project == null || content.ProjectId == this.Project.Id;
            // Example: Version.Id 10100 with FixVersions [10000, 10100] passes through the index
            // search. A null Version passes executions with no fix versions, and otherwise the
            // search looks for -1.
            var projectVersionSat = this.IgnoreProjectVersion
                                    || (this.Version == null &&
                                        content.FixVersions.Length == 0) // find test execution without fix version
                                    || Array.IndexOf(content.FixVersions, this.Version?.Id ?? -1) >= 0;
            // A null IsResolved lets resolved and unresolved executions both pass.
            var isResolveSat = this.IsResolved == null || content.IsResolved == this.IsResolved;

            // Without IgnoreUserKey, an unset UserKey matches only executions whose AssigneeKey is
            // null.
            var userKeySat = this.IgnoreUserKey || content.AssigneeKey == this.UserKey;

            return projectSat && userKeySat && isResolveSat && projectVersionSat;
        }

        public class Builder
        {
            public string UserKey { get; set; }
            public bool? IsResolved { get; set; }
            public Project Project { get; set; }
            public ProjectVersion Version { get; set; }

            public bool IgnoreUserKey { get; set; }
            public bool IgnoreProjectVersion { get; set; }

            /// <summary>
            /// Defaults to empty rather than null.
            /// </summary>
            public string TextConstraint { get; set; } = string.Empty;

            public string Environment { get; set; }

            /// <summary>
            /// Build always passes this value, so the constructor's ASC default never applies. An
            /// unset builder supplies the enum's zero value.
            /// </summary>
            public BaseJiraRequest.SortOrderEnum SortOrder { get; set; }

            public TestExecutionQueryContext Build()
            {
                return new TestExecutionQueryContext(Project, Version, Environment, UserKey, IsResolved, IgnoreProjectVersion, IgnoreUserKey, TextConstraint, SortOrder);
            }
        }
    }
}
