// Stand-in for the Android device: it loads the app, starts it as the launcher does, and runs one
// command at a time on the app's screens, printing what is shown after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;

namespace Device
{
    /// <summary>
    /// The device's part and no more: Application.OnCreate, the MainLauncher activity, then the
    /// user's commands. Tests drive the same class in-process.
    /// </summary>
    public class Device
    {
        public const string Help = "commands: show | tap ID [N] | hold ID [N] | type ID [N] TEXT | select ID N | pull ID | scroll ID | menu ID | back | wait | file [PATH] | quit";

        // The app's open request for a file (camera, photo, document); the next "file" line answers it.
        string choosingKind;
        TaskCompletionSource<string> choosing;

        public Device(string dataDir)
        {
            // Unlike Xamarin.Essentials, which shows the system's file or media picker, this stub
            // keeps each pick open until the next "file" command answers it.
            MediaPicker.ChooseFile = FilePicker.ChooseFile = ChooseFile;
            // Unlike Xamarin.Essentials, where these folders are read-only and given by the
            // platform, this stub sets them under the data folder passed in.
            FileSystem.AppDataDirectory = Path.Combine(dataDir, "files");
            FileSystem.CacheDirectory = Path.Combine(dataDir, "cache");
            MainThread.Dispatcher = AndroidHost.Post;
            AndroidHost.Initialize(typeof(Xray.Droid.Application).Assembly, dataDir);
            AndroidHost.RunUntilIdle();
            AndroidHost.StartActivity(AndroidHost.MainLauncher);
            Settle();
        }

        /// <summary>
        /// Runs one command line and returns the screen after it.
        /// </summary>
        public string Run(string line)
        {
            var words = (line ?? "").Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return Screen();

            switch (words[0])
            {
                case "show":
                    break;
                case "tap":
                    AndroidHost.Tap(Find(words));
                    break;
                case "hold":
                    AndroidHost.LongTap(Find(words));
                    break;
                case "type":
                    // A number before the text picks the N-th view of that id.
                    var typed = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
                    if (typed.Length == 4 && int.TryParse(typed[2], out _))
                        AndroidHost.Type(Find(typed[..3]), typed[3]);
                    else
                        AndroidHost.Type(Find(words[..2]), words.Length > 2 ? words[2] : "");
                    break;
                case "select":
                    AndroidHost.Select(Find(words[..2]), int.Parse(words[2]));
                    break;
                case "pull":
                    AndroidHost.Refresh(Find(words));
                    break;
                case "scroll":
                    AndroidHost.Scroll(Find(words));
                    break;
                case "menu":
                    if (!AndroidHost.SelectMenuItem(words[1] == "up" ? AndroidIds.Home : AndroidHost.IdOf(words[1])))
                        return "no menu item " + words[1] + "\n" + Screen();
                    break;
                case "back":
                    AndroidHost.Back();
                    break;
                case "wait":
                    AndroidHost.RunFor(1000);
                    break;
                case "file":
                    // Without a path the user cancels the choice.
                    var answer = choosing;
                    choosing = null;
                    answer?.SetResult(words.Length > 1 ? line.Trim().Substring(5).Trim() : null);
                    break;
                default:
                    return Help + "\n";
            }

            Settle();
            return Screen();
        }

        Task<string> ChooseFile(string kind)
        {
            choosingKind = kind;
            choosing = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            return choosing.Task;
        }

        void Settle()
        {
            AndroidHost.RunUntilIdle();
        }

        /// <summary>
        /// The N-th shown view (from 0) whose id has the given name, on the top window.
        /// </summary>
        View Find(string[] words)
        {
            var index = words.Length > 2 ? int.Parse(words[2]) : 0;
            var matches = AndroidHost.ShownViews(AndroidHost.ScreenRoot).Where(v => v.Id != 0 && AndroidHost.IdName(v.Id) == words[1]).ToList();
            if (index >= matches.Count)
                throw new ArgumentException($"no view '{words[1]}' #{index} on the screen");
            return matches[index];
        }

        public string Screen()
        {
            var screen = new StringBuilder();
            screen.AppendLine("== " + AndroidHost.CurrentActivity?.GetType().Name);
            foreach (var window in AndroidHost.Windows)
                screen.AppendLine("-- window: " + window.GetType().Name);

            var counts = new Dictionary<string, int>();
            foreach (var view in AndroidHost.ShownViews(AndroidHost.ScreenRoot))
            {
                var id = view.Id != 0 ? AndroidHost.IdName(view.Id) : null;
                var text = AndroidHost.TextOf(view);
                if (id == null && string.IsNullOrEmpty(text))
                    continue;

                var name = id ?? "-";
                if (id != null)
                {
                    counts.TryGetValue(id, out var n);
                    counts[id] = n + 1;
                    if (n > 0)
                        name += " " + n;
                }

                screen.Append("  ").Append(name).Append(" (").Append(view.GetType().Name).Append(')');
                if (!string.IsNullOrEmpty(text))
                    screen.Append(" \"").Append(text.Replace("\n", " ")).Append('"');
                if (view is CompoundButton check && check.Checked)
                    screen.Append(" [checked]");
                if (!view.Enabled)
                    screen.Append(" [disabled]");
                screen.AppendLine();
            }

            foreach (var toast in AndroidHost.Toasts)
                screen.AppendLine("toast: " + toast.Text);
            AndroidHost.ClearToasts();
            // Unlike Xamarin.Essentials, which hands links and mail to a browser or mail app,
            // these stubs only record them; each is listed once here and then cleared.
            foreach (var uri in Browser.Opened)
                screen.AppendLine("browser opened: " + uri);
            Browser.Opened.Clear();
            foreach (var mail in Email.Composed)
                screen.AppendLine("e-mail composed to: " + string.Join(", ", mail.To ?? new List<string>()) + " \"" + mail.Subject + "\"");
            Email.Composed.Clear();
            foreach (var intent in AndroidHost.ExternalIntents)
                screen.AppendLine("handed to another app: " + intent.Action + " " + intent.Data);
            if (choosing != null)
                screen.AppendLine("choose a file: " + choosingKind);
            foreach (var crash in AndroidHost.Crashes)
                screen.AppendLine("crash: " + crash.GetType().Name + ": " + crash.Message);
            return screen.ToString();
        }
    }
}
