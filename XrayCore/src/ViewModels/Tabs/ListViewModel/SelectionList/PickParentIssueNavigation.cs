/*
 * Carries the context for choosing a parent issue before a sub-task defect is created: project,
 * version, test plan, test execution, test, run, step and the defects already on the run. Equality
 * is by value, with each reference field matched under == and the defect arrays matched by
 * SameSequenceAs, which lets the picker's AttachBundle skip a reset when an equal bundle is
 * attached again.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Navigation;
using XrayCore.Extensions;

namespace XrayCore.ViewModels.Tabs.ListViewModel.SelectionList
{
    public class PickParentIssueNavigation : NavigationBundle
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly TestPlan TestPlan;
        public readonly TestExecution TestExecution;
        public readonly Core.Domain.Test.Test Test;
        public readonly TestRun TestRun;
        public readonly RunStep RunStep;
        /// <summary>
        /// PickParentIssueViewModel.PostSyncProcess makes issues with these defects' keys
        /// unclickable.
        /// </summary>
        public readonly RunDefect[] ExistingDefects;

        public PickParentIssueNavigation(Project project, ProjectVersion version, TestPlan testPlan, TestExecution testExecution, Core.Domain.Test.Test test, TestRun testRun, RunStep runStep, RunDefect[] existingDefects)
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
            return obj is PickParentIssueNavigation navigationBundle &&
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
        /// When left is null, !left?.Equals(right) is null and ?? falls back to right is object, so
        /// two nulls are not unequal.
        /// </summary>
        public static bool operator !=(PickParentIssueNavigation left, PickParentIssueNavigation right)
            => !left?.Equals(right) ?? right is object;

        /// <summary>
        /// Two nulls compare equal; otherwise left's Equals decides.
        /// </summary>
        public static bool operator ==(PickParentIssueNavigation left, PickParentIssueNavigation right)
            => left?.Equals(right) ?? right is null;
    }
}
