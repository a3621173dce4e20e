/*
 * Carries the project and version chosen before the test plan list opens, and compares by value so
 * the list can tell whether a newly attached bundle differs from the one it already holds.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class TestPlanNavigation : NavigationBundle
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;

        public TestPlanNavigation(Project project, ProjectVersion version)
        {
            Project = project;
            Version = version;
        }

        public override bool Equals(object obj)
        {
            // Equal only when both fields match by ==. Any other object type, or null, gives
            // false.
            return obj is TestPlanNavigation n
                ? n.Project == Project && n.Version == Version
                : false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(TestPlanNavigation left, TestPlanNavigation right)
        {
            // Two nulls are equal, and a null left side never equals a non-null right side.
            // Otherwise the comparison goes to Equals.
            return left is null ? right is null : left.Equals(right);
        }

        public static bool operator !=(TestPlanNavigation left, TestPlanNavigation right)
        {
            return !(left == right);
        }
    }
}
