/*
 * UI tests that sign in or open a project through AppSession. They drive the app with text
 * commands passed to Do and read its screen text back through AssertShows, Shown, Count and
 * Screen. Some tests first change the fake server's data, always inside a lock on app.Server.Data,
 * and only then trigger the load that should show the change. The facts cover the bottom bar, the
 * plan, execution and run lists, search, filters and pull-to-refresh.
 */
using System.Linq;
using Xunit;

namespace XrayDroid.Tests
{
    public class BrowseTests
    {
        [Fact]
        public void BottomBarSwitchesSections()
        {
            using var app = AppSession.Start();
            app.SignIn();
            // After sign-in the app lands on Favorites, and the last step of the test returns
            // there.
            app.AssertShows("toolbar_title (TextView) \"Favorites\"");

            app.Do("menu runs_tab_menu_item");
            app.AssertShows("titleHolder_mainTab (TextView) \"My Test Runs\"", "Test CALC-5 | TE CALC-12");

            app.Do("menu projects_tab_menu_item");
            app.AssertShows("titleHolder_mainTab (TextView) \"Projects\"", "element_project_text_view_title 1 (TextView) \"SHOP\"");
            // The runs title must be gone, so the earlier tab's content is not still on screen
            // under the projects list.
            Assert.DoesNotContain("My Test Runs", app.Screen);

            app.Do("menu reports_tab_menu_item");
            app.AssertShows("element_project_text_view_title (TextView) \"CALC\"");

            app.Do("menu favorites_tab_menu_item");
            app.AssertShows("toolbar_title (TextView) \"Favorites\"");
            // Favorites has no project rows, so the rows shown by the Projects and Reports tabs
            // must not remain.
            Assert.DoesNotContain("element_project_text_view_title", app.Screen);
        }

        [Fact]
        public void ProjectPlanAndExecutionOpenDownToTheRuns()
        {
            using var app = AppSession.OpenProject();
            // The project list holds these four keys; SearchNarrowsTheList expects the same four
            // rows once its query is cleared.
            app.AssertShows("toolbar_title (TextView) \"Project CALC\"", "\"CALC-11\"", "\"CALC-12\"", "\"CALC-13\"", "\"CALC-74\"");

            // Shown finds the titleView row reading CALC-11, and its result names the view for the
            // tap command.
            app.Do("tap " + app.Shown("titleView", "CALC-11"));
            app.AssertShows("(TextView) \"Test Executions\"");
            app.Shown("element_test_execution_text_view_title", "CALC-12");
            app.Shown("element_test_execution_text_view_title", "CALC-13");
            // The plan's screen lists exactly two executions, CALC-12 and CALC-13.
            Assert.Equal(2, app.Count("element_test_execution_text_view_title"));

            string[] tests;
            // The server data is changed before the execution is tapped, so the run list loaded by
            // that tap already carries the changes.
            lock (app.Server.Data)
            {
                // Four tests run under execution CALC-12, as checked after the tap.
                tests = app.Server.Data.Runs.Where(r => r.Exec == "CALC-12").Select(r => r.Test).ToArray();
                // A test type the app does not know is shown as unknown.
                app.Server.Data.Issue(tests.First(t => t != "CALC-8")).TestType = "Exploratory";
                // CALC-8's run goes to another user, while the unknown type went to a test other
                // than CALC-8, so the two changes fall on different runs.
                app.Server.Data.Runs.Single(r => r.Exec == "CALC-12" && r.Test == "CALC-8").Assignee = "developer";
            }
            app.Do("tap " + app.Shown("element_test_execution_text_view_title", "CALC-12"));
            Assert.Equal(4, tests.Length);
            // Each test needs its own row, titled with the test key and the execution key.
            foreach (var test in tests)
                app.Shown("element_test_run_text_view_title", "Test " + test + " | TE CALC-12");
            // The opening quote without a closing one matches any text that begins with Type
            // Unknown.
            app.AssertShows("\"Type Unknown");

            // A generic test's run shows its definition.
            app.Do("tap " + app.Shown("element_test_run_text_view_title", "Test CALC-8 | TE CALC-12"));
            app.AssertShows("test_title_detail (TextView) \"CALC-8: Scientific functions unit suite\"", "\"Definition\"",
                "(TextView) \"calc/tests/scientific_test.py\"");
            // Another user's run takes no comment: its comment field is disabled, not the screen.
            app.AssertShows("view_detail_editable (ConfirmationEditText) [disabled]");
            Assert.DoesNotContain("content (FrameLayout) [disabled]", app.Screen);
        }

