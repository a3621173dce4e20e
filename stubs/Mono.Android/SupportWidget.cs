// Stand-in for the Android host (Mono.Android and the Android support libraries): Android.Support.V4.View, Android.Support.V4.Widget, Android.Support.V7.Widget, Android.Support.Design widgets, Android.Support.Constraints.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.View.Menu;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

        public virtual void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }

        internal abstract void InstantiateItem(ViewPager pager, int position);

        internal abstract View PageView(int position);
    }

    /// <summary>
    /// Pages from its adapter: the current page and its neighbours are instantiated, only the
    /// current one is shown; a page change fires PageSelected.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        bool populatePending;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                    adapter.Changed -= SchedulePopulate;
                adapter = value;
                current = 0;
                if (adapter != null)
                    adapter.Changed += SchedulePopulate;
                SchedulePopulate();
            }
        }

        public int CurrentItem => current;

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        /// <summary>
        /// An out-of-range item is ignored here, while Android's ViewPager clamps it to the first
        /// or last page. smoothScroll is ignored, and the change happens at once.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || item < 0 || item >= adapter.Count || item == current)
                return;
            current = item;
            SchedulePopulate();
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        void SchedulePopulate()
        {
            if (populatePending)
                return;
            populatePending = true;
            Looper.MainLooper.Enqueue(Populate, 0);
        }

        void Populate()
        {
            populatePending = false;
            if (adapter == null)
                return;
            for (int i = Math.Max(0, current - 1); i <= Math.Min(adapter.Count - 1, current + 1); i++)
                adapter.InstantiateItem(this, i);
        }

        internal override IEnumerable<View> ShownChildren
        {
            get
            {
                // Only the current page counts as shown, whereas Android also lays out the
                // instantiated neighbours beside it, off screen.
                var page = adapter?.PageView(current);
                return page != null && Children.Contains(page) ? new[] { page } : Enumerable.Empty<View>();
            }
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageScrollStateChanged(int state);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    /// <summary>Children with a start/end layout_gravity are drawers, shown only while open.</summary>
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<View> open = new HashSet<View>();
        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// In this stub, listeners are stored but never called, while Android reports drawer
        /// opening, closing and sliding to them.
        /// </summary>
        public void AddDrawerListener(IDrawerListener listener)
        {
            listeners.Add(listener);
        }

        View Drawer(int gravity)
        {
            bool left = (gravity & 7) == 3 || (GravityFlags)gravity == GravityFlags.Start;
            return Children.FirstOrDefault(c => IsDrawer(c) && (left ? c.LayoutGravity == "start" || c.LayoutGravity == "left" : c.LayoutGravity == "end" || c.LayoutGravity == "right"));
        }

        static bool IsDrawer(View child)
        {
            return child.LayoutGravity == "start" || child.LayoutGravity == "left" || child.LayoutGravity == "end" || child.LayoutGravity == "right";
        }

        /// <summary>
        /// The drawer opens at once, with no animation and no listener call.
        /// </summary>
        public void OpenDrawer(int gravity)
        {
            var drawer = Drawer(gravity) ?? throw new Java.Lang.Exception("IllegalArgumentException: No drawer view found with gravity " + gravity);
            open.Add(drawer);
        }

        /// <summary>
        /// A missing drawer is ignored here, whereas Android's closeDrawer throws
        /// IllegalArgumentException just as openDrawer does.
        /// </summary>
        public void CloseDrawer(int gravity)
        {
            var drawer = Drawer(gravity);
            if (drawer != null)
                open.Remove(drawer);
        }

        public bool IsDrawerOpen(int gravity)
        {
            var drawer = Drawer(gravity);
            return drawer != null && open.Contains(drawer);
        }

        internal override IEnumerable<View> ShownChildren => Children.Where(c => !IsDrawer(c) || open.Contains(c));

        public interface IDrawerListener : IJavaObject
        {
        }
    }

    public class NestedScrollView : FrameLayout
    {
        IOnScrollChangeListener listener;

        public NestedScrollView(Context context) : base(context)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetOnScrollChangeListener(IOnScrollChangeListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// The position is not clamped, while Android's NestedScrollView keeps it within the
        /// child's scroll range.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            int oldX = ScrollX, oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            if (oldX != x || oldY != y)
                listener?.OnScrollChange(this, x, y, oldX, oldY);
        }

        /// <summary>
        /// This jumps at once, whereas Android animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y)
        {
            ScrollTo(x, y);
        }

        public interface IOnScrollChangeListener : IJavaObject
        {
            void OnScrollChange(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY);
        }
    }

    /// <summary>A pull on it (AndroidHost.Refresh) shows the spinner and fires Refresh.</summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        bool refreshing;

        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public virtual bool Refreshing
        {
            get => refreshing;
            set => refreshing = value;
        }

        int[] colorScheme;

        public event EventHandler Refresh;

        /// <summary>
        /// This always returns false, while Android asks its target child whether it can scroll up.
        /// </summary>
        public virtual bool CanChildScrollUp()
        {
            return false;
        }

        /// <summary>
        /// The colours are only stored and never drawn.
        /// </summary>
        public void SetColorSchemeColors(params int[] colors)
        {
            colorScheme = colors;
        }

        internal void PerformRefresh()
        {
            if (!Enabled || Refreshing)
                return;
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    public class LinearLayoutCompat : LinearLayout
    {
        public LinearLayoutCompat(Context context) : base(context)
        {
        }

        public LinearLayoutCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>Its title is shown as a TextView child (AndroidHost.ToolbarTitleId) ahead of the others.</summary>
    public class Toolbar : ViewGroup
    {
        readonly TextView titleView;

        public Toolbar(Context context) : this(context, null)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            titleView = new TextView(context) { Id = AndroidIds.ToolbarTitle, Visibility = ViewStates.Gone };
            AddView(titleView);
        }

        public string Title
        {
            get => titleView.Text;
            set
            {
                titleView.Text = value ?? string.Empty;
                titleView.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public void SetTitleTextColor(int color)
        {
            titleView.SetTextColor(new Android.Graphics.Color(color));
        }
    }

    /// <summary>A query field: AndroidHost.Type sets the query (QueryTextChange), its editor action submits it.</summary>
    public class SearchView : LinearLayoutCompat
    {
        public SearchView(Context context) : base(context)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Query { get; private set; } = string.Empty;

        public bool Iconified { get; set; } = true;

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public void SetQuery(string query, bool submit)
        {
            Query = query ?? string.Empty;
            Iconified = false;
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(true, Query));
            if (submit)
                QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(true, Query));
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }

            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }

            public string Query { get; }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        /// <summary>
        /// reverseLayout is ignored, while Android lays out items from the end when it is true.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
        }

        /// <summary>
        /// The attributes are ignored, and the manager is always vertical and not reversed. Android
        /// reads the orientation and related attributes from them.
        /// </summary>
        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        public int Orientation { get; set; }

        public override RecyclerView.LayoutParams GenerateDefaultLayoutParams()
        {
            return new RecyclerView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        public override bool CanScrollHorizontally()
        {
            return Orientation == Horizontal;
        }

        public override bool CanScrollVertically()
        {
            return Orientation == Vertical;
        }

        /// <summary>Every item is laid out (the host's screen is as tall as the list).</summary>
        public int FindLastVisibleItemPosition()
        {
            return ItemCount - 1;
        }
    }

    /// <summary>
    /// Creates and binds a holder for each item its adapter reports (all items are on screen),
    /// from the main looper after the adapter changes; when the list has grown it reports a
    /// scroll to its end to its scroll listeners, so paging code runs.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        Adapter adapter;
        LayoutManager layoutManager;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        bool layoutPending;
        int reportedCount;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // app:layoutManager names the manager class; only the linear one is known here.
            if ((attrs as XmlAttributeSet)?.Get("layoutManager")?.EndsWith("LinearLayoutManager") == true)
                SetLayoutManager(new LinearLayoutManager(context));
        }

        public void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null)
            {
                this.adapter.Observers.Remove(this);
                foreach (var holder in holders)
                    Recycle(holder);
                holders.Clear();
                RemoveAllViews();
            }
            this.adapter = adapter;
            reportedCount = 0;
            adapter?.Observers.Add(this);
            RequestRebind();
        }

        public Adapter GetAdapter()
        {
            return adapter;
        }

        public void SetLayoutManager(LayoutManager layout)
        {
            if (layoutManager != null)
                layoutManager.RecyclerView = null;
            layoutManager = layout;
            if (layout != null)
                layout.RecyclerView = this;
            RequestRebind();
        }

        public LayoutManager GetLayoutManager()
        {
            return layoutManager;
        }

        public void AddOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Add(listener);
        }

        /// <summary>
        /// The body is empty in this stub, whereas Android resizes its cache of offscreen views.
        /// </summary>
        public void SetItemViewCacheSize(int size)
        {
        }

        public int ComputeVerticalScrollRange()
        {
            return Children.Sum(c => c.Height);
        }

        internal void RequestRebind()
        {
            if (layoutPending)
                return;
            layoutPending = true;
            Looper.MainLooper.Enqueue(Rebind, 0);
        }

        void Recycle(ViewHolder holder)
        {
            adapter.OnViewDetachedFromWindow(holder);
            adapter.OnViewRecycled(holder);
            holder.Position = -1;
        }

        void Rebind()
        {
            layoutPending = false;
            if (adapter == null || layoutManager == null)
                return;
            int count = adapter.ItemCount;
            var old = holders.ToList();
            holders.Clear();
            // As on Android, a data-set change detaches and recycles every shown holder before rebinding.
            foreach (var holder in old)
                Recycle(holder);
            for (int i = 0; i < count; i++)
            {
                int type = adapter.GetItemViewType(i);
                var holder = old.FirstOrDefault(h => h.ItemViewType == type);
                if (holder != null)
                    old.Remove(holder);
                else
                {
                    holder = adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
                }
                holder.Position = i;
                holders.Add(holder);
                adapter.OnBindViewHolder(holder, i);
            }
            RemoveAllViews();
            foreach (var holder in holders)
            {
                holder.ItemView.ParentGroup?.RemoveView(holder.ItemView);
                AddView(holder.ItemView);
                adapter.OnViewAttachedToWindow(holder);
            }
            if (count == 0)
                reportedCount = 0;
            // Growth is reported as a downward scroll of dy equal to the number of new items. For
            // example, a list going from 20 to 30 items reports dy 10. Android reports no such
            // scroll for added items.
            if (count > reportedCount)
            {
                int dy = count - reportedCount;
                reportedCount = count;
                ReportScroll(dy);
            }
        }

        /// <summary>A move of dy down the list, as the user's drag or the list's growth makes it.</summary>
        internal void ReportScroll(int dy)
        {
            foreach (var listener in scrollListeners.ToList())
                listener.OnScrolled(this, 0, dy);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Observers = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public bool HasStableIds { get; set; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            public virtual long GetItemId(int position)
            {
                return -1;
            }

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            void Changed()
            {
                foreach (var view in Observers.ToList())
                    view.RequestRebind();
            }

            public void NotifyDataSetChanged() => Changed();

            /// <summary>
            /// Every insert, removal or change rebinds the whole list here, while Android updates
            /// only the positions that were named.
            /// </summary>
            public void NotifyItemInserted(int position) => Changed();

            public void NotifyItemRemoved(int position) => Changed();

            public void NotifyItemChanged(int position) => Changed();

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed();

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.Exception("IllegalArgumentException: itemView may not be null");
            }

            public Android.Views.View ItemView { get; }

            internal int Position = -1;

            public int AdapterPosition => Position;

            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView;

            protected LayoutManager()
            {
            }

            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public int Width => RecyclerView?.Width ?? 0;

            public int Height => RecyclerView?.Height ?? 0;

            public int PaddingLeft => RecyclerView?.PaddingLeft ?? 0;

            public int PaddingTop => RecyclerView?.PaddingTop ?? 0;

            public int PaddingRight => RecyclerView?.PaddingRight ?? 0;

            public int PaddingBottom => RecyclerView?.PaddingBottom ?? 0;

            public virtual LayoutParams GenerateDefaultLayoutParams()
            {
                return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            }

            public virtual LayoutParams GenerateLayoutParams(Context c, IAttributeSet attrs)
            {
                return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            }

            public virtual LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams lp)
            {
                return new LayoutParams(lp);
            }

            public virtual bool CanScrollHorizontally()
            {
                return false;
            }

            public virtual bool CanScrollVertically()
            {
                return false;
            }
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration()
            {
            }

            protected ItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        public abstract class SmoothScroller : Java.Lang.Object
        {
            public interface IScrollVectorProvider : IJavaObject
            {
                Android.Graphics.PointF ComputeScrollVectorForPosition(int targetPosition);
            }
        }
    }
}

