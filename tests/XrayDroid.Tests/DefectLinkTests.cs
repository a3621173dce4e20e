using System.Linq;
using Xunit;

namespace XrayDroid.Tests
{
    public class DefectLinkTests
    {
        [Fact]
        public void DefectLinkedFromAStepIsOnTheServersStep()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap TitleView", "tap yellow_add_element 1", "tap dialog_title_addSubTask");
            app.AssertShows("create_toolbar_title_tv (TextView) \"Add Existing Defects\"");
            app.Do("tap " + app.Shown("TitleText", "CALC-16"));
            // Picking one issue updates the header count, and the toolbar button then links the
            // pick.
            app.AssertShows("exp_title (TextView) \"1 - Selected\"");
            app.Do("tap create_toolbar_btn");
            Assert.DoesNotContain("Add Existing Defects", app.Screen);
            // Steps[0] is the step the defect was added from, so its single key shows where the
            // link landed.
            lock (app.Server.Data)
                Assert.Equal(new[] { "CALC-16" }, app.SeededRun().Steps[0].Defects);
        }

        [Fact]
        public void DefectAndSubTaskCreatedFromAStepAreLinkedAndTheFormsClose()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap TitleView", "tap yellow_add_element 1", "tap dialog_title_createDefect",
                "type summaryEditText Minus sign is lost", "tap create_toolbar_btn");
            Assert.DoesNotContain("\"Create Defect\"", app.Screen);
            app.AssertShows("TestStepsHolderNavigationIndicator");
            // The sub-task form first takes a choice from a list and its confirm, then the summary
            // and a second confirm.
            app.Do("tap yellow_add_element 1", "tap dialog_title_createSubTask", "tap TitleText 1", "tap create_toolbar_btn",
                "type summaryEditText Sub bug", "tap create_toolbar_btn");
            Assert.DoesNotContain("\"Create Sub-Task\"", app.Screen);
            app.AssertShows("TestStepsHolderNavigationIndicator");
            lock (app.Server.Data)
            {
                var issue = app.Server.Data.Issues.Single(i => i.Summary == "Minus sign is lost");
                var subTask = app.Server.Data.Issues.Single(i => i.Summary == "Sub bug");
                // The new defect is linked to the step, but the sub-task goes to the run's own
                // defects.
                Assert.Equal(new[] { issue.Key }, app.SeededRun().Steps[0].Defects);
                // A sub-task goes to the run, from a step too.
                Assert.Contains(subTask.Key, app.SeededRun().Defects);
            }
        }

        [Fact]
        public void StepDefectTheServerRefusesShowsTheRefusedKeys()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap TitleView", "tap yellow_add_element 1", "tap dialog_title_addSubTask");
            app.Do("tap " + app.Shown("TitleText", "CALC-16"));
            // An administrator takes Bug out of the plug-in's defect types while the picker is open.
            lock (app.Server.Data)
                app.Server.Data.DefectTypes.Remove("Bug");
            app.Do("tap create_toolbar_btn");
            app.AssertShows("alertTitle (TextView) \"Unable to add defect\"",
                "message (TextView) \"These issues do not have a defect issue type:  • CALC-16\"");
            // The refusal leaves the step with no defects.
            lock (app.Server.Data)
                Assert.Empty(app.SeededRun().Steps[0].Defects);
        }
    }
}
