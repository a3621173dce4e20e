/*
 * Holds the filter values for an execution report query (project, version, test plan and test
 * environment) in readonly fields set once by the constructor, with no fix version, unlike the
 * coverage context. The nested Builder collects the values, and Build passes them through
 * unchanged, nulls included.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class ExecutionsReportQueryContext : IRepositoryQueryContext<ExecutionReportTest>
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly TestPlan TestPlan;
        public readonly string TestEnvironment;

        public ExecutionsReportQueryContext(Project project, ProjectVersion version, TestPlan testPlan,
            string testEnvironment)
        {
            this.Project = project;
            this.Version = version;
            this.TestPlan = testPlan;
            this.TestEnvironment = testEnvironment;
        }

        /// <summary>
        /// Returns true for every ExecutionReportTest, so the stored values filter nothing here.
        /// </summary>
        public bool AcceptContent(ExecutionReportTest content)
        {
            return true;
        }

        public class Builder
        {
            public Project Project { get; set; }
            public ProjectVersion Version { get; set; }
            public TestPlan TestPlan { get; set; }
            public string TestEnvironment { get; set; }

            public ExecutionsReportQueryContext Build()
            {
                return new ExecutionsReportQueryContext(Project, Version, TestPlan, TestEnvironment);
            }
        }
    }
}