namespace Android.Support.Design.Internal
{
    using View = Android.Views.View;

    /// <summary>One tab of a bottom navigation bar: its id is the menu item's, its text the title.</summary>
    public class BottomNavigationItemView : FrameLayout
    {
        readonly TextView label;

        internal BottomNavigationItemView(Context context, MenuItemImpl item) : base(context)
        {
            ItemData = item;
            Id = item.ItemId;
            label = new TextView(context);
            AddView(label);
            Update();
        }

        public MenuItemImpl ItemData { get; }

        public int LabelVisibilityMode { get; private set; } = -1;

        public bool Checked { get; private set; }

        internal void Update()
        {
            label.Text = ItemData.Title ?? string.Empty;
            Visibility = ItemData.IsVisible ? ViewStates.Visible : ViewStates.Gone;
            Checked = ItemData.IsChecked;
        }

        public void SetChecked(bool isChecked)
        {
            Checked = isChecked;
        }

        public void SetLabelVisibilityMode(int mode)
        {
            LabelVisibilityMode = mode;
        }
    }

    public class BottomNavigationMenuView : ViewGroup
    {
        bool mShiftingMode = true;

        internal BottomNavigationMenuView(Context context) : base(context)
        {
        }

        internal bool ShiftingMode => mShiftingMode;

