/*
 * Carries everything needed to open a step detail page: project, version, test plan, test
 * execution, test run, test and step, all set once in the constructor and read by the receiving
 * view model. Two bundles count as equal when each of the seven fields compares equal, and the ==
 * and != operators route through that Equals after handling nulls.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// Class that defines all the requirements for a navigation between page that will redirect to the <see cref="StepDetailsViewModel"/>
    /// </summary>
    public class TestStepDetailNavigation : NavigationBundle
    {
        internal readonly Project Project;

        internal readonly ProjectVersion Version;

        internal readonly TestExecution TestExecution;

        internal readonly TestPlan TestPlan;

        internal readonly TestRun TestRun;

        internal readonly Test Test;

        internal readonly RunStep Step;

        public TestStepDetailNavigation(Project project, ProjectVersion version, TestPlan testPlan, TestExecution execution, TestRun testRun, Test test, RunStep step)
        {
            Project = project;
            Version = version;
            TestPlan = testPlan;
            TestExecution = execution;
            TestRun = testRun;
            Test = test;
            Step = step;
        }

        public override bool Equals(object obj)
        {
            TestStepDetailNavigation ctx = obj as TestStepDetailNavigation;
            // The `as` cast yields null for any other type, so a non-matching object is unequal.
            // Each field is then compared with its own type's == operator.
            return ctx != null && ctx.Project == Project && ctx.Version == Version && ctx.TestPlan == TestPlan && ctx.TestExecution == TestExecution && ctx.TestRun == TestRun && ctx.Test == Test && ctx.Step == Step;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator !=(TestStepDetailNavigation left, TestStepDetailNavigation right)
        {
            // Defined through == so the null handling lives in one place.
            return !(left == right);
        }

        public static bool operator ==(TestStepDetailNavigation left, TestStepDetailNavigation right)
        {
            // The null checks come first so Equals is never called on a null left operand. Two
            // nulls are equal, and exactly one null is unequal.
            if (left is null && right is null)
            {
                return true;
            }
            else if (left is null || right is null)
            {
                return false;
            }
            else
            {
                return left.Equals(right);
            }
        }
    }
}