        [Fact]
        public void RunsTabLoadsAllPagesOfMyRuns()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu runs_tab_menu_item");
            int mine;
            lock (app.Server.Data)
                mine = app.Server.Data.Runs.Count(r => r.Assignee == "tester");
            // More than 50 such runs must exist, so the count check covers a list longer than 50
            // rows and equality means none was dropped.
            Assert.True(mine > 50);
            Assert.Equal(mine, app.Count("element_test_run_text_view_title"));
            // A run under CALC-74, the highest seeded key, must be among the rows.
            app.Shown("element_test_run_text_view_title", "Test CALC-73 | TE CALC-74");
        }

        [Fact]
        public void SearchNarrowsTheList()
        {
            using var app = AppSession.OpenProject();
            // Searching iOS leaves only the CALC-13 row.
            app.Do("menu SearchItemIcon", "type SearchItemIcon iOS", "wait");
            Assert.Equal(1, app.Count("titleView"));
            app.AssertShows("titleView (TextView) \"CALC-13\"");

            // Setting the query back to empty restores all four rows.
            app.Do("type SearchItemIcon ", "wait");
            Assert.Equal(4, app.Count("titleView"));
        }

        [Fact]
        public void ProjectFilterShowsOnlyTestPlans()
        {
            using var app = AppSession.OpenProject();
            // The filter dialog's header and option are picked by index, and the result keeps only
            // the test plan CALC-11.
            app.Do("menu filter_option_icon", "tap exp_header_container 3", "select issueTypeOptions 1", "tap btnSetFilters");
            app.AssertShows("\"Type: Show Only Test Plans\"", "titleView (TextView) \"CALC-11\"");
            Assert.Equal(1, app.Count("titleView"));
        }

        [Fact]
        public void NoVersionFilterShowsOnlyIssuesWithoutAFixVersion()
        {
            using var app = AppSession.OpenProject();
            lock (app.Server.Data)
                app.Server.Data.CreateIssue(new JiraServer.Issue { Project = "CALC", Type = "Test Plan", Summary = "Plan without version" });
            app.Do("menu filter_option_icon", "tap exp_header_container", "select issueVersionOptions 1", "tap btnSetFilters");
            app.AssertShows("\"Version: No version\"", "titleView (TextView) \"CALC-75\"");
            Assert.Equal(1, app.Count("titleView"));
        }

        [Fact]
        public void MyRunsFilterByStatusNarrowsTheRuns()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu runs_tab_menu_item");
            int all = app.Count("element_test_run_text_view_title");
            // Shown finds the Run Status button, then a status option is chosen by index and
            // accepted.
            app.Do("tap " + app.Shown("button", "Run Status"), "tap exp_header_container 1", "select status_options_spinner 2", "tap accept_button");
            int shown = app.Count("element_test_run_text_view_title");
            // The filter must remove some rows but not all; on failure the message carries both
            // counts and the screen dump.
            Assert.True(shown > 0 && shown < all, shown + " of " + all + ":\n" + app.Screen);
            Assert.DoesNotMatch("element_test_run_text_view_status(?: \\d+)? \\(TextView\\) \"(TODO|EXECUTING)\"", app.Screen);
        }

        [Fact]
        public void PullRefreshesTheList()
        {
            using var app = AppSession.OpenProject();
            lock (app.Server.Data)
                app.Server.Data.Issues.First(i => i.Key == "CALC-13").Summary = "1.0 on iPadOS";
            app.Do("pull SwipeRefresh");
            app.AssertShows("summaryView 2 (TextView) \"1.0 on iPadOS\"");
        }
    }
}
