/*
 * Filters test plans by project, fix version and assignee. A Builder collects the criteria and
 * builds a read-only context, and AcceptContent checks one plan against all three.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class TestPlanQueryContext : IRepositoryQueryContext<TestPlan>
    {
        public readonly string UserKey;
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly bool IgnoreProjectVersion;
        public readonly bool IgnoreUserKey;

        /// <summary>
        /// Internal, so code outside this assembly creates contexts through Builder.
        /// </summary>
        internal TestPlanQueryContext(Project project, ProjectVersion version, string userKey, bool ignoreProjectVersion, bool ignoreUserKey)
        {
            Project = project;
            Version = version;
            UserKey = userKey;
            IgnoreProjectVersion = ignoreProjectVersion;
            IgnoreUserKey = ignoreUserKey;
        }

        public bool AcceptContent(TestPlan content)
        {
            // A null Project accepts plans from any project.
            var matchProject = Project == null || Project.Id == content.ProjectId;
            // A null Version matches plans with no fix versions; otherwise the version's Id must
            // appear in FixVersions, e.g. Id 5 with FixVersions {3, 5} matches.
            var matchVersion = IgnoreProjectVersion || Version == null && content.FixVersions.Length == 0 || Array.IndexOf(content.FixVersions, Version?.Id ?? -1) >= 0;
            // Ordinal string equality, so a null UserKey matches only plans whose AssigneeKey is
            // null.
            var matchAssignee = IgnoreUserKey || content.AssigneeKey == UserKey;
            return matchProject && matchVersion && matchAssignee;
        }

        public class Builder
        {
            public String UserKey { get; set; }
            public Project Project { get; set; }
            public ProjectVersion Version { get; set; }
            public bool IgnoreProjectVersion { get; set; }
            public bool IgnoreUserKey { get; set; }

            public TestPlanQueryContext Build()
            {
                return new TestPlanQueryContext(Project, Version, UserKey, IgnoreProjectVersion, IgnoreUserKey);
            }
        }
    }
}
