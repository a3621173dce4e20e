/*
 * Carries the project, version, test plan, test execution and assignee flag into the test run
 * list. It compares by value across all five, so the list resets only when one of them changes.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class TestRunNavigation : NavigationBundle
    {
        internal readonly Project Project;
        internal readonly TestExecution TestExecution;
        internal readonly TestPlan TestPlan;
        internal readonly ProjectVersion Version;

        /// <summary>
        /// TestRunTabViewModel uses this flag as the starting toggle state of its assignee filter.
        /// </summary>
        internal readonly bool ShowAssignedToMe;

        public TestRunNavigation(Project project, ProjectVersion version, TestPlan testPlan, TestExecution execution, bool showAssignedToMe)
        {
            Project = project;
            Version = version;
            TestPlan = testPlan;
            TestExecution = execution;
            ShowAssignedToMe = showAssignedToMe;
        }

        public override bool Equals(object obj)
        {
            // All five fields must match, with references compared by ==. Any other object type,
            // or null, gives false.
            return obj is TestRunNavigation n
                ? n.Project == Project && n.Version == Version && n.TestPlan == TestPlan && n.TestExecution == TestExecution && n.ShowAssignedToMe == ShowAssignedToMe
                : false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator==(TestRunNavigation left, TestRunNavigation right)
        {
            // Two nulls are equal, and a null left side never equals a non-null right side.
            // Otherwise the comparison goes to Equals.
            return left is null ? right is null : left.Equals(right);
        }
        public static bool operator !=(TestRunNavigation left, TestRunNavigation right)
        {
            return !(left == right);
        }
    }
}
