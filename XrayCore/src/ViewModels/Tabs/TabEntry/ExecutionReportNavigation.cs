/*
 * Bundles a project, version, test plan and environment name into a read-only navigation value. It
 * turns them into test-type report data and compares by value, so two bundles naming the same four
 * parts are equal and hash alike.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Interface.Repository;
using static XrayCore.ViewModels.Element.Report;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class ExecutionReportNavigation : NavigationBundle, IEquatable<ExecutionReportNavigation>
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly TestPlan TestPlan;
        public readonly string Environment;

        public ExecutionReportNavigation(Project project, ProjectVersion version, TestPlan plan, string environment)
        {
            Project = project;
            Version = version;
            TestPlan = plan;
            Environment = environment;
        }

        /// <summary>
        /// Copies the four fields into a new ReportData and sets its type to Test. Null fields are
        /// passed through as they are.
        /// </summary>
        public ReportData ConvertToReportData() => new ReportData
        {
            Project = Project, 
            Version = Version, 
            TestPlan = TestPlan,
            Environment = Environment,
            ReportType = ReportType.Test
        };

        public override bool Equals(object obj) => Equals(obj as ExecutionReportNavigation);

        /// <summary>
        /// Project, version and plan use their types' default equality, and the environment uses
        /// ordinal string equality. A null argument gives false.
        /// </summary>
        public bool Equals(ExecutionReportNavigation other) => other != null && EqualityComparer<Project>.Default.Equals(Project, other.Project) && EqualityComparer<ProjectVersion>.Default.Equals(Version, other.Version) && EqualityComparer<TestPlan>.Default.Equals(TestPlan, other.TestPlan) && Environment == other.Environment;

        public override int GetHashCode()
        {
            // Starts from a constant seed and folds in each field that Equals checks by
            // multiply-and-add. The default comparers hash null fields as zero.
            var hashCode = -1227976207;
            hashCode = hashCode * -1521134295 + EqualityComparer<Project>.Default.GetHashCode(Project);
            hashCode = hashCode * -1521134295 + EqualityComparer<ProjectVersion>.Default.GetHashCode(Version);
            hashCode = hashCode * -1521134295 + EqualityComparer<TestPlan>.Default.GetHashCode(TestPlan);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Environment);
            return hashCode;
        }
    }
}
