// Stand-in for the Android host (Mono.Android and the Android support libraries): Android.Support.V4.App, Android.Support.V4.Content, Android.Support.V7.App, Android.Support.V7.View.Menu, Android.Support.Design dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    internal enum FragmentState
    {
        Initializing = 0,
        Created = 1,
        ActivityCreated = 2,
        Started = 3,
        Resumed = 4,
    }

    /// <summary>
    /// A fragment: its FragmentManager moves it through OnAttach, OnCreate, OnCreateView,
    /// OnViewCreated, OnActivityCreated, OnStart, OnResume and back down through OnPause,
    /// OnStop, OnDestroyView, OnDestroy, OnDetach.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        internal FragmentState State;
        internal FragmentManager Manager;
        internal FragmentActivity HostActivity;
        internal int ContainerId;
        internal string FragmentTag;
        FragmentManager childManager;

        public Fragment()
        {
        }

        public FragmentActivity Activity => HostActivity;

        public Context Context => HostActivity;

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ChildFragmentManager => childManager ?? (childManager = new FragmentManager(HostActivity, this));

        /// <summary>
        /// Throws a plain Java.Lang.Exception whose message names IllegalStateException, where the
        /// support library throws an IllegalStateException itself; the same pattern is used for the
        /// other Java exceptions in this file.
        /// </summary>
        public Resources Resources => HostActivity?.Resources ?? throw new Java.Lang.Exception("IllegalStateException: Fragment " + this + " not attached to Activity");

        public View View { get; internal set; }

        public string Tag => FragmentTag;

        /// <summary>The id of the container the fragment was added to.</summary>
        public int Id => ContainerId;

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public void StartActivity(Intent intent)
        {
            (HostActivity ?? throw new Java.Lang.Exception("IllegalStateException: Fragment " + this + " not attached to Activity")).StartActivity(intent);
        }

        internal FragmentManager ChildManagerIfAny => childManager;

        internal virtual void PerformCreateView(ViewGroup container)
        {
            View = OnCreateView(LayoutInflater.From(HostActivity), container, null);
            if (View != null && container != null)
                container.AddView(View);
        }

        internal virtual void PerformStart()
        {
            OnStart();
        }

        internal virtual void PerformStop()
        {
            OnStop();
        }

        internal virtual void PerformDestroyView()
        {
            OnDestroyView();
            if (View?.ParentGroup != null)
                View.ParentGroup.RemoveView(View);
            View = null;
        }

        public override string ToString()
        {
            return GetType().Name + (FragmentTag != null ? "{" + FragmentTag + "}" : string.Empty);
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager manager;

        public FragmentManager SupportFragmentManager => manager ?? (manager = new FragmentManager(this, null));

        internal override void OnStateChanged(LifecycleState state)
        {
            SupportFragmentManager.DispatchState();
        }

        internal override bool PerformOptionsItemSelected(IMenuItem item)
        {
            if (OnOptionsItemSelected(item))
                return true;
            return SupportFragmentManager.Added.ToList().Any(f => f.State >= FragmentState.Created && f.OnOptionsItemSelected(item));
        }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                base.OnBackPressed();
        }
    }

    /// <summary>
    /// Keeps the added fragments and the back stack. Commit() runs the transaction from the main
    /// looper; fragments follow the state of their activity (or parent fragment).
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity host;
        readonly Fragment parent;
        internal readonly List<Fragment> Added = new List<Fragment>();
        readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
        readonly List<Action> pending = new List<Action>();
        bool executing;

        internal FragmentManager(FragmentActivity host, Fragment parent)
        {
            this.host = host;
            this.parent = parent;
        }

        public int BackStackEntryCount => backStack.Count;

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            for (int i = Added.Count - 1; i >= 0; i--)
            {
                if (Added[i].FragmentTag == tag)
                    return Added[i];
            }
            foreach (var record in backStack.AsEnumerable().Reverse())
            {
                foreach (var fragment in record.Removed)
                {
                    if (fragment.FragmentTag == tag)
                        return fragment;
                }
            }
            return null;
        }

        public bool ExecutePendingTransactions()
        {
            if (executing)
                return false;
            bool any = false;
            executing = true;
            try
            {
                while (pending.Count > 0)
                {
                    var next = pending[0];
                    pending.RemoveAt(0);
                    next();
                    any = true;
                }
            }
            finally
            {
                executing = false;
            }
            return any;
        }

        internal void Enqueue(Action action)
        {
            pending.Add(action);
            Looper.MainLooper.Enqueue(() => ExecutePendingTransactions(), 0);
        }

        public void PopBackStack()
        {
            Enqueue(() => Pop(null, 0));
        }

        public void PopBackStack(string name, int flags)
        {
            Enqueue(() => Pop(name, flags));
        }

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return Pop(null, 0);
        }

        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePendingTransactions();
            return Pop(name, flags);
        }

        /// <summary>
        /// Pops the top entry; with a name, the entries above the last one of that name (flag 1:
        /// that one too); no name with flag 1 pops them all.
        /// </summary>
        bool Pop(string name, int flags)
        {
            if (backStack.Count == 0)
                return false;
            int keep = backStack.Count - 1;
            if (name != null || (flags & 1) != 0)
            {
                keep = -1;
                if (name != null)
                {
                    keep = backStack.FindLastIndex(r => r.Name == name);
                    if (keep < 0)
                        return false;
                    if ((flags & 1) != 0)
                    {
                        while (keep >= 0 && backStack[keep].Name == name)
                            keep--;
                    }
                }
            }
            else
            {
                keep--;
            }
            if (keep >= backStack.Count - 1)
                return false;
            for (int i = backStack.Count - 1; i > keep; i--)
            {
                var record = backStack[i];
                backStack.RemoveAt(i);
                record.Reverse();
            }
            return true;
        }

        internal void PushBackStack(FragmentTransaction record)
        {
            backStack.Add(record);
        }

        internal FragmentState TargetState
        {
            get
            {
                if (parent != null)
                    return parent.State;
                switch (host?.State ?? LifecycleState.Destroyed)
                {
                    case LifecycleState.Created:
                        return FragmentState.ActivityCreated;
                    case LifecycleState.Started:
                        return FragmentState.Started;
                    case LifecycleState.Resumed:
                        return FragmentState.Resumed;
                    default:
                        return FragmentState.Initializing;
                }
            }
        }

        internal void DispatchState()
        {
            var target = TargetState;
            foreach (var fragment in Added.ToList())
                MoveToState(fragment, target);
        }

        internal void AddFragment(Fragment fragment)
        {
            if (!Added.Contains(fragment))
                Added.Add(fragment);
            MoveToState(fragment, TargetState);
        }

        internal void RemoveFragment(Fragment fragment, bool keep)
        {
            Added.Remove(fragment);
            MoveToState(fragment, keep ? FragmentState.Created : FragmentState.Initializing);
        }

        ViewGroup Container(int id)
        {
            if (id == 0)
                return null;
            var root = parent != null ? parent.View : host?.Window.Content;
            return root?.FindViewById(id) as ViewGroup
                ?? throw new Java.Lang.Exception("IllegalArgumentException: No view found for id 0x" + id.ToString("x") + " (" + AndroidHost.IdName(id) + ") for fragment " + parent);
        }

        internal void MoveToState(Fragment f, FragmentState target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case FragmentState.Initializing:
                        f.HostActivity = host;
                        f.Manager = this;
                        f.OnAttach(host);
                        f.State = FragmentState.Created;
                        // Every lifecycle step gets a null Bundle, so saved instance state never
                        // reaches fragments in this stub, unlike the support library after a state
                        // save.
                        f.OnCreate(null);
                        break;
                    case FragmentState.Created:
                        f.PerformCreateView(Container(f.ContainerId));
                        if (f.View != null)
                            f.OnViewCreated(f.View, null);
                        f.State = FragmentState.ActivityCreated;
                        f.OnActivityCreated(null);
                        break;
                    case FragmentState.ActivityCreated:
                        f.State = FragmentState.Started;
                        f.PerformStart();
                        break;
                    case FragmentState.Started:
                        f.State = FragmentState.Resumed;
                        f.OnResume();
                        break;
                }
                f.ChildManagerIfAny?.DispatchState();
            }
            while (f.State > target)
            {
                switch (f.State)
                {
                    case FragmentState.Resumed:
                        f.State = FragmentState.Started;
                        f.ChildManagerIfAny?.DispatchState();
                        f.OnPause();
                        break;
                    case FragmentState.Started:
                        f.State = FragmentState.ActivityCreated;
                        f.ChildManagerIfAny?.DispatchState();
                        f.PerformStop();
                        break;
                    case FragmentState.ActivityCreated:
                        f.State = FragmentState.Created;
                        f.ChildManagerIfAny?.DispatchState();
                        f.PerformDestroyView();
                        break;
                    case FragmentState.Created:
                        f.State = FragmentState.Initializing;
                        f.ChildManagerIfAny?.DispatchState();
                        f.OnDestroy();
                        f.OnDetach();
                        f.HostActivity = null;
                        f.Manager = null;
                        break;
                }
            }
        }
    }

    /// <summary>A list of add/replace/remove operations; on the back stack it can be reversed.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(char op, int container, Fragment fragment, string tag)> ops = new List<(char, int, Fragment, string)>();
        readonly List<(Fragment added, List<Fragment> removed)> done = new List<(Fragment, List<Fragment>)>();
        bool addToBackStack;
        bool committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        internal string Name { get; private set; }

        internal IEnumerable<Fragment> Removed => done.SelectMany(d => d.removed);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(('a', containerViewId, fragment, tag));
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            return Add(containerViewId, fragment, null);
        }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            return Add(0, fragment, tag);
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(('r', containerViewId, fragment, tag));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            return Replace(containerViewId, fragment, null);
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            ops.Add(('d', 0, fragment, null));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            addToBackStack = true;
            Name = name;
            return this;
        }

        public int Commit()
        {
            if (committed)
                throw new Java.Lang.Exception("IllegalStateException: commit already called");
            committed = true;
            manager.Enqueue(Run);
            return addToBackStack ? manager.BackStackEntryCount : -1;
        }

        /// <summary>
        /// Lacks the checks of the support library's commitNow, which throws IllegalStateException
        /// when AddToBackStack was called; here the transaction runs at once and may still be
        /// pushed on the back stack.
        /// </summary>
        public void CommitNow()
        {
            committed = true;
            Run();
        }

        void Run()
        {
            foreach (var (op, container, fragment, tag) in ops)
            {
                var removed = new List<Fragment>();
                if (op == 'r')
                {
                    foreach (var old in manager.Added.Where(f => f.ContainerId == container && f != fragment).Reverse().ToList())
                    {
                        manager.RemoveFragment(old, addToBackStack);
                        removed.Add(old);
                    }
                }
                if (op == 'd')
                {
                    manager.RemoveFragment(fragment, addToBackStack);
                    removed.Add(fragment);
                    done.Add((null, removed));
                    continue;
                }
                fragment.ContainerId = container;
                if (tag != null)
                    fragment.FragmentTag = tag;
                manager.AddFragment(fragment);
                done.Add((fragment, removed));
            }
            if (addToBackStack)
                manager.PushBackStack(this);
        }

        internal void Reverse()
        {
            for (int i = done.Count - 1; i >= 0; i--)
            {
                var (added, removed) = done[i];
                if (added != null)
                    manager.RemoveFragment(added, false);
                foreach (var old in removed.AsEnumerable().Reverse())
                    manager.AddFragment(old);
            }
            done.Clear();
        }
    }

    /// <summary>A fragment shown in a dialog window: Show() adds it, Dismiss() removes it.</summary>
    public class DialogFragment : Fragment, IDialogInterface
    {
        int theme;
        bool dismissed;

        public Android.App.Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public int Theme => theme;

        /// <summary>
        /// Keeps only the theme and ignores the style, while the support library's setStyle also
        /// applies styles such as no-title, no-frame or no-input.
        /// </summary>
        public void SetStyle(int style, int theme)
        {
            this.theme = theme;
        }

        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Android.App.Dialog(Activity, theme);
        }

        public void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual void Dismiss()
        {
            if (dismissed)
                return;
            dismissed = true;
            if (Dialog != null && Dialog.IsShowing)
                Dialog.Dismiss();
            Manager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!dismissed)
            {
                dismissed = true;
                Manager?.BeginTransaction().Remove(this).Commit();
            }
        }

        void IDialogInterface.Cancel()
        {
            Dialog?.Cancel();
        }

        void IDialogInterface.Dismiss()
        {
            Dismiss();
        }

        internal override void PerformCreateView(ViewGroup container)
        {
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            Dialog.OnDismissed = d =>
            {
                if (Dialog == d)
                    OnDismiss(d);
            };
            base.PerformCreateView(null);
            if (View != null)
                Dialog.SetContentView(View);
        }

        internal override void PerformStart()
        {
            base.PerformStart();
            if (!dismissed)
                Dialog?.Show();
        }

        internal override void PerformDestroyView()
        {
            var dialog = Dialog;
            Dialog = null;
            if (dialog != null && dialog.IsShowing)
            {
                dismissed = true;
                dialog.Dismiss();
            }
            base.PerformDestroyView();
        }
    }

    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        readonly Dictionary<int, Fragment> pages = new Dictionary<int, Fragment>();

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            manager = fm;
        }

        public abstract Fragment GetItem(int position);

        internal override void InstantiateItem(Android.Support.V4.View.ViewPager pager, int position)
        {
            if (pages.ContainsKey(position))
                return;
            var name = "android:switcher:" + pager.Id + ":" + position;
            var fragment = manager.FindFragmentByTag(name) ?? GetItem(position);
            pages[position] = fragment;
            if (!manager.Added.Contains(fragment))
            {
                var transaction = manager.BeginTransaction().Add(pager.Id, fragment, name);
                transaction.CommitNow();
            }
        }

        internal override View PageView(int position)
        {
            return pages.TryGetValue(position, out var fragment) ? fragment.View : null;
        }
    }
}

