// Stand-in for the Android host (Mono.Android and the Android support libraries): the device side — AndroidHost (activity stack, windows, main looper, idle tracking) and the app's resources (layouts, menus, values).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// The Android device's part, driven by a program (the Device console or tests), all on one
    /// thread — the UI thread is whichever thread calls these members.
    ///
    /// Start:
    ///   AndroidHost.Initialize(appAssembly, dataDir)  creates the [Application] class (through its
    ///       (IntPtr, JniHandleOwnership) or parameterless constructor), runs OnCreate, installs
    ///       the UI SynchronizationContext; then RunUntilIdle().
    ///   AndroidHost.MainLauncher                      the [Activity(MainLauncher = true)] type.
    ///   AndroidHost.Post(action)                      queues an action on the main looper (wire
    ///       Xamarin.Essentials.MainThread.Dispatcher to it).
    ///   AndroidHost.StartActivity(Type)               launches an activity as the launcher does.
    ///   AndroidHost.RunUntilIdle(timeoutMs = 15000)   runs the main looper until nothing is left
    ///       to do: no message due, no delayed message due before the timeout, no HTTP request in
    ///       flight, no Task.Delay pending, no async-void handler running, no thread-pool work;
    ///       returns false if the timeout came first. RunFor(ms) pumps for a fixed time.
    /// What is on screen:
    ///   Activities (back stack, top last), CurrentActivity, Windows (open dialogs and bottom
    ///   sheets, top last), ScreenRoot (top window's content, else the activity's),
    ///   ShownViews(root) (depth first, only visible views, only the current page of a pager,
    ///   drawers only when open), OptionsMenu (visible items of the activity's options menu),
    ///   Toasts (all shown, oldest first; ClearToasts()), ExternalIntents (intents handed to
    ///   other apps: browser, viewers), Crashes (exceptions thrown by UI-thread messages).
    ///   IdName(id) / IdOf(name): the app's Resource.Id names (and android ids: button1, text1…).
    ///   TextOf(view): the text a view shows (TextView text, else its hint).
    /// Acting:
    ///   Tap(view), LongTap(view), Type(view, text) (EditText text / SearchView query),
    ///   Submit(view) (keyboard action: EditorAction Done / SearchView submit),
    ///   Select(view, n) (Spinner item, RecyclerView row, ViewPager page, TabLayout tab,
    ///   BottomNavigationView item, else the n-th child of a ViewGroup), SelectMenuItem(id)
    ///   (options menu item, AndroidIds.Home = up, or a bottom-navigation item), Refresh(view)
    ///   (pull a SwipeRefreshLayout), Back() (cancels the top window, else OnBackPressed).
    /// Views the host builds carry android ids (AndroidIds): alert title "alertTitle", message
    /// "message", buttons "button1" (positive) / "button2" (negative), toolbar title
    /// "toolbar_title", TabLayout tabs "text1"; a bottom-navigation tab has its menu item's id.
    /// Resources: the app assembly embeds its Resources folder under logical names
    /// "Resources/layout/NAME.xml", "Resources/menu/NAME.xml", "Resources/values/*.xml"
    /// (csproj: &lt;EmbeddedResource Include="Resources/**/*.xml"
    /// LogicalName="Resources/%(RecursiveDir)%(Filename)%(Extension)" /&gt;), NAME being the
    /// field of its Resource.Layout / Resource.Menu (case-insensitive); see AppResources.
    /// </summary>
    public static class AndroidHost
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> windows = new List<Dialog>();
        static readonly List<Toast> toasts = new List<Toast>();
        static readonly List<Intent> externalIntents = new List<Intent>();
        static readonly List<Exception> crashes = new List<Exception>();
        static UiSynchronizationContext uiContext;

        public static Assembly AppAssembly { get; private set; }

        public static string DataDir { get; private set; }

        public static string PackageName { get; private set; } = "app";

        public static Application Application { get; private set; }

        public static Type MainLauncher => AppResources.TypesOf(AppAssembly).FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        public static IReadOnlyList<Activity> Activities => stack.ToList();

        public static Activity CurrentActivity => stack.LastOrDefault();

        public static IReadOnlyList<Dialog> Windows => windows.ToList();

        public static IReadOnlyList<Toast> Toasts => toasts.ToList();

        public static IReadOnlyList<Intent> ExternalIntents => externalIntents.ToList();

        public static IReadOnlyList<Exception> Crashes => crashes.ToList();

        public static void ClearToasts() => toasts.Clear();

        public static void Initialize(Assembly appAssembly, string dataDir)
        {
            // A start is a new process: what the last one showed or queued is gone.
            stack.Clear();
            windows.Clear();
            toasts.Clear();
            externalIntents.Clear();
            crashes.Clear();
            Looper.MainLooper.Clear();
            AppAssembly = appAssembly;
            DataDir = dataDir;
            Directory.CreateDirectory(dataDir);
            foreach (var reference in appAssembly.GetReferencedAssemblies())
            {
                try
                {
                    Assembly.Load(reference);
                }
                catch (IOException)
                {
                }
            }
            AppResources.Load(appAssembly);
            PackageName = AppResources.ManifestPackage() ?? appAssembly.GetName().Name.ToLowerInvariant();
            Idle.Start();
            BecomeUiThread();
            var type = AppResources.TypesOf(appAssembly).FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
            Application = ctor != null
                ? (Application)ctor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer })
                : (Application)Activator.CreateInstance(type, true);
            Application.EnsureHandle();
            Application.OnCreate();
        }

        static void BecomeUiThread()
        {
            Looper.MainLooper.Thread = Thread.CurrentThread;
            if (uiContext == null)
                uiContext = new UiSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(uiContext);
            Idle.AppFlow.Value = true;
        }

        /// <summary>Posts an action to the main looper (for the device's wiring of Xamarin.Essentials' MainThread).</summary>
        public static void Post(Action action)
        {
            Looper.MainLooper.Enqueue(action, 0);
        }

        public static void StartActivity(Type activityType)
        {
            Launch(null, new Intent(Application, activityType).AddFlags(ActivityFlags.NewTask), -1);
        }

        internal static Type FindActivityType(string className)
        {
            if (className == null || AppAssembly == null)
                return null;
            return AppResources.TypesOf(AppAssembly).FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && (t.FullName == className || string.Equals(t.FullName, className, StringComparison.OrdinalIgnoreCase) || t.GetCustomAttribute<ActivityAttribute>()?.Name == className));
        }

        internal static void Launch(Activity from, Intent intent, int requestCode)
        {
            // An intent with no component type is only recorded here as handed to another app.
            // Android instead resolves an implicit intent against every installed activity, the
            // app's own included, and throws ActivityNotFoundException when none matches. So here
            // such an intent never starts one of the app's activities and never throws.
            if (intent.ComponentType == null)
            {
                // From a chooser the picked app receives the chooser's target.
                externalIntents.Add(intent.Target ?? intent);
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(intent.ComponentType))
                throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.ComponentType.FullName);
            Looper.MainLooper.Enqueue(() => DoLaunch(from, intent, requestCode), 0);
        }

        static void DoLaunch(Activity from, Intent intent, int requestCode)
        {
            var top = CurrentActivity;
            bool clearTask = (intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0;
            if (!clearTask && (intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                int index = stack.FindLastIndex(a => a.GetType() == intent.ComponentType);
                if (index >= 0)
                {
                    foreach (var above in stack.Skip(index).Reverse().ToList())
                        Destroy(above);
                    top = CurrentActivity;
                }
            }
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType, true);
            activity.AttachBaseContext(Application);
            activity.Intent = intent;
            if (requestCode >= 0)
            {
                activity.Caller = from;
                activity.RequestCode = requestCode;
            }
            if (top != null && top.State == LifecycleState.Resumed)
                top.PerformPause();
            stack.Add(activity);
            activity.PerformCreate();
            activity.PerformStart(false);
            activity.PerformResume();
            if (top != null && top.State == LifecycleState.Started)
                top.PerformStop();
            if (clearTask)
            {
                foreach (var old in stack.Where(a => a != activity).Reverse().ToList())
                    Destroy(old);
            }
        }

        internal static void Finish(Activity activity)
        {
            Looper.MainLooper.Enqueue(() =>
            {
                if (!stack.Contains(activity))
                    return;
                bool wasTop = activity == CurrentActivity;
                if (activity.State == LifecycleState.Resumed)
                    activity.PerformPause();
                stack.Remove(activity);
                var next = CurrentActivity;
                bool delivered = false;
                if (wasTop && next != null)
                {
                    if (next.State < LifecycleState.Started)
                        next.PerformStart(true);
                    if (activity.Caller == next && activity.RequestCode >= 0)
                    {
                        delivered = true;
                        next.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                    }
                    if (next.State == LifecycleState.Started)
                        next.PerformResume();
                }
                // A caller that is not the activity coming back to the top gets its result at
                // once, while it is still stopped. Android instead keeps the result and calls
                // OnActivityResult just before that caller resumes.
                if (!delivered && activity.RequestCode >= 0 && activity.Caller != null && stack.Contains(activity.Caller))
                    activity.Caller.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                Destroy(activity);
            }, 0);
        }

        static void Destroy(Activity activity)
        {
            activity.IsFinishing = true;
            if (activity.State == LifecycleState.Resumed)
                activity.PerformPause();
            if (activity.State == LifecycleState.Started)
                activity.PerformStop();
            stack.Remove(activity);
            foreach (var window in windows.Where(w => w.Context == activity).ToList())
                windows.Remove(window);
            if (activity.State != LifecycleState.Destroyed)
                activity.PerformDestroy();
        }

        internal static void OpenWindow(Dialog dialog)
        {
            windows.Remove(dialog);
            windows.Add(dialog);
        }

        internal static void CloseWindow(Dialog dialog)
        {
            windows.Remove(dialog);
        }

        internal static void ShowToast(Toast toast)
        {
            toasts.Add(toast);
        }

        public static View ScreenRoot => windows.LastOrDefault()?.ContentRoot ?? CurrentActivity?.Window.Content;

        /// <summary>The views a user sees under root, depth first.</summary>
        public static IEnumerable<View> ShownViews(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return root;
            foreach (var child in root.ShownChildren.ToList())
            {
                foreach (var view in ShownViews(child))
                    yield return view;
            }
        }

        /// <summary>All views under root, shown or not.</summary>
        public static IEnumerable<View> Descendants(View root)
        {
            if (root == null)
                yield break;
            yield return root;
            if (root is ViewGroup group)
            {
                foreach (var child in group.Children.ToList())
                {
                    foreach (var view in Descendants(child))
                        yield return view;
                }
            }
        }

        public static string TextOf(View view)
        {
            switch (view)
            {
                case TextView text:
                    return string.IsNullOrEmpty(text.Text) ? text.Hint : text.Text;
                case Android.Support.V7.Widget.SearchView search:
                    return search.Query;
                default:
                    return null;
            }
        }

        public static IReadOnlyList<IMenuItem> OptionsMenu
        {
            get
            {
                var menu = CurrentActivity?.OptionsMenu as Android.Support.V7.View.Menu.MenuBuilder;
                return menu == null ? new List<IMenuItem>() : menu.Items.Where(i => i.IsVisible).Cast<IMenuItem>().ToList();
            }
        }

        public static string IdName(int id)
        {
            return AppResources.NameOf(id, "id") ?? (AndroidIds.Names.TryGetValue(id, out var name) ? name : id.ToString());
        }

        public static int IdOf(string name)
        {
            var id = AppResources.Id("id", name);
            if (id != 0)
                return id;
            return AndroidIds.Names.FirstOrDefault(n => n.Value == name).Key;
        }

        public static void Tap(View view)
        {
            BecomeUiThread();
            Touched(view, v => v.Clickable).PerformClick();
        }

        public static void LongTap(View view)
        {
            BecomeUiThread();
            Touched(view, v => v.LongClickable).PerformLongClick();
        }

        /// <summary>A touch goes to the view under it or, when that one takes none, its nearest parent that does (a row under its text).</summary>
        static View Touched(View view, Func<View, bool> takes)
        {
            for (var parent = view; parent != null; parent = parent.ParentGroup)
                if (takes(parent))
                    return parent;
            return view;
        }

        public static void Type(View view, string text)
        {
            BecomeUiThread();
            switch (view)
            {
                case Android.Support.V7.Widget.SearchView search:
                    search.SetQuery(text, false);
                    break;
                case TextView field:
                    field.RequestFocus();
                    field.Text = text;
                    break;
                default:
                    throw new ArgumentException(view + " takes no text");
            }
        }

        public static void Submit(View view)
        {
            BecomeUiThread();
            switch (view)
            {
                case Android.Support.V7.Widget.SearchView search:
                    search.SetQuery(search.Query, true);
                    break;
                case TextView field:
                    field.OnEditorAction(Android.Views.InputMethods.ImeAction.Done);
                    break;
            }
        }

        public static void Select(View view, int position)
        {
            BecomeUiThread();
            switch (view)
            {
                case AdapterView adapterView:
                    adapterView.ChooseItem(position);
                    break;
                case Android.Support.V4.View.ViewPager pager:
                    pager.SetCurrentItem(position, true);
                    break;
                case Android.Support.Design.Widget.BottomNavigationView navigation:
                    ((ViewGroup)navigation.GetChildAt(0)).GetChildAt(position)?.PerformClick();
                    break;
                case ViewGroup group:
                    group.GetChildAt(position)?.PerformClick();
                    break;
            }
        }

        public static bool SelectMenuItem(int id)
        {
            BecomeUiThread();
            var activity = CurrentActivity;
            if (activity == null)
                return false;
            var item = (activity.OptionsMenu as Android.Support.V7.View.Menu.MenuBuilder)?.Items.FirstOrDefault(i => i.ItemId == id && i.IsVisible);
            if (item != null)
            {
                if (item.ActionView != null)
                    item.ExpandActionView((activity as Android.Support.V7.App.AppCompatActivity)?.SupportActionBar?.toolbar);
                if (!item.InvokeClickListener())
                    activity.PerformOptionsItemSelected(item);
                return true;
            }
            if (id == AndroidIds.Home)
            {
                activity.PerformOptionsItemSelected(new Android.Support.V7.View.Menu.MenuItemImpl(new Android.Support.V7.View.Menu.MenuBuilder(activity), id));
                return true;
            }
            var tab = Descendants(ScreenRoot).OfType<Android.Support.Design.Internal.BottomNavigationItemView>().FirstOrDefault(v => v.Id == id);
            return tab != null && tab.PerformClick();
        }

        public static void Refresh(View view)
        {
            BecomeUiThread();
            (view as Android.Support.V4.Widget.SwipeRefreshLayout)?.PerformRefresh();
        }

        /// <summary>The user drags a list on past its end.</summary>
        public static void Scroll(View view)
        {
            BecomeUiThread();
            (view as Android.Support.V7.Widget.RecyclerView)?.ReportScroll(1);
        }

        /// <summary>Back: cancels the top window if it is cancelable, else goes to the activity.</summary>
        public static void Back()
        {
            BecomeUiThread();
            var top = windows.LastOrDefault();
            if (top != null)
            {
                if (top.Cancelable)
                    top.Cancel();
                return;
            }
            CurrentActivity?.OnBackPressed();
        }

        public static bool RunUntilIdle(int timeoutMs = 15000)
        {
            BecomeUiThread();
            return Idle.Run(timeoutMs, false);
        }

        public static void RunFor(int millis)
        {
            BecomeUiThread();
            Idle.Run(millis, true);
        }

        internal static void RunMessage(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                crashes.Add(e);
                Console.Error.WriteLine("Uncaught exception on the UI thread: " + e);
            }
        }

        sealed class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Looper.MainLooper.Enqueue(() => d(state), 0);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Looper.MainLooper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Exception error = null;
                    Looper.MainLooper.Enqueue(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        catch (Exception e)
                        {
                            error = e;
                        }
                        finally
                        {
                            done.Set();
                        }
                    }, 0);
                    done.Wait();
                    if (error != null)
                        throw error;
                }
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref Idle.AsyncVoidOperations);
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref Idle.AsyncVoidOperations);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// What counts as outstanding work: UI messages, async-void handlers, HTTP requests in
        /// flight (the HttpClient diagnostic events), pending Task.Delay (the TPL event source)
        /// and thread-pool activity; idle is none of them for a short settle time.
        /// </summary>
        static class Idle
        {
            public static int AsyncVoidOperations;
            static int httpInFlight;
            static readonly HashSet<int> delays = new HashSet<int>();
            // Set on the UI thread and flowing into the work it starts, so only the app's own
            // delays are waited for, not those of a test runner in the same process.
            public static readonly AsyncLocal<bool> AppFlow = new AsyncLocal<bool>();
            static TaskListener listener;
            static long baselineBusy = long.MaxValue;
            static long windowLeast = long.MaxValue, windowStart;
            const int SettleMillis = 60;

            public static void Start()
            {
                if (listener != null)
                    return;
                listener = new TaskListener();
                DiagnosticListener.AllListeners.Subscribe(new HttpObserver());
            }

            static long BusyWorkers()
            {
                ThreadPool.GetAvailableThreads(out int available, out _);
                ThreadPool.GetMaxThreads(out int max, out _);
                return max - available - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
            }

            static bool BackgroundBusy()
            {
                if (Volatile.Read(ref AsyncVoidOperations) > 0 || Volatile.Read(ref httpInFlight) > 0 || ThreadPool.PendingWorkItemCount > 0)
                    return true;
                lock (delays)
                {
                    if (delays.Count > 0)
                        return true;
                }
                // The baseline is the fewest busy workers seen in the last two seconds, so threads
                // that a test runner keeps blocked for good stop counting as work.
                var busy = BusyWorkers();
                if (busy < baselineBusy)
                    baselineBusy = busy;
                windowLeast = Math.Min(windowLeast, busy);
                if (Looper.Now - windowStart > 2000)
                {
                    baselineBusy = windowLeast;
                    windowLeast = long.MaxValue;
                    windowStart = Looper.Now;
                }
                return busy > baselineBusy;
            }

            public static bool Run(int timeoutMs, bool fixedTime)
            {
                long deadline = Looper.Now + timeoutMs;
                long quietSince = Looper.Now;
                long completed = ThreadPool.CompletedWorkItemCount;
                while (true)
                {
                    var message = Looper.MainLooper.Next(out long nextDue);
                    if (message != null)
                    {
                        RunMessage(message);
                        quietSince = Looper.Now;
                        continue;
                    }
                    long now = Looper.Now;
                    if (now >= deadline)
                        return fixedTime;
                    long poolCompleted = ThreadPool.CompletedWorkItemCount;
                    if (poolCompleted != completed || BackgroundBusy() || nextDue <= deadline)
                    {
                        completed = poolCompleted;
                        quietSince = now;
                    }
                    if (!fixedTime && now - quietSince >= SettleMillis)
                        return true;
                    long wait = Math.Min(10, Math.Max(1, Math.Min(nextDue, deadline) - now));
                    Looper.MainLooper.WaitForMessage((int)wait);
                }
            }

            sealed class TaskListener : EventListener
            {
                protected override void OnEventSourceCreated(EventSource source)
                {
                    if (source.Name == "System.Threading.Tasks.TplEventSource")
                        EnableEvents(source, EventLevel.Informational, (EventKeywords)8);
                }

                protected override void OnEventWritten(EventWrittenEventArgs e)
                {
                    if (e.Payload == null || e.Payload.Count < 1 || !(e.Payload[0] is int id))
                        return;
                    if (e.EventName == "TraceOperationBegin" && e.Payload.Count > 1 && e.Payload[1] as string == "Task.Delay" && AppFlow.Value)
                    {
                        lock (delays)
                            delays.Add(id);
                    }
                    else if (e.EventName == "TraceOperationEnd")
                    {
                        lock (delays)
                            delays.Remove(id);
                    }
                }
            }

            sealed class HttpObserver : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
            {
                public void OnNext(DiagnosticListener value)
                {
                    if (value.Name == "HttpHandlerDiagnosticListener")
                        value.Subscribe(this);
                }

                public void OnNext(KeyValuePair<string, object> value)
                {
                    if (value.Key == "System.Net.Http.HttpRequestOut.Start")
                        Interlocked.Increment(ref httpInFlight);
                    else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
                        Interlocked.Decrement(ref httpInFlight);
                }

                public void OnError(Exception error)
                {
                }

                public void OnCompleted()
                {
                }
            }
        }
    }

    /// <summary>The attributes of one XML element, by local name (any namespace).</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XElement element;

        internal XmlAttributeSet(XElement element)
        {
            this.element = element;
        }

        internal string Get(string name)
        {
            return element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;
        }

        internal string GetAndroid(string name)
        {
            return element.Attribute(XName.Get(name, AppResources.AndroidNs))?.Value;
        }
    }

    /// <summary>
    /// The app's resources: the constants of its Resource class (nested Id, Layout, Menu, String,
    /// Color, Dimension, Attribute, Drawable, …) and the files its assembly embeds under the
    /// logical names "Resources/layout/NAME.xml", "Resources/menu/NAME.xml" and
    /// "Resources/values/*.xml" (NAME = the Resource.Layout / Resource.Menu field name).
    /// </summary>
    internal static class AppResources
    {
        public const string AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly Dictionary<string, string> kinds = new Dictionary<string, string>
        {
            { "Id", "id" }, { "Layout", "layout" }, { "Menu", "menu" }, { "String", "string" }, { "Color", "color" },
            { "Dimension", "dimen" }, { "Style", "style" }, { "Attribute", "attr" }, { "Drawable", "drawable" },
            { "Animation", "anim" }, { "Mipmap", "mipmap" }, { "Xml", "xml" }, { "Boolean", "bool" },
            { "Integer", "integer" }, { "Array", "array" }, { "Font", "font" }, { "Raw", "raw" }, { "Animator", "animator" },
        };

        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<int, List<(string kind, string name)>> names = new Dictionary<int, List<(string, string)>>();
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static readonly Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, XDocument> documents = new Dictionary<string, XDocument>(StringComparer.OrdinalIgnoreCase);
        static Assembly assembly;

        /// <summary>The types an assembly can load (those whose dependencies are missing are left out).</summary>
        public static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            if (assembly == null)
                return Enumerable.Empty<Type>();
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        public static void Load(Assembly app)
        {
            assembly = app;
            foreach (var resource in TypesOf(app).Where(t => t.Name == "Resource" && !t.IsNested))
            {
                foreach (var nested in resource.GetNestedTypes())
                {
                    if (!kinds.TryGetValue(nested.Name, out var kind))
                        continue;
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int value = (int)field.GetValue(null);
                        if (!ids.TryGetValue(kind, out var table))
                            ids[kind] = table = new Dictionary<string, int>();
                        table[field.Name] = value;
                        if (!names.TryGetValue(value, out var list))
                            names[value] = list = new List<(string, string)>();
                        list.Add((kind, field.Name));
                    }
                }
            }
            foreach (var name in app.GetManifestResourceNames())
                files[name.Replace('\\', '/')] = name;
            foreach (var file in files.Keys.Where(f => f.StartsWith("Resources/values", StringComparison.OrdinalIgnoreCase) && f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                foreach (var element in Document(file).Root.Elements())
                {
                    var name = element.Attribute("name")?.Value;
                    if (name == null)
                        continue;
                    var kind = element.Name.LocalName == "item" ? element.Attribute("type")?.Value : element.Name.LocalName;
                    values[kind + "/" + name] = element.Value.Trim();
                }
            }
        }

        static XDocument Document(string logicalName)
        {
            lock (documents)
            {
                if (documents.TryGetValue(logicalName, out var doc))
                    return doc;
                if (!files.TryGetValue(logicalName, out var manifestName))
                    return null;
                using (var stream = assembly.GetManifestResourceStream(manifestName))
                    doc = XDocument.Load(stream);
                documents[logicalName] = doc;
                return doc;
            }
        }

        public static string ManifestPackage()
        {
            var manifest = files.Keys.FirstOrDefault(f => f.EndsWith("AndroidManifest.xml", StringComparison.OrdinalIgnoreCase));
            return manifest == null ? null : Document(manifest).Root.Attribute("package")?.Value;
        }

        public static XDocument File(string folder, int id)
        {
            var name = NameOf(id, folder) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a " + folder);
            return Document("Resources/" + folder + "/" + name + ".xml")
                ?? throw new Android.Content.Res.Resources.NotFoundException("File Resources/" + folder + "/" + name + ".xml is not embedded in " + assembly.GetName().Name);
        }

        public static string NameOf(int id, string kind = null)
        {
            if (!names.TryGetValue(id, out var list))
                return null;
            foreach (var (k, n) in list)
            {
                if (kind == null || k == kind)
                    return n;
            }
            return null;
        }

        public static int Id(string kind, string name)
        {
            return ids.TryGetValue(kind, out var table) && table.TryGetValue(name, out var id) ? id : 0;
        }

        public static string AttributeName(int id) => NameOf(id, "attr");

        /// <summary>
        /// The attribute read at each index of a styleable array, from the app's
        /// Resource.Styleable index constants (NAME_attr, NAME_android_attr for android: ones).
        /// </summary>
        public static string[] StyleableNames(int[] styleable)
        {
            lock (styleables)
            {
                if (styleables.TryGetValue(styleable, out var known))
                    return known;
                var result = new string[styleable.Length];
                foreach (var holder in TypesOf(assembly).Where(t => t.Name == "Styleable" && t.DeclaringType?.Name == "Resource"))
                {
                    var fields = holder.GetFields(BindingFlags.Public | BindingFlags.Static);
                    var array = fields.FirstOrDefault(f => f.FieldType == typeof(int[]) && ReferenceEquals(f.GetValue(null), styleable));
                    if (array == null)
                        continue;
                    foreach (var index in fields.Where(f => f.FieldType == typeof(int) && f.Name.StartsWith(array.Name + "_")))
                    {
                        int i = (int)index.GetValue(null);
                        if (i >= 0 && i < result.Length)
                            result[i] = index.Name.Substring(array.Name.Length + 1);
                    }
                }
                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i] == null && AttributeName(styleable[i]) is string name)
                        result[i] = name;
                }
                return styleables[styleable] = result;
            }
        }

        static readonly Dictionary<int[], string[]> styleables = new Dictionary<int[], string[]>(ReferenceEqualityComparer.Instance);

        /// <summary>The text of a value resource (string, color, dimen, bool, integer), references followed.</summary>
        public static string ValueText(int id)
        {
            if (!names.TryGetValue(id, out var list))
                return null;
            foreach (var (kind, name) in list)
            {
                if (values.TryGetValue(kind + "/" + name, out var text))
                    return ResolveText(text);
            }
            return null;
        }

        /// <summary>"@kind/name" gives that value's text; any other text is itself.</summary>
        public static string ResolveText(string raw)
        {
            for (int depth = 0; depth < 10 && raw != null && raw.StartsWith("@") && raw.Contains("/"); depth++)
            {
                var slash = raw.IndexOf('/');
                var kind = raw.Substring(1, slash - 1).TrimStart('+');
                if (!values.TryGetValue(kind + "/" + raw.Substring(slash + 1), out var next))
                    return raw;
                raw = next;
            }
            return raw?.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
        }

        /// <summary>The resource id that "@+id/x", "@layout/x", "@android:id/x"… names, or a number.</summary>
        public static int Reference(string raw)
        {
            if (string.IsNullOrEmpty(raw))
                return 0;
            if (int.TryParse(raw, out var number))
                return number;
            if (!raw.StartsWith("@") || !raw.Contains("/"))
                return 0;
            var slash = raw.IndexOf('/');
            var kind = raw.Substring(1, slash - 1).TrimStart('+');
            var name = raw.Substring(slash + 1);
            if (kind.StartsWith("android:"))
                return AndroidIds.Names.FirstOrDefault(n => n.Value == name).Key;
            return Id(kind, name);
        }

        public static int Color(string text)
        {
            return Android.Graphics.Color.ParseColor(ResolveText(text));
        }

        public static int Integer(string text, int defValue)
        {
            text = ResolveText(text);
            if (text.StartsWith("0x") && int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hex))
                return hex;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defValue;
        }

        public static float Dimension(string text)
        {
            text = ResolveText(text);
            var units = new[] { ("dip", ComplexUnitType.Dip), ("dp", ComplexUnitType.Dip), ("sp", ComplexUnitType.Sp), ("px", ComplexUnitType.Px), ("pt", ComplexUnitType.Pt), ("in", ComplexUnitType.In), ("mm", ComplexUnitType.Mm) };
            foreach (var (suffix, unit) in units)
            {
                if (text.EndsWith(suffix) && float.TryParse(text.Substring(0, text.Length - suffix.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                    return TypedValue.ApplyDimension(unit, value, Android.Content.Res.Resources.App.DisplayMetrics);
            }
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var plain) ? plain : throw new Java.Lang.Exception("UnsupportedOperationException: Can't convert to dimension: " + text);
        }
    }

    /// <summary>
    /// Builds views from layout XML: an element names a view class (Android short names such as
    /// TextView or View, full java names such as android.support.v7.widget.RecyclerView, the app's
    /// own views by full C# name or its lower-cased java form), created through its
    /// (Context, IAttributeSet) constructor; include, merge and ViewStub are understood.
    /// </summary>
    internal static class LayoutBuilder
    {
        static Dictionary<string, Type> viewTypes;
        static int assemblyCount;

        public static View Inflate(Context context, int resource, ViewGroup root, bool attachToRoot)
        {
            var element = AppResources.File("layout", resource).Root;
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(context, element, root);
                return root;
            }
            var view = CreateView(context, element);
            var layoutParams = LayoutParamsOf(element);
            InflateChildren(context, element, view);
            if (root != null && attachToRoot)
            {
                root.AddView(view, layoutParams);
                return root;
            }
            // With no root, Android ignores the layout_width and layout_height of the layout's
            // root element and leaves its LayoutParameters null; this stub sets them from those
            // attributes anyway. When a root is given but not attached to, Android asks that root
            // to generate its own kind of layout params, while here plain ViewGroup.LayoutParams
            // are built either way.
            view.LayoutParameters = layoutParams;
            return view;
        }

        static void InflateChildren(Context context, XElement parentElement, View parent)
        {
            foreach (var element in parentElement.Elements())
            {
                var group = parent as ViewGroup ?? throw new InflateException(parent.GetType().Name + " cannot have children");
                switch (element.Name.LocalName)
                {
                    // In Android, a requestFocus tag makes its enclosing view request focus. Here
                    // the tag is skipped, so no view gains focus from the layout.
                    case "requestFocus":
                        break;
                    case "include":
                        var layout = AppResources.Reference(element.Attribute("layout")?.Value);
                        if (layout == 0)
                            throw new InflateException("You must specify a valid layout reference in <include />: " + element.Attribute("layout")?.Value);
                        var included = AppResources.File("layout", layout).Root;
                        if (included.Name.LocalName == "merge")
                        {
                            InflateChildren(context, included, group);
                            break;
                        }
                        var view = CreateView(context, included);
                        InflateChildren(context, included, view);
                        var id = AppResources.Reference(element.Attribute(XName.Get("id", AppResources.AndroidNs))?.Value);
                        if (id != 0)
                            view.Id = id;
                        var visibility = element.Attribute(XName.Get("visibility", AppResources.AndroidNs))?.Value;
                        if (visibility != null)
                            view.Visibility = ParseVisibility(visibility);
                        // Android uses the include tag's own layout params only when the tag
                        // carries both layout_width and layout_height, and otherwise falls back to
                        // the included root's params. This stub checks only layout_width, so an
                        // include with just a width gets wrap_content as its height.
                        group.AddView(view, element.Attribute(XName.Get("layout_width", AppResources.AndroidNs)) != null ? LayoutParamsOf(element) : LayoutParamsOf(included));
                        break;
                    default:
                        var child = CreateView(context, element);
                        var layoutParams = LayoutParamsOf(element);
                        InflateChildren(context, element, child);
                        group.AddView(child, layoutParams);
                        break;
                }
            }
        }

        static View CreateView(Context context, XElement element)
        {
            var name = element.Name.LocalName == "view" ? element.Attribute("class")?.Value : element.Name.LocalName;
            var type = ViewType(name) ?? throw new InflateException("Binary XML file: Error inflating class " + name + " (no such view type)");
            var attrs = new XmlAttributeSet(element);
            View view;
            try
            {
                var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
                // Android requires the (Context, AttributeSet) constructor for a view named in
                // layout XML and fails the inflation without it. This stub falls back to a
                // constructor taking only a Context.
                view = ctor != null
                    ? (View)ctor.Invoke(new object[] { context, attrs })
                    : (View)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { context }, null);
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException("Binary XML file: Error inflating class " + name, e.InnerException);
            }
            if (view.Context == null)
                view.AttachContext(context);
            if (!view.XmlApplied)
                view.ApplyXml(attrs);
            // Only the first of several '|'-joined gravity flags is kept, so "center_vertical|end"
            // becomes "center_vertical". Android combines all the flags into one gravity value.
            view.LayoutGravity = attrs.GetAndroid("layout_gravity")?.Split('|')[0];
            return view;
        }

        public static ViewStates ParseVisibility(string text)
        {
            switch (text)
            {
                case "gone":
                    return ViewStates.Gone;
                case "invisible":
                    return ViewStates.Invisible;
                default:
                    return ViewStates.Visible;
            }
        }

        static ViewGroup.LayoutParams LayoutParamsOf(XElement element)
        {
            return new ViewGroup.LayoutParams(Size(element.Attribute(XName.Get("layout_width", AppResources.AndroidNs))?.Value), Size(element.Attribute(XName.Get("layout_height", AppResources.AndroidNs))?.Value));
        }

        static int Size(string text)
        {
            switch (text)
            {
                case null:
                case "wrap_content":
                    // A missing layout_width or layout_height is taken as wrap_content here.
                    // Android throws a RuntimeException when it builds layout params from an
                    // element that lacks either attribute.
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                default:
                    return (int)Math.Round(AppResources.Dimension(text));
            }
        }

        internal static Type ViewType(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (viewTypes == null || assemblies.Length != assemblyCount)
            {
                assemblyCount = assemblies.Length;
                viewTypes = new Dictionary<string, Type>();
                foreach (var assembly in assemblies)
                {
                    foreach (var type in AppResources.TypesOf(assembly).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition))
                        viewTypes[type.FullName.Replace('+', '.').ToLowerInvariant()] = type;
                }
            }
            // Both the table keys and the requested name are lower-cased, so class names match
            // regardless of case. Android's inflater matches class names exactly.
            var key = name.ToLowerInvariant();
            var candidates = key.Contains('.')
                ? new[] { key, key.Replace("android.view.", "android.views.").Replace("android.support.constraint.", "android.support.constraints.") }
                : new[] { "android.widget." + key, "android.views." + key };
            foreach (var candidate in candidates)
            {
                if (viewTypes.TryGetValue(candidate, out var type))
                    return type;
            }
            return null;
        }

        /// <summary>Reads menu XML: item id, title, icon, visible, checkable, checked and app:actionViewClass.</summary>
        public static void InflateMenu(Context context, int menuRes, Android.Support.V7.View.Menu.MenuBuilder menu)
        {
            // Descendants() puts the items of a nested menu, and items inside a group, all into
            // this one menu. Android instead builds a SubMenu for an item's nested menu and keeps
            // group membership. Attributes such as showAsAction and orderInCategory are not read
            // here.
            foreach (var element in AppResources.File("menu", menuRes).Root.Descendants().Where(e => e.Name.LocalName == "item"))
            {
                var attrs = new XmlAttributeSet(element);
                var item = new Android.Support.V7.View.Menu.MenuItemImpl(menu, AppResources.Reference(attrs.GetAndroid("id")));
                var title = attrs.GetAndroid("title");
                if (title != null)
                    item.SetTitle(AppResources.ResolveText(title));
                var icon = AppResources.Reference(attrs.GetAndroid("icon"));
                if (icon != 0)
                    item.Icon = context.Resources.GetDrawable(icon, null);
                if (attrs.GetAndroid("visible") == "false")
                    item.SetVisible(false);
                item.IsCheckable = attrs.GetAndroid("checkable") == "true";
                if (attrs.GetAndroid("checked") == "true")
                    item.SetCheckedState(true);
                var actionViewClass = attrs.Get("actionViewClass");
                if (actionViewClass != null)
                {
                    var type = ViewType(actionViewClass) ?? throw new InflateException("Cannot instantiate action view class " + actionViewClass);
                    item.ActionView = (View)Activator.CreateInstance(type, context);
                }
                menu.Items.Add(item);
            }
            menu.OnChanged();
        }
    }
}

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }

        public InflateException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
