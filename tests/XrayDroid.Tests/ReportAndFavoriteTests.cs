/*
 * Checks the three project reports, favorite removal and the profile drawer in a signed-in
 * session. OpenReports signs in and opens the reports list for the first project, asserting all
 * three report titles before returning the session. Server counts are read under a lock on the
 * server's data and compared with values taken from the live view tree.
 */
using System.Linq;
using Android.App;
using Xray.Droid.UI.Views;
using Xunit;

namespace XrayDroid.Tests
{
    public class ReportAndFavoriteTests
    {
        /// <summary>
        /// Returns the started session undisposed, and each caller wraps it in using.
        /// </summary>
        static AppSession OpenReports()
        {
            var app = AppSession.Start();
            app.SignIn();
            app.Do("menu reports_tab_menu_item", "tap element_project_text_view_title");
            app.AssertShows("\"Overall Requirement Coverage\"", "\"Test Executions Report\"", "\"Traceability Report\"");
            return app;
        }

        [Fact]
        public void CoverageReportShowsTheRequirementsByPriority()
        {
            using var app = OpenReports();
            app.Do("tap titleView", "tap generate_btn", "tap item_coverage_jira_overview_bar 1");
            app.AssertShows("ProjectTitleView (TextView) \"Project Calculator\"", "test_run_element_status_text 1 (TextView) \"Highest\"",
                "item_coverage_jira_detail_requirement (TextView) \"Not Run\"");

            int requirements;
            // The number of CALC requirements on the server must equal the total summed over every
            // shown overview bar.
            lock (app.Server.Data)
                requirements = app.Server.Data.Issues.Count(i => app.Server.Data.IsRequirement(i) && i.Project == "CALC");
            // Views without an id are skipped before their id name is looked up, and each matching
            // view is cast to PercentageStatusBar to read its TotalCount.
            var shown = AndroidHost.ShownViews(AndroidHost.ScreenRoot).Where(v => v.Id != 0 && AndroidHost.IdName(v.Id) == "item_coverage_jira_overview_bar");
            Assert.Equal(requirements, shown.Sum(bar => ((PercentageStatusBar)bar).TotalCount));
        }

        [Fact]
        public void ExecutionsReportShowsTheProjectsExecutions()
        {
            using var app = OpenReports();
            app.Do("tap titleView 1", "tap generate_button");
            app.AssertShows("projectTitle (TextView) \"Project Calculator\"", "\"CALC-12 | 1.0 on Android\"", "\"CALC-13 | 1.0 on iOS\"", "status_name (TextView) \"PASS\"");
        }

        [Fact]
        public void TraceabilityReportShowsRequirementsWithTheirTests()
        {
            using var app = OpenReports();
            app.Do("tap titleView 2", "tap generate_btn");
            // The screen must carry no crash marker, both here and again after drilling into the
            // requirement.
            app.AssertShows("TitleText (TextView) \"CALC-1\"", "StatusText (TextView) \"NOK\"", "\"Tests: 2 • Runs: 6 • Defects: 2\"");
            Assert.DoesNotContain("crash:", app.Screen);

            // Tapping the requirement opens its tests tier, where CALC-5 is expected among the
            // tests.
            app.Do("tap TitleText");
            app.AssertShows("TierText (DirectionalTextView) \"TESTS\"", "TitleText 1 (TextView) \"CALC-5\"");
            Assert.DoesNotContain("crash:", app.Screen);
        }

        [Fact]
        public void UnstarredPlanAndReportLeaveTheFavorites()
        {
            using var app = OpenReports();
            // Starring the report twice toggles it back off.
            app.Do("tap titleView", "tap generate_btn", "menu favorite_item", "menu favorite_item");
            app.Do("menu projects_tab_menu_item", "tap element_project_text_view_title");
            app.AssertShows("titleView (TextView) \"CALC-11\"");
            // The plan's icon is also tapped twice, so neither the project's report nor the plan
            // may remain under favorites.
            app.Do("tap favoriteStateIcon", "tap favoriteStateIcon", "menu favorites_tab_menu_item");
            Assert.DoesNotContain("CALC - Project Calculator", app.Screen);
            // The second favorites tab is where test plans are listed.
            app.Do("select frag_swipeHost_tabLayout 1");
            Assert.DoesNotContain("\"Release 1.0 test plan\"", app.Screen);
        }

        [Fact]
        public void ProfileDrawerShowsTheUser()
        {
            using var app = AppSession.Start();
            app.SignIn();
            // The user's name is not shown until the first up opens the drawer.
            Assert.DoesNotContain("UserName", app.Screen);
            app.Do("menu up");
            app.AssertShows("UserName (TextView) \"Tina Tester\"", "UserEmail (TextView) \"tester@example.test\"",
                "JiraInstance (TextView) \"127.0.0.1\"", "XrayVersion (TextView) \"Connected to Xray Server " + app.Server.Data.XrayVersion + "\"");
            // The second up closes the drawer again, checked on the screen text that Do returns.
            Assert.DoesNotContain("UserName", app.Do("menu up"));
        }

        [Fact]
        public void SignOutRemovesTheAccountAndOpensTheLogin()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu up", "tap SignOutOption");
            app.AssertShows("== LoginActivity");

            // Landing on login again after a restart shows the account was removed, not only left
            // behind the login screen.
            app.Restart();
            app.AssertShows("== LoginActivity");
        }
    }
}
