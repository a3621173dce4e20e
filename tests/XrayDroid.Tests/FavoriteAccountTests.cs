using System.Linq;
using System.Threading.Tasks;
using JiraServer;
using Xunit;

namespace XrayDroid.Tests
{
    public class FavoriteAccountTests
    {
        [Fact]
        public void StarredPlanAndExecutionOpenFromFavorites()
        {
            using var app = AppSession.OpenProject();
            // Swapping the id in Shown's result keeps the index, so the star tapped is the one in
            // CALC-11's row; for example, "titleView 2" becomes "favoriteStateIcon 2".
            app.Do("tap " + app.Shown("titleView", "CALC-11").Replace("titleView", "favoriteStateIcon"));
            app.Do("tap " + app.Shown("titleView", "CALC-11"));
            // The same swap stars the execution CALC-12 inside the opened plan.
            app.Do("tap " + app.Shown("element_test_execution_text_view_title", "CALC-12").Replace("text_view_title", "image_button_favorite"));

            // Favorites tab 2 holds the starred executions and tab 1 the starred plans, as the
            // checks below show.
            app.Do("menu favorites_tab_menu_item", "select frag_swipeHost_tabLayout 2");
            app.AssertShows("element_test_execution_text_view_title (TextView) \"CALC-12\"", "\"1.0 on Android\"");
            app.Do("tap element_test_execution_text_view_title");
            app.AssertShows("titleHolder_mainTab (TextView) \"CALC-12\"", "\"Test CALC-5 | TE CALC-12\"", "\"Test CALC-8 | TE CALC-12\"");

            app.Do("back", "select frag_swipeHost_tabLayout 1");
            app.AssertShows("element_test_execution_text_view_title (TextView) \"CALC-11\"");
            app.Do("tap element_test_execution_text_view_title");
            app.AssertShows("titleHolder_mainTab (TextView) \"Test Executions\"", "\"CALC-12\"", "\"CALC-13\"");
            Assert.DoesNotContain("crash:", app.Screen);
        }

        [Fact]
        public void FavoriteReportOpensFromFavorites()
        {
            using var app = AppSession.Start();
            app.SignIn();
            // The report is starred from its menu right after it is generated.
            app.Do("menu reports_tab_menu_item", "tap element_project_text_view_title", "tap titleView", "tap generate_btn", "menu favorite_item");

            app.Do("menu favorites_tab_menu_item");
            app.AssertShows("\"Overall Requirement Coverage Reports\"", "TitleText (TextView) \"CALC - Project Calculator\"");
            app.Do("tap TitleText");
            app.AssertShows("ProjectTitleView (TextView) \"Project Calculator\"", "VersionTitleView (TextView) \"Coverage (No version)\"",
                "test_run_element_status_text 1 (TextView) \"Highest\"");
            Assert.DoesNotContain("crash:", app.Screen);
        }

        [Fact]
        public void RateOpensTheStorePage()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu up", "tap RateUsOption");
            // Only the text up to "id=" is checked, so any package name after it passes.
            app.AssertShows("handed to another app: android.intent.action.VIEW https://play.google.com/store/apps/details?id=");
        }

        static JiraServerHost SignInToSecondServer(AppSession app)
        {
            var second = Task.Run(() => JiraServerHost.StartAsync()).GetAwaiter().GetResult();
            second.Licensed = true;
            lock (second.Data)
                second.Data.Projects.RemoveAll(p => p.Key == "SHOP");
            app.Do("menu up", "tap UserInfoArea");
            app.Do("tap " + app.Shown("item_title", "Sign in to a new Jira"));
            app.Do("type xrayinstancefield " + second.BaseUri.AbsoluteUri.TrimEnd('/'), "tap submit",
                "type 16969729 tester", "type 16969730 tester", "tap 16969731");
            app.Do("menu projects_tab_menu_item");
            app.AssertShows("element_project_text_view_title (TextView) \"CALC\"");
            Assert.DoesNotContain("\"SHOP\"", app.Screen);
            return second;
        }

        [Fact]
        public void SignOutWithAnotherAccountRestartsOnIt()
        {
            using var app = AppSession.Start();
            app.SignIn();
            var second = SignInToSecondServer(app);
            try
            {
                app.Do("menu up", "tap SignOutOption");
                app.AssertShows("== AppMainTabActivity", "toolbar_title (TextView) \"Favorites\"");
                app.Do("menu projects_tab_menu_item");
                app.AssertShows("element_project_text_view_title 1 (TextView) \"SHOP\"");

                // After a restart on the same data the app opens on its main tabs, so the
                // remaining account was kept.
                app.Restart();
                app.AssertShows("== AppMainTabActivity");
                // The last address used stays for the next sign-in.
                app.Do("menu up", "tap SignOutOption");
                // Signing out of the last account leads to the sign-in screen, with the second
                // server's address still filled in.
                app.AssertShows("== LoginActivity", "xrayinstancefield (EditText) \"" + second.BaseUri.AbsoluteUri.TrimEnd('/') + "\"");
            }
            finally
            {
                // AppSession.Dispose stops only its own server, so the second one is stopped here.
                Task.Run(() => second.StopAsync()).GetAwaiter().GetResult();
            }
        }
    }
}
