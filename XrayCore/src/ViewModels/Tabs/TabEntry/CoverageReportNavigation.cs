/*
 * Holds the selection behind a coverage report (project, version, fix version, test plan and
 * environment) and turns it into a ReportData for a coverage report. Equals and GetHashCode use
 * all five values, so two instances with the same selection compare equal and hash alike.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Interface.Repository;
using static XrayCore.ViewModels.Element.Report;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class CoverageReportNavigation : NavigationBundle, System.IEquatable<CoverageReportNavigation>
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly ProjectVersion FixVersion;
        public readonly TestPlan TestPlan;
        /// <summary>
        /// Unlike the other fields this one can be reassigned, yet it still takes part in Equals
        /// and GetHashCode.
        /// </summary>
        public string Environment;

        /// <summary>
        /// The fixVersion argument comes before version, the reverse of the field order.
        /// </summary>
        public CoverageReportNavigation(Project project, ProjectVersion fixVersion, ProjectVersion version, TestPlan plan, string environment)
        {
            Project = project;
            Version = version;
            FixVersion = fixVersion;
            TestPlan = plan;
            Environment = environment;
        }

        /// <summary>
        /// Builds a new ReportData on each call, copying every field and setting ReportType to
        /// Coverage.
        /// </summary>
        public ReportData ConvertToReportData()
        {
            return new ReportData
            {
                Project = Project,
                Version = Version,
                FixVersion = FixVersion,
                TestPlan = TestPlan,
                Environment = Environment,
                ReportType = ReportType.Coverage
            };
        }

        public override bool Equals(object obj)
        {
            // The as-cast gives null for null or any other type, and the typed overload returns
            // false for null.
            return Equals(obj as CoverageReportNavigation);
        }

        public bool Equals(CoverageReportNavigation other)
        {
            // The default comparers accept null fields, and string equality is ordinal and
            // case-sensitive.
            return other != null &&
                   EqualityComparer<Project>.Default.Equals(Project, other.Project) &&
                   EqualityComparer<ProjectVersion>.Default.Equals(Version, other.Version) &&
                   EqualityComparer<ProjectVersion>.Default.Equals(FixVersion, other.FixVersion) &&
                   EqualityComparer<TestPlan>.Default.Equals(TestPlan, other.TestPlan) &&
                   Environment == other.Environment;
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running value and adds the next field's hash, so field
            // order changes the result; null fields hash to zero.
            int hashCode = -28816867;
            hashCode = hashCode * -1521134295 + EqualityComparer<Project>.Default.GetHashCode(Project);
            hashCode = hashCode * -1521134295 + EqualityComparer<ProjectVersion>.Default.GetHashCode(Version);
            hashCode = hashCode * -1521134295 + EqualityComparer<ProjectVersion>.Default.GetHashCode(FixVersion);
            hashCode = hashCode * -1521134295 + EqualityComparer<TestPlan>.Default.GetHashCode(TestPlan);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Environment);
            return hashCode;
        }
    }
}
