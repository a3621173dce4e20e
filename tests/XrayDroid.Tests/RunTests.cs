/*
 * UI tests of the seeded run's screen opened by AppSession.OpenRun: its summary, status picker,
 * comment, step pager and evidence attachment. Each change made in the app is checked twice, on
 * screen and in the server's SeededRun read under a lock on app.Server.Data.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace XrayDroid.Tests
{
    public class RunTests
    {
        [Fact]
        public void OpenRunShowsSummaryStatusStepsAndComment()
        {
            using var app = AppSession.OpenRun();
            // The seeded run is on test CALC-6 with status FAIL, a step row showing FAIL and a
            // saved comment.
            app.AssertShows("test_title_detail (TextView) \"CALC-6: Add negative numbers\"", "test_info_summary_status (TextView) \"FAIL\"",
                "DescriptionView (TextView) \"Type -2 + -3\"", "StatusView 1 (TextView) \"FAIL\"",
                "et_input (EditText) \"The sum of negative numbers is wrong.\"");
        }

        [Fact]
        public void StatusPickerChangesTheRunStatus()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap test_info_summary_status");
            app.AssertShows("Change run status");
            // Picker option nameView 4 is ABORTED.
            app.Do("tap nameView 4");
            app.AssertShows("test_info_summary_status (TextView) \"ABORTED\"");
            lock (app.Server.Data)
                Assert.Equal("ABORTED", app.SeededRun().Status);
        }

        [Fact]
        public void ConfirmedCommentReachesTheServer()
        {
            using var app = AppSession.OpenRun();
            app.Do("type et_input Checked again", "tap btn_confirm");
            app.AssertShows("et_input (EditText) \"Checked again\"");
            lock (app.Server.Data)
                Assert.Equal("Checked again", app.SeededRun().Comment);
            // A comment that does not reach the server gives the field back its saved text.
            Task.Run(() => app.Server.StopAsync()).GetAwaiter().GetResult();
            // The failed send brings up a dialog that is answered with its button1.
            app.Do("type et_input Checked twice", "tap btn_confirm", "tap button1");
            app.AssertShows("et_input (EditText) \"Checked again\"");
        }

        [Fact]
        public void StepPagerChangesAStepStatusAndEndsWithDone()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap TitleView");
            app.AssertShows("TestStepsHolderNavigationIndicator", "Type -2 + -3");
            // Picker option nameView 3 sets the first step to FAIL on the server.
            app.Do("tap stepStatusTextView", "tap nameView 3");
            lock (app.Server.Data)
                Assert.Equal("FAIL", app.SeededRun().Steps[0].Status);
            app.AssertShows("stepStatusTextView (TextView) \"FAIL\"");
            // Next moves to the step Press =, and the button now reads Done, which marks it as the
            // last step.
            app.Do("tap nav_indicator_btn");
            app.AssertShows("Press =", "nav_indicator_btn (Button) \"Done\"");
            app.Do("tap nav_indicator_btn");
            // Done closes the pager.
            Assert.DoesNotContain("TestStepsHolderNavigationIndicator", app.Screen);
        }

        [Fact]
        public void AttachedDocumentIsInTheServersEvidence()
        {
            // The file is written before the run opens, and its generated name is what both the
            // screen and the server's evidence must show.
            var path = AppSession.NewFile("run-evidence-", "display: -5");
            using var app = AppSession.OpenRun();
            app.Do("tap recycle_views_title", "tap dialog_title_document");
            app.AssertShows("choose a file: document");
            app.Do("file " + path);
            app.AssertShows("DescriptionText 1 (TextView) \"" + Path.GetFileName(path) + "\"");
            lock (app.Server.Data)
                Assert.Contains(app.SeededRun().Evidences, evidence => evidence.FileName == Path.GetFileName(path));
        }
    }
}
