/*
 * Exercises actions on a seeded test run and on the profile drawer. These are deleting a held
 * evidence or comment after a confirmation dialog, handing a tapped evidence to another app,
 * opening the drawer's pages, and keeping a favorite test plan across a restart. Deletions are
 * checked twice: once on screen, and once in the server's data, which is read under a lock on that
 * data.
 */
using System.Linq;
using Xunit;

namespace XrayDroid.Tests
{
    public class MoreJobTests
    {
        [Fact]
        public void DeletedEvidenceLeavesTheServer()
        {
            using var app = AppSession.OpenRun();
            // Holding the evidence row starts selection mode with one item, and the toolbar's
            // continue button is what opens the delete confirmation.
            app.Do("hold DescriptionText");
            app.AssertShows("sel_toolbar_count_tv (TextView) \"1 Selected\"");
            app.Do("tap sel_toolbar_continue_btn");
            app.AssertShows("alertTitle (TextView) \"Delete evidence\"");
            // After confirming, the file name must be gone both from the screen and from the
            // seeded run's evidence on the server.
            app.Do("tap button1");
            Assert.DoesNotContain("\"screen.txt\"", app.Screen);
            lock (app.Server.Data)
                Assert.DoesNotContain(app.SeededRun().Evidences, evidence => evidence.FileName == "screen.txt");
        }

        [Fact]
        public void HeldCommentIsRemovedAfterConfirming()
        {
            using var app = AppSession.OpenRun();
            // Holding the comment field asks to delete the comment straight away, with no
            // selection step in between.
            app.Do("hold et_input");
            app.AssertShows("alertTitle (TextView) \"Delete comment\"");
            app.Do("tap button1");
            app.AssertShows("et_input (EditText) \"Add comment\"");
            lock (app.Server.Data)
                Assert.True(string.IsNullOrEmpty(app.SeededRun().Comment));
        }

        [Fact]
        public void TappedEvidenceIsHandedToAViewer()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap DescriptionText");
            // The expected hand-off is checked as two fragments, the provider part and the
            // evidence's file name at the end.
            app.AssertShows("handed to another app: android.intent.action.VIEW content://vallera-it.xray.evidenceprovider/", "/screen.txt");
        }

        [Fact]
        public void ProfileDrawerOpensPagesAndComposesFeedback()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu up", "tap AboutAndSupportButton");
            app.AssertShows("browser opened: https://app.example/");
            app.Do("tap TermsOfUseAndSupport");
            app.AssertShows("browser opened: https://www.company.example/legal/");
            app.Do("tap UserMenuWillSupport");
            app.AssertShows("browser opened: http://support.company.example/");
            app.Do("tap SendFeedbackOption");
            app.AssertShows("e-mail composed to: support@app.example \"App Feedback\"");
        }

        [Fact]
        public void FavoriteTestPlanSurvivesARestart()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu projects_tab_menu_item", "tap element_project_text_view_title", "tap favoriteStateIcon");
            // The favorite is set before the restart, so it must be kept across the restart to
            // show up afterwards.
            app.Restart();
            // The starred test plan is expected on the second tab of the favorites pager.
            app.Do("menu favorites_tab_menu_item", "select frag_swipeHost_tabLayout 1");
            app.AssertShows("element_test_execution_text_view_title (TextView) \"CALC-11\"", "\"Release 1.0 test plan\"");
        }
    }
}