namespace Android.Support.V4.Content
{
    using View = Android.Views.View;

    public static class ContextCompat
    {
        public static int GetColor(Context context, int id)
        {
            return context.Resources.GetColor(id, null);
        }

        public static Drawable GetDrawable(Context context, int id)
        {
            return context.Resources.GetDrawable(id, null);
        }
    }

    public class FileProvider : ContentProvider
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            // Puts the whole absolute path into the content URI, unlike the support library's
            // FileProvider, which maps the file through the path roots declared in the provider's
            // XML meta-data and throws IllegalArgumentException for a file outside them.
            return Android.Net.Uri.Parse("content://" + authority + "/" + Uri.EscapeDataString(file.AbsolutePath.TrimStart('/')).Replace("%2F", "/"));
        }
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    using View = Android.Views.View;

    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable)
        {
            return drawable;
        }
    }
}

namespace Android.Support.V7.App
{
    using View = Android.Views.View;

    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
            if (toolbar != null)
                InvalidateOptionsMenu();
        }

        public virtual bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }

        internal override bool PerformOptionsItemSelected(IMenuItem item)
        {
            if (base.PerformOptionsItemSelected(item))
                return true;
            return item.ItemId == AndroidIds.Home && OnSupportNavigateUp();
        }
    }

    /// <summary>The toolbar set as action bar: its title and the home/up button state.</summary>
    public class ActionBar : Java.Lang.Object
    {
        internal readonly Android.Support.V7.Widget.Toolbar toolbar;

        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            this.toolbar = toolbar;
        }

        public string Title
        {
            get => toolbar.Title;
            set => toolbar.Title = value;
        }

        bool homeAsUp;
        bool showHome = true;
        bool showTitle = true;

        /// <summary>
        /// These three flags are only stored and never change the toolbar here, while the support
        /// library's ActionBar shows or hides the up arrow, the home icon and the title to match
        /// them.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            homeAsUp = showHomeAsUp;
        }

        public void SetDisplayShowHomeEnabled(bool showHome)
        {
            this.showHome = showHome;
        }

        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
            this.showTitle = showTitle;
        }
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        /// <summary>
        /// Ignores all its arguments, unlike the support library's toggle, which sets the drawer
        /// indicator on the action bar and follows the drawer's open and closed state.
        /// </summary>
        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
        }

        /// <summary>
        /// Does nothing in this stub, unlike the support library, which sets the indicator to match
        /// whether the drawer is open.
        /// </summary>
        public void SyncState()
        {
        }
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        readonly AlertContent content;
        readonly Dictionary<int, Android.Widget.Button> buttons = new Dictionary<int, Android.Widget.Button>();

        internal AlertDialog(Context context, AlertContent content) : base(context)
        {
            this.content = content;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            content.Build(this, Context, buttons);
        }

        public Android.Widget.Button GetButton(int whichButton)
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
            /// The theme resource is ignored here, while the support library builds the dialog with
            /// that theme.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            public Builder SetTitle(string title)
            {
                content.Title = title;
                return this;
            }

            public Builder SetTitle(Java.Lang.ICharSequence title)
            {
                return SetTitle(title?.ToString());
            }

            public Builder SetMessage(string message)
            {
                content.Message = message;
                return this;
            }

            public Builder SetMessage(Java.Lang.ICharSequence message)
            {
                return SetMessage(message?.ToString());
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

            public Builder SetPositiveButton(Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetPositiveButton(text?.ToString(), handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                content.Buttons[(int)DialogButtonType.Negative] = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetNegativeButton(text?.ToString(), handler);
            }

            public AlertDialog Create()
            {
                return new AlertDialog(context, content);
            }
        }
    }

    public class AppCompatDialogFragment : Android.Support.V4.App.DialogFragment
    {
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new AppCompatDialog(Activity, Theme);
        }
    }
}

