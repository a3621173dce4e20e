/*
 * Holds the context handed over when navigating to add a sub-task defect: the project, version,
 * test plan, test execution, test, run, step and the run's existing defects. Two bundles are equal
 * when every reference field matches under its == operator and the defect arrays match by
 * SameSequenceAs, so a new bundle built from the same values counts as the same navigation.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Extensions;

namespace XrayCore.ViewModels.Tabs.ListViewModel.SelectionList
{
    public class AddSubTaskNavigation : Core.Navigation.NavigationBundle
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly TestPlan TestPlan;
        public readonly TestExecution TestExecution;
        public readonly Core.Domain.Test.Test Test;
        public readonly TestRun TestRun;
        public readonly RunStep RunStep;
        /// <summary>
        /// Defects already on the run; Equals compares them with SameSequenceAs rather than by
        /// array reference.
        /// </summary>
        public readonly RunDefect[] ExistingDefects;

        public AddSubTaskNavigation(Project project, ProjectVersion version, TestPlan testPlan, TestExecution testExecution, Core.Domain.Test.Test test, TestRun testRun, RunStep runStep, RunDefect[] existingDefects)
        {
            Project = project;
            Version = version;
            TestPlan = testPlan;
            TestExecution = testExecution;
            Test = test;
            TestRun = testRun;
            RunStep = runStep;
            ExistingDefects = existingDefects;
        }

        public override bool Equals(object obj)
        {
            return obj is AddSubTaskNavigation navigationBundle &&
                    navigationBundle.Project == Project &&
                    navigationBundle.Version == Version &&
                    navigationBundle.TestPlan == TestPlan &&
                    navigationBundle.TestExecution == TestExecution &&
                    navigationBundle.Test == Test &&
                    navigationBundle.TestRun == TestRun &&
                    navigationBundle.RunStep == RunStep &&
                    navigationBundle.ExistingDefects.SameSequenceAs(ExistingDefects);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// With a null left side the ?. chain yields null and the result falls to right is object,
        /// so null != null is false and null != bundle is true.
        /// </summary>
        public static bool operator !=(AddSubTaskNavigation left, AddSubTaskNavigation right)
            => !left?.Equals(right) ?? right is object;

        /// <summary>
        /// Two nulls compare equal; otherwise the left side's Equals decides.
        /// </summary>
        public static bool operator ==(AddSubTaskNavigation left, AddSubTaskNavigation right)
            => left?.Equals(right) ?? right is null;
    }
}
