using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// Navigation target for test run detail view.
    /// </summary>
    public class TestRunDetailNavigation : NavigationBundle
    {
        /// <summary>
        /// Project the navigation targets belongs to.
        /// </summary>
        internal readonly Project Project;
        /// <summary>
        /// Version of the project to view.
        /// </summary>
        internal readonly ProjectVersion Version;
        /// <summary>
        /// Test execution within the specified version.
        /// </summary>
        internal readonly TestExecution TestExecution;
        /// <summary>
        /// Testplan within the test execution.
        /// </summary>
        internal readonly TestPlan TestPlan;
        /// <summary>
        /// Testrun within the test plan.
        /// </summary>
        internal readonly TestRun TestRun;

        /// <summary>
        /// Initialize a new <see cref="TestRunDetailNavigation"/> as navigation target
        /// for a <see cref="TestRunDetailViewModel"/>.
        /// </summary>
        public TestRunDetailNavigation(Project project, ProjectVersion version, TestPlan testPlan,
            TestExecution execution, TestRun testRun)
        {
            Project = project;
            Version = version;
            TestPlan = testPlan;
            TestExecution = execution;
            TestRun = testRun;
        }

        /// <summary>
        /// Navigation targets are equal if all their elements are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Components are compared by reference or their own equality operators, so two bundles
            // built from the same objects are equal.
            TestRunDetailNavigation other = obj as TestRunDetailNavigation;
            return (object) other != null
                   && other.Project == Project
                   && other.Version == Version
                   && other.TestPlan == TestPlan
                   && other.TestExecution == TestExecution
                   && other.TestRun == TestRun;
        }

        public override int GetHashCode()
        {
            // This hash comes from the base type and ignores the compared components, so equal
            // bundles can hash differently; hash-based lookups cannot rely on it matching Equals.
            return base.GetHashCode();
        }

        public static bool operator !=(TestRunDetailNavigation left, TestRunDetailNavigation right)
        {
            // Two null operands compare equal, and a null against a non-null compares unequal; the
            // object casts avoid recursing into this operator.
            if ((object) left == null) return (object) right != null;
            return !left.Equals(right);
        }

        public static bool operator ==(TestRunDetailNavigation left, TestRunDetailNavigation right)
        {
            // The object casts keep the null check from calling this operator again.
            if ((object) left == null) return (object) right == null;
            return left.Equals(right);
        }
    }
}
