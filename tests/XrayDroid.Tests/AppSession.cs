using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using JiraServer;
using Xunit;

namespace XrayDroid.Tests
{
    /// <summary>
    /// A server stand-in on a free loopback port and the app on the device stand-in, with a data
    /// folder of its own. Sign-in runs as a new user does it.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public JiraServerHost Server { get; private set; }
        public Device.Device Device { get; private set; }
        public string DataDir { get; } = Path.Combine(Path.GetTempPath(), "xraydroid-tests", Guid.NewGuid().ToString("N"));
        public string Screen { get; private set; }

        public static AppSession Start(bool licensed = true)
        {
            // The server runs off the device's UI thread, whose context only the device pumps.
            var session = new AppSession { Server = Task.Run(() => JiraServerHost.StartAsync()).GetAwaiter().GetResult() };
            session.Server.Licensed = licensed;
            session.Restart();
            return session;
        }

        /// <summary>Starts the app again on the same data, as after the device killed it.</summary>
        public void Restart()
        {
            Device = new Device.Device(DataDir);
            Screen = Device.Screen();
        }

        public string Do(params string[] commands)
        {
            foreach (var command in commands)
                Screen = Device.Run(command);
            return Screen;
        }

        public string SignIn(string user = "tester", string password = "tester")
        {
            return Do("type xrayinstancefield " + Server.BaseUri.AbsoluteUri.TrimEnd('/'), "tap submit",
                "type 16969729 " + user, "type 16969730 " + password, "tap 16969731");
        }

        /// <summary>Signs in and opens the seeded run of CALC-6 in CALC-12 from the runs tab.</summary>
        public static AppSession OpenRun()
        {
            var app = Start();
            app.SignIn();
            app.Do("menu runs_tab_menu_item", "tap element_test_run_text_view_title 1");
            return app;
        }

        /// <summary>A new text file in the temp folder, for the device to hand over as evidence.</summary>
        public static string NewFile(string prefix, string text)
        {
            var path = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>The server's data of the run that OpenRun opens.</summary>
        public JiraServer.TestRun SeededRun()
        {
            return Server.Data.Runs.Single(run => run.Exec == "CALC-12" && run.Test == "CALC-6");
        }

        /// <summary>Signs in and opens a project from the projects tab.</summary>
        public static AppSession OpenProject(string key = "CALC")
        {
            var app = Start();
            app.SignIn();
            app.Do("menu projects_tab_menu_item");
            app.Do("tap " + app.Shown("element_project_text_view_title", key));
            return app;
        }

        /// <summary>The "ID N" of the shown view with this id whose text starts with the given text.</summary>
        public string Shown(string id, string text)
        {
            var match = Regex.Match(Screen, "^  (" + id + "(?: \\d+)?) \\([^)]*\\) \"" + Regex.Escape(text), RegexOptions.Multiline);
            Assert.True(match.Success, "no " + id + " \"" + text + "\" on the screen:\n" + Screen);
            return match.Groups[1].Value;
        }

        /// <summary>How many shown views with this id have a text.</summary>
        public int Count(string id)
        {
            return Regex.Matches(Screen, "^  " + id + "(?: \\d+)? \\([^)]*\\) \"", RegexOptions.Multiline).Count;
        }

        public void AssertShows(params string[] texts)
        {
            foreach (var text in texts)
                Assert.True(Screen.Contains(text), "expected \"" + text + "\" on the screen:\n" + Screen);
        }

        public void Dispose()
        {
            Task.Run(() => Server.StopAsync()).GetAwaiter().GetResult();
        }
    }
}
