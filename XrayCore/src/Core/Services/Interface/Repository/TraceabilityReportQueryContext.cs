/*
 * Bundles the report filters into one object, made either with the public constructor or with
 * Builder; nothing here reads them.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    /// <summary>
    /// Query parameters for a traceability report; every field may be null, and the server does
    /// the filtering.
    /// </summary>
    public class TraceabilityReportQueryContext : IRepositoryQueryContext<TraceabilityReportRequirement>
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        /// <summary>
        /// A second ProjectVersion slot beside Version; the two are stored independently, and
        /// either may be null.
        /// </summary>
        public readonly ProjectVersion FixVersion;
        public readonly TestPlan TestPlan;
        public readonly string TestEnvironment;

        public TraceabilityReportQueryContext(Project project, ProjectVersion version, ProjectVersion fixVersion,
            TestPlan testPlan, string testEnvironment)
        {
            this.Project = project;
            this.Version = version;
            this.FixVersion = fixVersion;
            this.TestPlan = testPlan;
            this.TestEnvironment = testEnvironment;
        }

        public bool AcceptContent(TraceabilityReportRequirement content)
        {
            // Always true, so every requirement returned for these parameters is kept.
            return true;
        }

        /// <summary>
        /// The constructor is public too, so Builder offers a second way to create the object, not
        /// the only one.
        /// </summary>
        public class Builder
        {
            public Project Project { get; set; }
            public ProjectVersion Version { get; set; }
            public ProjectVersion FixVersion { get; set; }
            public TestPlan TestPlan { get; set; }
            public string TestEnvironment { get; set; }

            public TraceabilityReportQueryContext Build()
            {
                return new TraceabilityReportQueryContext(Project, Version, FixVersion, TestPlan, TestEnvironment);
            }
        }
    }
}
