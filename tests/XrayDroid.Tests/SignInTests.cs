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

            app.Restart();
            app.AssertShows("== AppMainTabActivity");
        }

        [Fact]
        public void UnlicensedServerEndsInTheLicenceError()
        {
            using var app = AppSession.Start(licensed: false);
            app.SignIn();
            app.AssertShows("== LoginActivity", "-- window: AlertDialog", "license");
        }

        [Fact]
        public void EmptyUrlKeepsConnectDisabledAndUnreachableServerShowsTheError()
        {
            using var app = AppSession.Start();
            app.AssertShows("submit (Button) \"Sign in\" [disabled]");

            app.Do("type xrayinstancefield http://127.0.0.1:1", "tap submit");
            app.AssertShows("== LoginActivity", "textinput_error (TextView) \"The server could not be reached");
        }
    }
}
