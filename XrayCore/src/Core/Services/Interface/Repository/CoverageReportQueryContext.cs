/*
 * Holds the filter values for a coverage detail query: project, version, fix version, test plan
 * and test environment, fixed at construction in readonly fields. Callers set them on the nested
 * Builder and call Build, and no value is checked or required, so any of them may be null.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class CoverageReportQueryContext : IRepositoryQueryContext<CoverageDetail>
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly ProjectVersion FixVersion;
        public readonly TestPlan TestPlan;
        public readonly string TestEnvironment;

        public CoverageReportQueryContext(Project project, ProjectVersion version, ProjectVersion fixVersion,
            TestPlan testPlan, string testEnvironment)
        {
            this.Project = project;
            this.Version = version;
            this.FixVersion = fixVersion;
            this.TestPlan = testPlan;
            this.TestEnvironment = testEnvironment;
        }

        /// <summary>
        /// Accepts every CoverageDetail, since none of the stored filters is tested here.
        /// </summary>
        public bool AcceptContent(CoverageDetail content)
        {
            return true;
        }

        /// <summary>
        /// Mutable staging for the readonly context. Build copies the current values, so later
        /// changes to the builder do not alter contexts already built.
        /// </summary>
        public class Builder
        {
            public Project Project { get; set; }
            public ProjectVersion Version { get; set; }
            public ProjectVersion FixVersion { get; set; }
            public TestPlan TestPlan { get; set; }
            public string TestEnvironment { get; set; }

            public CoverageReportQueryContext Build()
            {
                return new CoverageReportQueryContext(Project, Version, FixVersion, TestPlan, TestEnvironment);
            }
        }
    }
}