        public void UpdateMenuView()
        {
            foreach (var item in Children.OfType<BottomNavigationItemView>())
                item.Update();
        }
    }
}

namespace Android.Support.Design.Widget
{
    using View = Android.Views.View;

    /// <summary>
    /// A bar of tabs from its app:menu; a tap on a tab fires NavigationItemSelected and, unless
    /// the handler sets Handled = false, checks that item.
    /// </summary>
    public class BottomNavigationView : FrameLayout
    {
        readonly MenuBuilder menu;
        readonly Android.Support.Design.Internal.BottomNavigationMenuView menuView;

        public BottomNavigationView(Context context) : this(context, null)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            menu = new MenuBuilder(context);
            menuView = new Android.Support.Design.Internal.BottomNavigationMenuView(context);
            AddView(menuView);
            var menuRes = (attrs as XmlAttributeSet)?.Get("menu");
            if (menuRes != null)
                LayoutBuilder.InflateMenu(context, AppResources.Reference(menuRes), menu);
            if (menu.Items.Count > 0 && !menu.Items.Any(i => i.IsChecked))
                menu.Items[0].SetCheckedState(true);
            foreach (var item in menu.Items)
            {
                var itemView = new Android.Support.Design.Internal.BottomNavigationItemView(context, item);
                itemView.Click += (s, e) => Select(item);
                menuView.AddView(itemView);
            }
            menu.Changed += menuView.UpdateMenuView;
        }