namespace Android.Support.Design.Widget
{
    using View = Android.Views.View;

    /// <summary>
    /// Behaves as a plain dialog here, with none of the support library's bottom-sheet container or
    /// drag-to-dismiss behavior.
    /// </summary>
    public class BottomSheetDialog : Android.Support.V7.App.AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context)
        {
        }

        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    public class BottomSheetDialogFragment : Android.Support.V7.App.AppCompatDialogFragment
    {
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new BottomSheetDialog(Context, Theme);
        }
    }
}

namespace Android.Support.V7.View.Menu
{
    using View = Android.Views.View;

    /// <summary>A menu and its items as read from the app's menu XML.</summary>
    public class MenuBuilder : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItemImpl> Items = new List<MenuItemImpl>();

        public MenuBuilder(Context context)
        {
            Context = context;
        }

        internal Context Context { get; }

        internal event Action Changed;

        internal void OnChanged()
        {
            Changed?.Invoke();
        }

        public IMenuItem FindItem(int id)
        {
            return Items.FirstOrDefault(i => i.ItemId == id);
        }

        public IMenuItem GetItem(int index)
        {
            return Items[index];
        }

        public int Size()
        {
            return Items.Count;
        }
    }

    public class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        readonly MenuBuilder menu;
        IMenuItemOnMenuItemClickListener clickListener;
        bool isChecked;

        internal MenuItemImpl(MenuBuilder menu, int id)
        {
            this.menu = menu;
            ItemId = id;
        }

        public int ItemId { get; }

        public string Title { get; private set; }

        public Drawable Icon { get; internal set; }

        public bool IsVisible { get; private set; } = true;

        public bool IsChecked => isChecked;

        public bool IsCheckable { get; internal set; }

        public Android.Views.View ActionView { get; internal set; }

        public bool IsActionViewExpanded { get; private set; }

        internal void SetCheckedState(bool value)
        {
            isChecked = value;
            menu.OnChanged();
        }

        /// <summary>Takes the action view (e.g. a SearchView) out of the toolbar.</summary>
        public bool CollapseActionView()
        {
            if (!IsActionViewExpanded)
                return false;
            IsActionViewExpanded = false;
            ActionView.ParentGroup?.RemoveView(ActionView);
            if (ActionView is Android.Support.V7.Widget.SearchView search)
                search.Iconified = true;
            return true;
        }

        /// <summary>Shows the action view in the toolbar, with the item's id.</summary>
        internal void ExpandActionView(Android.Support.V7.Widget.Toolbar toolbar)
        {
            IsActionViewExpanded = true;
            ActionView.Id = ItemId;
            if (ActionView is Android.Support.V7.Widget.SearchView search)
                search.Iconified = false;
            if (toolbar != null && ActionView.ParentGroup == null)
                toolbar.AddView(ActionView);
        }

        public IMenuItem SetIcon(Drawable icon)
        {
            Icon = icon;
            return this;
        }

        public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener)
        {
            clickListener = menuItemClickListener;
            return this;
        }

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            menu.OnChanged();
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            menu.OnChanged();
            return this;
        }

        internal bool InvokeClickListener()
        {
            return clickListener != null && clickListener.OnMenuItemClick(this);
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
