/*
 * Carries the context for opening the defect-creation screen: the kind of defect plus the project,
 * version, plan, run, test, step and Jira issues it concerns. The constructor stores each argument
 * in a readonly field, so a bundle cannot change once built. Equals compares these fields, and the
 * == and != operators handle null operands before deferring to Equals.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Navigation;
using XrayCore.Extensions;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class CreateDefectNavigation : NavigationBundle
    {
        public enum DefectType
        {
            Defect,
            SubTask,
            // A defect raised outside any project context: the create screen offers no project
            // choice for it.
            Global
        }

        public CreateDefectNavigation(DefectType typeOfDefect,
                                 Project project,
                                 ProjectVersion version,
                                 TestPlan plan,
                                 TestRun run,
                                 Test test,
                                 RunStep step,
                                 JiraIssue[] targetIssues)
        {
            // Arguments are stored as given, with no null checks, and the issue array is kept by
            // reference.
            this.TypeOfDefect = typeOfDefect;
            this.Project = project;
            this.Version = version;
            this.Plan = plan;
            this.Run = run;
            this.Test = test;
            this.Step = step;
            this.TargetIssues = targetIssues;
        }

        public readonly DefectType         TypeOfDefect;

        public readonly Project            Project;
        public readonly ProjectVersion     Version;
        public readonly TestPlan           Plan;
        public readonly TestRun            Run;
        public readonly Test               Test;
        public readonly RunStep            Step;
        public readonly JiraIssue[]        TargetIssues;

        public override bool Equals(object obj)
        {
            // The as cast gives null for a null argument or any other type, and the check below
            // turns that into false.
            var compare = obj as CreateDefectNavigation;

            // Step is matched by reference, bypassing any == overload on RunStep, while the other
            // context fields use == and the target issues are compared as sequences.
            return  !ReferenceEquals(compare, null) &&
                   (compare.TypeOfDefect == this.TypeOfDefect &&
                    compare.Project == this.Project &&
                    compare.Version == this.Version &&
                    compare.Plan == this.Plan &&
                    compare.Run == this.Run &&
                    compare.Test == this.Test &&
                    ReferenceEquals(compare.Step, this.Step) &&
                    compare.TargetIssues.SameSequenceAs(this.TargetIssues));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator !=(CreateDefectNavigation item1, CreateDefectNavigation item2)
        {
            // Checked before Equals is called so a null left operand is never dereferenced: two
            // nulls compare equal, and null against an instance does not.
            if (ReferenceEquals(item1, null))
            {
                if (ReferenceEquals(item2, null)) return false;

                else return true;
            }

            // A null right operand reaches Equals, whose cast check makes it unequal.
            return !item1.Equals(item2);
        }

        public static bool operator ==(CreateDefectNavigation item1, CreateDefectNavigation item2)
        {
            if (ReferenceEquals(item1, null))
            {
                if (ReferenceEquals(item2, null)) return true;

                else return false;
            }

            return item1.Equals(item2);
        }
    }
}
