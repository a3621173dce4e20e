/*
 * Holds the selections for a traceability report (project, version, fix version, test plan and
 * environment) and turns them into a ReportData of type Traceability. Equality and hashing both
 * use all five values, so two bundles with the same selections are treated as equal.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Interface;
using XrayCore.Core.Services.Interface.Repository;
using static XrayCore.ViewModels.Element.Report;

namespace XrayCore.ViewModels.Tabs.TabEntry {
    public class TraceabilityReportNavigation
        : NavigationBundle, System.IEquatable<TraceabilityReportNavigation> {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly ProjectVersion FixVersion;
        public readonly TestPlan TestPlan;
        /// <summary>
        /// Unlike the other fields, this one can be reassigned, and doing so changes the results of
        /// Equals and GetHashCode.
        /// </summary>
        public string Environment;

        /// <summary>
        /// The parameter order puts fixVersion before version, which differs from the field order,
        /// so callers must not swap them.
        /// </summary>
        public TraceabilityReportNavigation(Project project, ProjectVersion fixVersion,
                                            ProjectVersion version, TestPlan plan,
                                            string environment) {
            Project = project;
            FixVersion = fixVersion;
            Version = version;
            TestPlan = plan;
            Environment = environment;
        }

        public ReportData ConvertToReportData() => new ReportData {
            Project = Project,
            Version = Version,
            FixVersion = FixVersion,
            TestPlan = TestPlan,
            Environment = Environment,
            ReportType = ReportType.Traceability
        };

        /// <summary>
        /// A null obj, or one of another type, becomes null through the as cast, and the typed
        /// overload then returns false.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as TraceabilityReportNavigation);

        /// <summary>
        /// Fields that are null on both sides compare equal through EqualityComparer.Default, and
        /// Environment is compared by string value.
        /// </summary>
        public bool Equals(TraceabilityReportNavigation other) =>
            other != null &&
            EqualityComparer<Project>.Default.Equals(Project, other.Project) &&
            EqualityComparer<ProjectVersion>.Default.Equals(Version, other.Version) &&
            EqualityComparer<ProjectVersion>.Default.Equals(FixVersion, other.FixVersion) &&
            EqualityComparer<TestPlan>.Default.Equals(TestPlan, other.TestPlan) &&
            Environment == other.Environment;

        /// <summary>
        /// Folds the same five fields used by Equals, so equal objects get equal hashes. A null
        /// field adds 0, and overflow wraps in the default unchecked context.
        /// </summary>
        public override int GetHashCode() {
            var hashCode = -28816867;
            hashCode =
                hashCode * -1521134295 +
                EqualityComparer<Project>.Default.GetHashCode(Project);
            hashCode =
                hashCode * -1521134295 +
                EqualityComparer<ProjectVersion>.Default.GetHashCode(Version);
            hashCode =
                hashCode * -1521134295 +
                EqualityComparer<ProjectVersion>.Default.GetHashCode(FixVersion);
            hashCode =
                hashCode * -1521134295 +
                EqualityComparer<TestPlan>.Default.GetHashCode(TestPlan);
            hashCode =
                hashCode * -1521134295 +
                EqualityComparer<string>.Default.GetHashCode(Environment);
            return hashCode;
        }
    }
}
