// Stand-in for the Android host (Mono.Android and the Android support libraries): Android.App, Android.Content (with PM and Res), Android.OS, Android.Net.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";

        public Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Resources Resources => Resources.App;

        public virtual Resources.Theme Theme => Resources.App.AppTheme;

        public virtual Looper MainLooper => Looper.MainLooper;

        public virtual string PackageName => Android.App.AndroidHost.PackageName;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        /// <summary>
        /// Unlike Android, which hands back a system service object for many other names, this stub
        /// answers only the input method and layout inflater names and gives null for any other
        /// name.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService:
                    return Android.Views.InputMethods.InputMethodManager.Instance;
                case LayoutInflaterService:
                    return LayoutInflater.From(this);
                default:
                    return null;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            Android.App.AndroidHost.Launch(this as Android.App.Activity, intent, -1);
        }
    }

    public class ContextWrapper : Context
    {
        Context baseContext;

        public ContextWrapper()
        {
        }

        public ContextWrapper(Context baseContext)
        {
            this.baseContext = baseContext;
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// When no base context has been attached, this stub falls back to the host's Application;
        /// Android's getBaseContext returns null in that case.
        /// </summary>
        public Context BaseContext => baseContext ?? Android.App.AndroidHost.Application;

        internal void AttachBaseContext(Context context)
        {
            baseContext = context;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x4000000,
        ResetTaskIfNeeded = 0x200000,
        ClearTask = 0x8000,
    }

    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException()
        {
        }

        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }

    /// <summary>
    /// An intent: an explicit one names an activity of the app (by type or component); any other
    /// is handed to "another app" and recorded in AndroidHost.ExternalIntents.
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Type ComponentType { get; private set; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; set; }

        public ActivityFlags Flags { get; set; }

        public ComponentName Component { get; private set; }

        /// <summary>
        /// In this stub the extras bundle is private, so callers reach extras only through PutExtra
        /// and GetStringExtra; Android exposes the bundle as the public Extras property.
        /// </summary>
        Bundle Extras { get; set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            ComponentType = Android.App.AndroidHost.FindActivityType(component?.ClassName);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (Extras ?? (Extras = new Bundle())).PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return Extras?.GetString(name);
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Target = target;
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        internal Intent Target { get; private set; }

        public override string ToString()
        {
            return "Intent { " + (Action ?? ComponentType?.Name) + (Data != null ? " " + Data : string.Empty) + (Target != null ? " " + Target : string.Empty) + " }";
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities)
        {
            Authorities = authorities;
        }

        public string[] Authorities { get; }
        public bool Exported { get; set; }
        public bool GrantUriPermissions { get; set; }
        public string Name { get; set; }
    }

    public class ContentProvider : Java.Lang.Object
    {
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; internal set; }
        public string PackageName { get; internal set; }
        public ApplicationInfo ApplicationInfo { get; internal set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; internal set; }
    }

    /// <summary>Only the app itself is installed: an intent resolves to one of its own activities or to none.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>
        /// This stub ignores the flags argument and resolves only an intent that names one of the
        /// app's own activity types, giving one match for it and an empty list otherwise. Android
        /// instead matches implicit intents against the intent filters of every installed app, so a
        /// view or chooser intent that would resolve on a device finds nothing here.
        /// </summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags)
        {
            var result = new List<ResolveInfo>();
            if (intent.ComponentType != null)
            {
                var package = Android.App.AndroidHost.PackageName;
                result.Add(new ResolveInfo
                {
                    ActivityInfo = new ActivityInfo
                    {
                        Name = intent.ComponentType.FullName,
                        PackageName = package,
                        ApplicationInfo = new ApplicationInfo { PackageName = package },
                    },
                });
            }
            return result;
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's resources, read from the values XML that its assembly carries.</summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        readonly DisplayMetrics metrics = new DisplayMetrics();

        internal readonly Theme AppTheme;

        Resources()
        {
            AppTheme = new Theme();
        }

        public DisplayMetrics DisplayMetrics => metrics;

        public string GetString(int id)
        {
            return Android.App.AppResources.ValueText(id) ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        public float GetDimension(int id)
        {
            return Android.App.AppResources.Dimension(Android.App.AppResources.ValueText(id) ?? throw new NotFoundException("Dimension resource ID #0x" + id.ToString("x")));
        }

        /// <summary>
        /// Math.Round rounds halves to even (2.5 gives 2), and a nonzero dimension under half a
        /// pixel becomes 0. Android rounds halves away from zero (2.5 gives 3) and turns a nonzero
        /// size under one pixel into 1 or -1.
        /// </summary>
        public int GetDimensionPixelSize(int id)
        {
            return (int)Math.Round(GetDimension(id));
        }

        /// <summary>
        /// The theme argument is ignored here, so a colour never depends on the theme; Android can
        /// resolve a themed colour through it.
        /// </summary>
        public int GetColor(int id, Theme theme)
        {
            return Android.App.AppResources.Color(Android.App.AppResources.ValueText(id) ?? throw new NotFoundException("Color resource ID #0x" + id.ToString("x")));
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme)
        {
            var name = Android.App.AppResources.NameOf(id);
            if (name == null)
                throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
            return new Android.Graphics.Drawables.Drawable(id, name);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }

        public class Theme : Java.Lang.Object
        {
            internal Theme()
            {
            }

            /// <summary>
            /// This stub ignores defStyleAttr and defStyleRes and reads only attributes written in
            /// the XML set, so a value that would come from a default style or the theme is missing
            /// here. Android fills such attributes from the style and the theme.
            /// </summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                return new TypedArray(set as Android.App.XmlAttributeSet, attrs);
            }
        }
    }

    /// <summary>
    /// Index i reads the XML attribute named by the app's Resource.Styleable index constant
    /// with value i (NAME_attr, or NAME_android_attr for an android: attribute), or else the
    /// one whose Resource.Attribute constant is attrs[i].
    /// </summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly Android.App.XmlAttributeSet set;
        readonly string[] names;

        internal TypedArray(Android.App.XmlAttributeSet set, int[] attrs)
        {
            this.set = set;
            names = attrs == null ? new string[0] : Android.App.AppResources.StyleableNames(attrs);
        }

        string Raw(int index)
        {
            if (set == null || index < 0 || index >= names.Length || names[index] == null)
                return null;
            var name = names[index];
            return name.StartsWith("android_") ? set.GetAndroid(name.Substring(8)) : set.Get(name);
        }

        public bool HasValue(int index) => Raw(index) != null;

        public string GetString(int index)
        {
            var raw = Raw(index);
            return raw == null ? null : Android.App.AppResources.ResolveText(raw);
        }

        public bool GetBoolean(int index, bool defValue)
        {
            var text = GetString(index);
            return bool.TryParse(text, out var value) ? value : defValue;
        }

        public int GetInt(int index, int defValue)
        {
            var text = GetString(index);
            return text == null ? defValue : Android.App.AppResources.Integer(text, defValue);
        }

        public int GetInteger(int index, int defValue) => GetInt(index, defValue);

        public Android.Graphics.Color GetColor(int index, int defValue)
        {
            var text = GetString(index);
            return new Android.Graphics.Color(text == null ? defValue : Android.App.AppResources.Color(text));
        }

        public float GetDimension(int index, float defValue)
        {
            var text = GetString(index);
            return text == null ? defValue : Android.App.AppResources.Dimension(text);
        }

        /// <summary>
        /// This uses the same rounding as Resources.GetDimensionPixelSize in this stub: halves
        /// round to even and there is no minimum of one pixel, unlike Android.
        /// </summary>
        public int GetDimensionPixelSize(int index, int defValue)
        {
            var text = GetString(index);
            return text == null ? defValue : (int)Math.Round(Android.App.AppResources.Dimension(text));
        }

        public int GetResourceId(int index, int defValue)
        {
            var raw = Raw(index);
            var id = raw == null ? 0 : Android.App.AppResources.Reference(raw);
            return id == 0 ? defValue : id;
        }

        /// <summary>
        /// Does nothing in this stub, so an array stays usable after Recycle. Android returns it to
        /// a pool and throws if it is recycled a second time.
        /// </summary>
        public void Recycle()
        {
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        P = 28,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always reports API level 28 (P) in this stub; on a device this is the platform's
            /// actual API level, so version checks in the app always take the P-or-later branch
            /// here.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void PutString(string key, string value)
        {
            values[key] = value;
        }

        public string GetString(string key)
        {
            return values.TryGetValue(key, out var value) ? value as string : null;
        }
    }

    public interface IBinder : IJavaObject
    {
    }

    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> values = new List<object>();
        int position;

        public void WriteString(string value)
        {
            values.Add(value);
        }

        public string ReadString()
        {
            return position < values.Count ? values[position++] as string : null;
        }
    }

    /// <summary>The main (UI) thread's message queue, drained by AndroidHost.RunUntilIdle.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();

        readonly object gate = new object();
        readonly List<(long due, long seq, Action action)> queue = new List<(long, long, Action)>();
        long sequence;

        internal Thread Thread { get; set; }

        internal bool IsCurrentThread => Thread == System.Threading.Thread.CurrentThread;

        internal static long Now => Environment.TickCount64;

        internal void Clear()
        {
            lock (queue)
                queue.Clear();
        }

        internal void Enqueue(Action action, long delayMillis)
        {
            lock (gate)
            {
                queue.Add((Now + Math.Max(0, delayMillis), ++sequence, action));
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Takes the next message that is due, or tells when the next one will be.</summary>
        internal Action Next(out long nextDue)
        {
            lock (gate)
            {
                nextDue = long.MaxValue;
                int best = -1;
                for (int i = 0; i < queue.Count; i++)
                {
                    if (best < 0 || queue[i].due < queue[best].due || queue[i].due == queue[best].due && queue[i].seq < queue[best].seq)
                        best = i;
                }
                if (best < 0)
                    return null;
                if (queue[best].due > Now)
                {
                    nextDue = queue[best].due;
                    return null;
                }
                var action = queue[best].action;
                queue.RemoveAt(best);
                return action;
            }
        }

        internal void WaitForMessage(int millis)
        {
            lock (gate)
            {
                if (millis > 0)
                    Monitor.Wait(gate, millis);
            }
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        public Handler() : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            this.looper = looper ?? Looper.MainLooper;
        }

        /// <summary>
        /// Always returns true in this stub; Android's Handler.post returns false when the looper
        /// is quitting and the message cannot be queued.
        /// </summary>
        public bool Post(Action action)
        {
            looper.Enqueue(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Enqueue(action, delayMillis);
            return true;
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    public enum DialogFragmentStyle
    {
        Normal = 0,
        NoTitle = 1,
        NoFrame = 2,
        NoInput = 3,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Resource { get; set; }
        public string Value { get; set; }
    }

    public class Application : ContextWrapper
    {
        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            callbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in callbacks.ToList())
                call(callback);
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    internal enum LifecycleState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Destroyed,
    }

    /// <summary>
    /// An activity: AndroidHost moves it through OnCreate, OnStart, OnResume, OnPause, OnStop,
    /// OnDestroy as activities are started and finished.
    /// </summary>
    public class Activity : ContextThemeWrapper
    {
        internal LifecycleState State = LifecycleState.Initialized;
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal IMenu OptionsMenu;
        readonly Window window;

        public Activity()
        {
            window = new Window(this);
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            window = new Window(this);
        }

        public Intent Intent { get; set; }

        public Application Application => AndroidHost.Application;

        public Window Window => window;

        public bool IsFinishing { get; internal set; }

        /// <summary>
        /// Always false in this stub, because it never recreates an activity for a configuration
        /// change as Android does on rotation.
        /// </summary>
        public bool IsChangingConfigurations => false;

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public void InvalidateOptionsMenu()
        {
            Looper.MainLooper.Enqueue(() =>
            {
                if (State == LifecycleState.Resumed)
                    CreateOptionsMenu();
            }, 0);
        }

        internal virtual void CreateOptionsMenu()
        {
            foreach (var old in (OptionsMenu as Android.Support.V7.View.Menu.MenuBuilder)?.Items ?? new List<Android.Support.V7.View.Menu.MenuItemImpl>())
                old.CollapseActionView();
            var menu = new Android.Support.V7.View.Menu.MenuBuilder(this);
            OptionsMenu = OnCreateOptionsMenu(menu) ? menu : null;
        }

        internal virtual bool PerformOptionsItemSelected(IMenuItem item)
        {
            return OnOptionsItemSelected(item);
        }

        public void SetContentView(int layoutResID)
        {
            window.Content.RemoveAllViews();
            LayoutInflater.From(this).Inflate(layoutResID, window.Content, true);
        }

        public void SetContentView(View view)
        {
            window.Content.RemoveAllViews();
            window.Content.AddView(view);
        }

        public View FindViewById(int id)
        {
            return window.Content.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return window.Content.FindViewById(id) as T;
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
                action();
            else
                Looper.MainLooper.Enqueue(action, 0);
        }

        public override void StartActivity(Intent intent)
        {
            AndroidHost.Launch(this, intent, -1);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            AndroidHost.Launch(this, intent, requestCode);
        }

        public void StartActivityForResult(Type activityType, int requestCode)
        {
            StartActivityForResult(new Intent(this, activityType), requestCode);
        }

        public void SetResult([GeneratedEnum] Result resultCode)
        {
            ResultCode = resultCode;
        }

        public void SetResult([GeneratedEnum] Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            AndroidHost.Finish(this);
        }

        internal virtual void OnStateChanged(LifecycleState state)
        {
        }

        internal void PerformCreate()
        {
            State = LifecycleState.Created;
            // This stub always passes a null saved state to OnCreate. Android passes the bundle
            // saved earlier when it recreates an activity.
            OnCreate(null);
            Application?.Dispatch(c => c.OnActivityCreated(this, null));
            OnStateChanged(State);
        }

        internal void PerformStart(bool restart)
        {
            if (restart)
                OnRestart();
            State = LifecycleState.Started;
            OnStart();
            Application?.Dispatch(c => c.OnActivityStarted(this));
            OnStateChanged(State);
        }

        internal void PerformResume()
        {
            State = LifecycleState.Resumed;
            OnResume();
            Application?.Dispatch(c => c.OnActivityResumed(this));
            OnStateChanged(State);
            CreateOptionsMenu();
        }

        internal void PerformPause()
        {
            State = LifecycleState.Started;
            OnStateChanged(State);
            OnPause();
            Application?.Dispatch(c => c.OnActivityPaused(this));
        }

        internal void PerformStop()
        {
            State = LifecycleState.Created;
            OnStateChanged(State);
            OnStop();
            Application?.Dispatch(c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            State = LifecycleState.Destroyed;
            OnStateChanged(State);
            OnDestroy();
            Application?.Dispatch(c => c.OnActivityDestroyed(this));
        }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }
    }

    /// <summary>A window over the screen: Show() opens it in AndroidHost.Windows, Dismiss() closes it.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        readonly Window window;

        public Dialog(Context context)
        {
            Context = context;
            window = new Window(context);
        }

        /// <summary>
        /// The theme id is ignored in this stub, and the dialog is built exactly as with the
        /// one-argument constructor; Android applies the given theme.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        public Context Context { get; }

        public Window Window => window;

        public bool IsShowing { get; private set; }

        internal bool Cancelable { get; private set; } = true;

        internal bool CanceledOnTouchOutside { get; private set; } = true;

        public event EventHandler ShowEvent;

        internal Action<IDialogInterface> OnDismissed;

        public void SetContentView(View view)
        {
            window.Content.RemoveAllViews();
            window.Content.AddView(view);
        }

        public void SetContentView(int layoutResID)
        {
            window.Content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, window.Content, true);
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        public virtual void SetCanceledOnTouchOutside(bool cancel)
        {
            CanceledOnTouchOutside = cancel;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        bool created;

        public virtual void Show()
        {
            if (IsShowing)
                return;
            if (!created)
            {
                created = true;
                OnCreate(null);
            }
            IsShowing = true;
            AndroidHost.OpenWindow(this);
            // In this stub ShowEvent fires synchronously inside Show. Android posts its show
            // notification to the dialog's handler, so a listener there runs only after show has
            // returned.
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            AndroidHost.CloseWindow(this);
            OnDismissed?.Invoke(this);
        }

        public virtual void Cancel()
        {
            Dismiss();
        }

        internal View ContentRoot => window.Content;

        public override string ToString()
        {
            return GetType().Name;
        }
    }

    /// <summary>
    /// The content of an alert: title, message and buttons (ids android:id/alertTitle, message,
    /// button1 positive, button2 negative); a button runs its handler, then dismisses.
    /// </summary>
    internal sealed class AlertContent
    {
        public string Title;
        public string Message;
        public bool Cancelable = true;
        public readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        public void Build(Dialog dialog, Context context, Dictionary<int, Button> buttons)
        {
            var root = new LinearLayout(context) { Orientation = Orientation.Vertical };
            if (Title != null)
                root.AddView(new TextView(context) { Id = AndroidIds.AlertTitle, Text = Title });
            if (Message != null)
                root.AddView(new TextView(context) { Id = AndroidIds.Message, Text = Message });
            foreach (var which in new[] { (int)DialogButtonType.Positive, (int)DialogButtonType.Negative, (int)DialogButtonType.Neutral })
            {
                if (!Buttons.TryGetValue(which, out var button))
                    continue;
                var view = new Button(context) { Id = AndroidIds.Button1 - 1 - which, Text = button.text };
                view.Click += (s, e) =>
                {
                    button.handler?.Invoke(dialog, new DialogClickEventArgs(which));
                    dialog.Dismiss();
                };
                buttons[which] = view;
                root.AddView(view);
            }
            dialog.SetContentView(root);
            dialog.SetCancelable(Cancelable);
        }
    }

    public class AlertDialog : Dialog
    {
        internal readonly AlertContent Content;
        readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        internal AlertDialog(Context context, AlertContent content) : base(context)
        {
            Content = content;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Content.Build(this, Context, buttons);
        }

        public Button GetButton(int whichButton)
        {
            return buttons.TryGetValue(whichButton, out var button) ? button : null;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly AlertContent content = new AlertContent();

            public Builder(Context context)
            {
                this.context = context;
            }

            /// <summary>
            /// The theme id is ignored in this stub; Android would build the alert with that theme.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            public Builder SetTitle(string title)
            {
                content.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                content.Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                content.Cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                content.Buttons[(int)DialogButtonType.Positive] = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                content.Buttons[(int)DialogButtonType.Negative] = (text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(context, content);
            }
        }
    }

    /// <summary>Ids of the views the host builds itself (Android's android.R.id values).</summary>
    public static class AndroidIds
    {
        public const int Text1 = 16908308;
        public const int Message = 16908299;
        public const int Button1 = 16908313;
        public const int Button2 = 16908314;
        public const int Button3 = 16908315;
        public const int Content = 16908290;
        public const int Home = 16908332;
        public const int AlertTitle = 16909022;
        public const int ToolbarTitle = 16909100;
        public const int TextInputError = 16909101;

        internal static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { Text1, "text1" }, { Message, "message" }, { Button1, "button1" }, { Button2, "button2" },
            { Button3, "button3" }, { Content, "content" }, { Home, "home" }, { AlertTitle, "alertTitle" },
            { ToolbarTitle, "toolbar_title" }, { TextInputError, "textinput_error" },
        };
    }
}
