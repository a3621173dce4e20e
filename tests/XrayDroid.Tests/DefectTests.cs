/*
 * UI tests of the defects on the seeded run opened by AppSession.OpenRun: creating one, linking an
 * existing one and opening a linked one. Each starts from the run's defect footer or its rows. The
 * first two then check the server's issues and SeededRun under a lock on app.Server.Data.
 */
using System.Linq;
using Xunit;

namespace XrayDroid.Tests
{
    public class DefectTests
    {
        [Fact]
        public void CreatedDefectExistsAndIsLinkedToTheRun()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap recycle_views_footer 1", "tap dialog_title_createDefect");
            // Create stays disabled until the form is filled in.
            app.AssertShows("create_toolbar_title_tv (TextView) \"Create Defect\"", "create_toolbar_btn (Button) \"Create\" [disabled]");
            // Another project's form offers that project's versions.
            app.Do("select projectSpinner 1", "select fixVersionSpinner 1", "type summaryEditText Minus sign is lost");
            Assert.DoesNotContain("\"Create\" [disabled]", app.Screen);
            app.Do("tap create_toolbar_btn");
            lock (app.Server.Data)
            {
                var issue = app.Server.Data.Issues.Single(i => i.Summary == "Minus sign is lost");
                // The issue must be a Bug in SHOP with exactly one fix version, 2024.1.
                Assert.Equal(("Bug", "SHOP", "2024.1"), (issue.Type, issue.Project, issue.FixVersions.Single()));
                Assert.Contains(issue.Key, app.SeededRun().Defects);
            }
            // Opened for another run, the form takes that run's project, not the one picked before.
            app.Do("back", "tap element_test_run_text_view_title", "tap recycle_views_footer 1", "tap dialog_title_createDefect");
            app.AssertShows("nameView 1 (TextView) \"CALC\"");
            app.Do("type summaryEditText Plus sign is lost", "tap create_toolbar_btn");
            lock (app.Server.Data)
                Assert.Equal("CALC", app.Server.Data.Issues.Single(i => i.Summary == "Plus sign is lost").Project);
        }

        [Fact]
        public void LinkedExistingDefectIsOnTheServersRun()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap recycle_views_footer 1", "tap dialog_title_addSubTask");
            // The picker lists CALC-16 at row TitleText 15.
            app.AssertShows("create_toolbar_title_tv (TextView) \"Add Existing Defects\"", "TitleText 15 (TextView) \"CALC-16\"");
            app.Do("tap TitleText 15");
            app.AssertShows("exp_title (TextView) \"1 - Selected\"");
            app.Do("tap create_toolbar_btn");
            lock (app.Server.Data)
                Assert.Equal(new[] { "CALC-15", "CALC-16" }, app.SeededRun().Defects);
        }

        [Fact]
        public void OpenedDefectShowsItsSummary()
        {
            using var app = AppSession.OpenRun();
            // Linked defect row 1 is CALC-15, whose screen repeats this summary and lists the
            // attachment sum.log.
            app.AssertShows("DescriptionText 1 (TextView) \"Negative sum is wrong\"");
            app.Do("tap DescriptionText 1");
            app.AssertShows("toolbar_title 1 (TextView) \"CALC-15\"", "FragDefectView_Summary", "(TextView) \"Negative sum is wrong\"",
                "attachmentdescription (TextView) \"sum.log\"");
        }
    }
}
