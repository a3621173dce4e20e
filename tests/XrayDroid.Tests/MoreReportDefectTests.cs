/*
 * Creates a sub-task defect from a run's footer, then checks on the server that it got the chosen
 * parent, counts as a sub-task and is linked to the run. A second test walks the coverage report's
 * test-plan scope, where generating stays disabled until a plan is picked.
 */
using System.Linq;
using Xunit;

namespace XrayDroid.Tests
{
    public class MoreReportDefectTests
    {
        [Fact]
        public void CreatedSubTaskDefectHasTheParentAndIsLinkedToTheRun()
        {
            using var app = AppSession.OpenRun();
            // Opens the defect creation choices from the run's footer and chooses a sub-task.
            app.Do("tap recycle_views_footer 1", "tap dialog_title_createSubTask");
            app.AssertShows("create_toolbar_title_tv (TextView) \"Create Sub-Task\"", "TitleText 1 (TextView) \"CALC-2\"");
            // The same toolbar button confirms the parent pick, CALC-2, and then submits the issue
            // once the summary is typed.
            app.Do("tap TitleText 1", "tap create_toolbar_btn", "type summaryEditText Sub bug", "tap create_toolbar_btn");
            lock (app.Server.Data)
            {
                var issue = app.Server.Data.Issues.Single(i => i.Summary == "Sub bug");
                Assert.Equal("CALC-2", issue.Parent);
                Assert.True(app.Server.Data.IsSubtask(issue));
                // The run is found by its execution and test keys, CALC-12 and CALC-6, and its
                // defect list must hold the new issue's key.
                Assert.Contains(issue.Key, app.Server.Data.Runs.Single(run => run.Exec == "CALC-12" && run.Test == "CALC-6").Defects);
            }
        }

        [Fact]
        public void CoverageReportInTestPlanScopeNeedsAPickedPlan()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu reports_tab_menu_item", "tap element_project_text_view_title", "tap titleView", "tap exp_title", "select scope_spinner 1");
            // Switching to test-plan scope leaves the plan unset, so the generate button starts
            // out disabled.
            app.AssertShows("test_plan_selection (TextView) \"Tap to edit\"", "generate_btn (Button) \"Generate Report\" [disabled]");
            app.Do("tap test_plan_selection", "wait");
            app.AssertShows("create_toolbar_title_tv (TextView) \"Select Test Plan\"", "TitleText (TextView) \"CALC-11\"");
            app.Do("tap TitleText", "tap create_toolbar_btn", "wait");
            app.AssertShows("test_plan_selection (TextView) \"CALC-11\"", "generate_btn (Button) \"Generate Report\"");
            Assert.DoesNotContain("\"Generate Report\" [disabled]", app.Screen);
            app.Do("tap generate_btn", "wait");
            app.AssertShows("ProjectTitleView (TextView) \"Project Calculator\"", "item_coverage_jira_overview_bar (PercentageStatusBar)");
        }
    }
}