        public IMenu Menu => menu;

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        void Select(MenuItemImpl item)
        {
            var args = new NavigationItemSelectedEventArgs(true, item);
            NavigationItemSelected?.Invoke(this, args);
            if (!args.Handled)
                return;
            foreach (var other in menu.Items)
                other.SetCheckedState(other == item);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }
    }

    public class ScrimInsetsFrameLayout : FrameLayout
    {
        public ScrimInsetsFrameLayout(Context context) : base(context)
        {
        }

        public ScrimInsetsFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>A drawer's navigation panel; its app:headerLayout is inflated into it.</summary>
    public class NavigationView : ScrimInsetsFrameLayout
    {
        public NavigationView(Context context) : base(context)
        {
        }

        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var header = (attrs as XmlAttributeSet)?.Get("headerLayout");
            if (header != null)
                LayoutInflater.From(context).Inflate(AppResources.Reference(header), this, true);
        }
    }

    /// <summary>Tabs titled by a view pager's pages; a tap on a tab selects its page.</summary>
    public class TabLayout : HorizontalScrollView
    {
        Android.Support.V4.View.ViewPager pager;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// autoRefresh is ignored, and tabs are built once from the current adapter. Unlike
        /// Android, the tabs are not rebuilt when the adapter changes, and the selected tab does
        /// not follow page changes.
        /// </summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager, bool autoRefresh)
        {
            pager = viewPager;
            RemoveAllViews();
            var adapter = viewPager?.Adapter;
            if (adapter == null)
                return;
            for (int i = 0; i < adapter.Count; i++)
            {
                int position = i;
                var tab = new TextView(Context) { Id = AndroidIds.Text1, Text = adapter.GetPageTitleFormatted(i)?.ToString() ?? string.Empty };
                tab.Click += (s, e) => pager.SetCurrentItem(position, true);
                AddView(tab);
            }
        }
    }

    public class TextInputLayout : LinearLayout
    {
        readonly TextView errorView;

        public TextInputLayout(Context context) : this(context, null)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            errorView = new TextView(context) { Id = AndroidIds.TextInputError, Visibility = ViewStates.Gone };
            AddView(errorView);
            Hint = (attrs as XmlAttributeSet)?.Get("hint");
        }

        public string Hint { get; set; }

        public bool ErrorEnabled
        {
            get => errorView.Visibility == ViewStates.Visible;
            set => errorView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }

        public string Error
        {
            get => errorView.Text;
            set
            {
                errorView.Text = value ?? string.Empty;
                if (!string.IsNullOrEmpty(value))
                    ErrorEnabled = true;
            }
        }

        public override void AddView(Android.Views.View child, int index, ViewGroup.LayoutParams @params)
        {
            base.AddView(child, child == errorView ? index : Math.Max(0, ChildCount - 1), @params);
        }
    }
}

namespace Android.Support.Constraints
{
    using View = Android.Views.View;

    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
