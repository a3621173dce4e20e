/*
 * Covers sign-in: reaching home and resuming after a restart, the licence error from an unlicensed
 * server, and the login form keeping connect disabled without a URL and coming back after failed
 * connections.
 */
using System.Threading.Tasks;
using Xunit;

namespace XrayDroid.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignInReachesHomeAndRestartResumesTheSession()
        {
            using var app = AppSession.Start();
            app.AssertShows("== LoginActivity");

            app.SignIn();
            app.AssertShows("== AppMainTabActivity");
            // Back from home must leave the main activity, checked on the screen Do returns, and
            // the restart must then resume it without a new sign-in.
            Assert.DoesNotContain("AppMainTabActivity", app.Do("back"));

            app.Restart();
            app.AssertShows("== AppMainTabActivity");
        }

        [Fact]
        public void UnlicensedServerEndsInTheLicenceError()
        {
            // With the server started unlicensed, sign-in stays on login and shows an alert whose
            // text includes license.
            using var app = AppSession.Start(licensed: false);
            app.SignIn();
            app.AssertShows("== LoginActivity", "-- window: AlertDialog", "license");
        }

        [Fact]
        public void EmptyUrlKeepsConnectDisabledAndFailedConnectsGiveTheFormBack()
        {
            using var app = AppSession.Start();
            app.AssertShows("submit (Button) \"Sign in\" [disabled]");
            Assert.DoesNotContain("loginbar", app.Screen);

            // Connecting to port 1 on the loopback address is expected to fail and return the form
            // with a could-not-be-reached error.
            app.Do("type xrayinstancefield http://127.0.0.1:1", "tap submit");
            app.AssertShows("== LoginActivity", "textinput_error (TextView) \"The server could not be reached");

            // Leaving the server's sign-in page gives no account.
            app.Do("type xrayinstancefield " + app.Server.BaseUri.AbsoluteUri.TrimEnd('/'), "tap submit", "back");
            app.AssertShows("== LoginActivity", "submit (Button) \"Sign in\"");
        }
    }
}
