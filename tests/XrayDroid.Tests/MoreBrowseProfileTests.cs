/*
 * Drives the app through three browsing paths on a seeded project: the issue-type filter dialog,
 * back and up navigation out of a test execution's runs, and switching between accounts on two
 * servers. Each test sends text commands to an app session and checks the resulting screen text.
 * Where server state matters, it reads or edits the server's data while holding a lock on that
 * data. The two-server test starts its own second server and stops it in a finally block.
 */
using System.Linq;
using System.Threading.Tasks;
using JiraServer;
using Xunit;

namespace XrayDroid.Tests
{
    public class MoreBrowseProfileTests
    {
        [Fact]
        public void FilterResetAndUnchangedApply()
        {
            using var app = AppSession.OpenProject();
            // Choosing an issue type under a filter header moves that header's summary off its
            // default, so the toolbar button below has something to reset back to Any.
            app.Do("menu filter_option_icon", "tap exp_header_container 3", "select issueTypeOptions 1");
            app.AssertShows("nameView (TextView) \"Show Only Test Plans\"");
            app.Do("tap create_toolbar_btn");
            app.AssertShows("nameView (TextView) \"Any\"");
            app.Do("tap btnSetFilters");
            // After the reset filter is applied, the dialog must be gone and the list must be back
            // at four titles.
            Assert.DoesNotContain("-- window: Dialog", app.Screen);
            app.AssertShows("\"Type: Any\"");
            Assert.Equal(4, app.Count("titleView"));

            // Opening the filter and applying it without changes must also close the dialog and
            // keep the same four titles.
            app.Do("menu filter_option_icon", "tap btnSetFilters");
            Assert.DoesNotContain("-- window: Dialog", app.Screen);
            Assert.Equal(4, app.Count("titleView"));
        }

        [Fact]
        public void BackAndUpFromExecutionRuns()
        {
            using var app = AppSession.OpenProject();
            app.Do("tap " + app.Shown("titleView", "CALC-11"));
            app.Do("tap " + app.Shown("element_test_execution_text_view_title", "CALC-12"));
            app.AssertShows("titleHolder_mainTab 1 (TextView) \"CALC-12\"");

            app.Do("back");
            app.AssertShows("(TextView) \"Test Executions\"");
            Assert.Equal(0, app.Count("element_test_run_text_view_title"));

            // Two up presses from the execution list are expected to reach the project list, with
            // neither the executions screen nor the project screen left showing.
            app.Do("menu up", "menu up");
            app.AssertShows("titleHolder_mainTab (TextView) \"Projects\"", "element_project_text_view_title 1 (TextView) \"SHOP\"");
            Assert.DoesNotContain("Test Executions", app.Screen);
            Assert.DoesNotContain("Project CALC", app.Screen);
        }

        [Fact]
        public void SignInToSecondServerAndSwitchBack()
        {
            using var app = AppSession.Start();
            app.SignIn();
            // The second server is started on a worker thread and waited on synchronously, because
            // the test method itself is not async.
            var second = Task.Run(() => JiraServerHost.StartAsync()).GetAwaiter().GetResult();
            try
            {
                second.Licensed = true;
                // Renaming the first server's CALC project gives a marker that tells the two
                // servers' project lists apart.
                lock (app.Server.Data)
                    app.Server.Data.Projects.First(p => p.Key == "CALC").Name = "First server";
                app.Do("menu up", "tap UserInfoArea");
                app.Do("tap " + app.Shown("item_title", "Sign in to a new Jira"));
                Assert.StartsWith("== LoginActivity", app.Screen);
                // The second server's base URI has its trailing slash trimmed before it is typed
                // into the server field.
                app.Do("type xrayinstancefield " + second.BaseUri.AbsoluteUri.TrimEnd('/'), "tap submit",
                    "type 16969729 tester", "type 16969730 tester", "tap 16969731");
                app.AssertShows("== AppMainTabActivity", "toolbar_title (TextView) \"Favorites\"");
                app.Do("menu projects_tab_menu_item");
                app.AssertShows("\"Calculator\"");
                Assert.DoesNotContain("First server", app.Screen);

                app.Do("menu up", "tap UserInfoArea");
                // Switching back chooses the first account by its host entry, after which the
                // renamed project must show again.
                app.Do("tap " + app.Shown("item_title", "127.0.0.1"));
                app.Do("menu projects_tab_menu_item");
                app.AssertShows("\"First server\"");
            }
            finally
            {
                // Stopping the server in finally means a failed assertion above does not leave it
                // running.
                Task.Run(() => second.StopAsync()).GetAwaiter().GetResult();
            }
        }
    }
}
