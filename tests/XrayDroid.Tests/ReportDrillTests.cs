/*
 * Drills into report parameters and coverage cells using seeded or added server data. The first
 * test changes every parameter of the coverage and executions reports, then checks that reset
 * returns each spinner to its first entry and clears the picked plan. The second adds Low-priority
 * data, opens the Low Uncovered cell and compares its keys with the server's own filter. The third
 * adds enough stories to pass forty rows and checks that every requirement ends up listed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace XrayDroid.Tests
{
    public class ReportDrillTests
    {
        [Fact]
        public void ResetPutsTheReportParametersBackAtTheirFirstEntries()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu reports_tab_menu_item", "tap element_project_text_view_title", "tap titleView", "tap exp_title", "tap exp_title 1");
            // Each spinner is moved off its default so the reset has something to undo, as the two
            // absence checks confirm.
            app.Do("select version_spinner 1", "select environemnt_spinner 2", "select apply_to_version_spinner 1");
            Assert.DoesNotContain("\"None (latest execution)\"", app.Screen);
            Assert.DoesNotContain("\"All Environments\"", app.Screen);
            // Picking a plan needs test-plan scope first, and the waits let the selection screen
            // load and close.
            app.Do("select scope_spinner 1", "tap test_plan_selection", "wait", "tap TitleText", "tap create_toolbar_btn", "wait");
            app.AssertShows("test_plan_selection (TextView) \"CALC-11\"", "environemnt_spinner (Spinner)\n  nameView (TextView) \"Android\"",
                "apply_to_version_spinner (Spinner)\n  nameView 1 (TextView) \"2.0\"");

            // On the parameters screen this toolbar button acts as reset.
            app.Do("tap create_toolbar_btn", "wait");
            app.AssertShows("element_spinner_project_version_text_view_name (TextView) \"Version\"", "version_spinner (Spinner)\n  nameView (TextView) \"None (latest execution)\"",
                "environemnt_spinner (Spinner)\n  nameView 1 (TextView) \"All Environments\"", "apply_to_version_spinner (Spinner)\n  nameView 2 (TextView) \"All\"");
            // Reset also puts the scope back, so the plan row stays hidden until test-plan scope
            // is chosen again.
            Assert.DoesNotContain("test_plan_selection", app.Screen);
            app.Do("select scope_spinner 1");
            app.AssertShows("test_plan_selection (TextView) \"Tap to edit\"", "generate_btn (Button) \"Generate Report\" [disabled]");

            // The executions report uses its own ids, environment_spinner and selection, and its
            // plan picker is confirmed with the second create_toolbar_btn.
            app.Do("back", "tap titleView 1", "select environment_spinner 1", "tap selection", "wait", "tap TitleText", "tap create_toolbar_btn 1", "wait");
            app.AssertShows("selection (TextView) \"CALC-11\"", "environment_spinner (Spinner)\n  nameView (TextView) \"Android\"");
            app.Do("tap create_toolbar_btn", "wait");
            // Reset there clears the picked plan and returns the environment to All Environments.
            app.AssertShows("selection (TextView) \"Tap to edit\"", "environment_spinner (Spinner)\n  nameView (TextView) \"All Environments\"");
        }

        [Fact]
        public void RequirementCellListsExactlyTheIssuesBehindIt()
        {
            using var app = AppSession.Start();
            string added;
            lock (app.Server.Data)
            {
                // Two uncovered requirements and a not-run one share the priority Low.
                added = app.Server.Data.CreateIssue(new JiraServer.Issue { Project = "CALC", Type = "Story", Summary = "Export results", Priority = "Low" }).Key;
                // CALC-2 also moves to Low, but the assertion below expects only CALC-4 and the
                // new story as uncovered.
                app.Server.Data.Issue("CALC-2").Priority = "Low";
            }
            app.SignIn();
            app.Do("menu reports_tab_menu_item", "tap element_project_text_view_title", "tap titleView", "tap generate_btn");
            // The view reference of the row whose status text reads Low is reused with its id
            // swapped for the overview bar's, which taps the bar on that row.
            app.Do("tap " + app.Shown("test_run_element_status_text", "Low").Replace("test_run_element_status_text", "item_coverage_jira_overview_bar"));
            app.Do("tap " + app.Shown("item_coverage_jira_detail_requirement", "Uncovered"), "wait");
            app.AssertShows("\"Low - Uncovered\"");

            string[] expected;
            lock (app.Server.Data)
            {
                var data = app.Server.Data;
                // The expected keys come from the server's own RequirementStatus applied over a
                // scope built from three nulls, so the test does not restate the status rule.
                var scope = data.Scope(null, null, null);
                expected = data.Issues.Where(i => data.IsRequirement(i) && i.Project == "CALC" && i.Priority == "Low" && data.RequirementStatus(i, scope) == "UNCOVERED")
                    .Select(i => i.Key).OrderBy(k => k).ToArray();
            }
            // Guards the setup: the server filter must give exactly CALC-4 and the added key
            // before the screen is compared.
            Assert.Equal(new[] { "CALC-4", added }.OrderBy(k => k), expected);
            // The listed keys are cut from the screen text between the cell's header and the next
            // fragment_frame line.
            var list = app.Screen.Substring(app.Screen.IndexOf("\"Low - Uncovered\""));
            list = list.Substring(0, list.IndexOf("  fragment_frame"));
            // Captures the text of each two-space-indented title view, numbered or not, and both
            // sides are sorted so that screen order does not matter.
            var shown = Regex.Matches(list, "^  title(?: \\d+)? \\(TextView\\) \"([^\"]*)\"", RegexOptions.Multiline).Select(m => m.Groups[1].Value).OrderBy(k => k).ToArray();
            Assert.Equal(expected, shown);
        }

        [Fact]
        public void TraceabilityLoadsEveryPageOfRequirements()
        {
            using var app = AppSession.Start();
            int requirements;
            lock (app.Server.Data)
            {
                // Adding 45 stories pushes the CALC requirement count past the 40 rows the comment
                // below mentions.
                for (int i = 1; i <= 45; i++)
                    app.Server.Data.CreateIssue(new JiraServer.Issue { Project = "CALC", Type = "Story", Summary = "Story " + i, Priority = "Low" });
                requirements = app.Server.Data.Issues.Count(i => app.Server.Data.IsRequirement(i) && i.Project == "CALC");
            }
            app.SignIn();
            // The report loads its first page again a second after it opens; when that lands after the
            // second page the list is back to 40 rows, and the user scrolls on, as here.
            app.Do("menu reports_tab_menu_item", "tap element_project_text_view_title", "tap titleView 2", "tap generate_btn", "scroll frag_execCoverage_rView");
            // Guards the premise that the requirements do not fit in 40 rows.
            Assert.True(requirements > 40);
            // Every requirement must show as a TitleText row after the scroll.
            Assert.Equal(requirements, app.Count("TitleText"));
        }
    }
}
