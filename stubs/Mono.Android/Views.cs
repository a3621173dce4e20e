// Stand-in for the Android host (Mono.Android and the Android support libraries): Android.Views (with Animations and InputMethods), Android.Util.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        HorizontalGravityMask = 7,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        VerticalGravityMask = 112,
        Center = 17,
        Start = 8388611,
        End = 8388613,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int)0x80000000),
    }

    [Flags]
    public enum SoftInput
    {
        AdjustNothing = 0x30,
        AdjustPan = 0x20,
        AdjustResize = 0x10,
        StateHidden = 0x2,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        DrawsSystemBarBackgrounds = unchecked((int)0x80000000),
    }

    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Mask = 255,
    }

    public sealed class Gravity : Java.Lang.Object
    {
        public static GravityFlags GetAbsoluteGravity(GravityFlags gravity, LayoutDirection layoutDirection)
        {
            int g = (int)gravity;
            if ((g & 0x800000) == 0)
                return gravity;
            bool rtl = layoutDirection == LayoutDirection.Rtl;
            int result = g & ~0x800000 & ~7;
            int side = g & 7;
            if (side == 3)
                result |= rtl ? 5 : 3;
            else if (side == 5)
                result |= rtl ? 3 : 5;
            else
                result |= side;
            return (GravityFlags)result;
        }
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x;
        readonly float y;

        public MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        public float GetX() => x;

        public float GetY() => y;
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        public ContextThemeWrapper(Context context, int themeResId) : base(context)
        {
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>A window's root: activities and dialogs put their content in it.</summary>
    public class Window : Java.Lang.Object
    {
        internal readonly Android.Widget.FrameLayout Content;

        internal Window(Context context)
        {
            Content = new Android.Widget.FrameLayout(context) { Id = Android.App.AndroidIds.Content };
        }

        public Color StatusBarColor { get; private set; }

        WindowManagerFlags flags;

        SoftInput softInputMode;

        public void SetStatusBarColor(Color color)
        {
            StatusBarColor = color;
        }

        /// <summary>
        /// Only records the flags; the window shows no change, unlike Android.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags)
        {
            this.flags |= flags;
        }

        /// <summary>
        /// Only stores the mode; nothing resizes or pans, unlike Android.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode)
        {
            softInputMode = mode;
        }
    }

    /// <summary>
    /// A view keeps its state (visibility, enabled, focus, tag, listeners) and fires its
    /// listeners and events when PerformClick/PerformLongClick are called. It draws nothing.
    /// </summary>
    public class View : Java.Lang.Object
    {
        Context context;
        ViewStates visibility = ViewStates.Visible;
        bool enabled = true;
        bool focused;
        IOnClickListener clickListener;
        ViewTreeObserver observer;
        int measuredWidth;
        int measuredHeight;

        internal ViewGroup ParentGroup;
        internal string LayoutGravity;

        public View(Context context)
        {
            this.context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            ApplyXml(attrs);
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal void AttachContext(Context context)
        {
            this.context = context;
        }

        internal bool XmlApplied;

        /// <summary>android:id, visibility, enabled, clickable, focusable and background of the element.</summary>
        internal void ApplyXml(IAttributeSet attrs)
        {
            XmlApplied = true;
            if (!(attrs is Android.App.XmlAttributeSet xml))
                return;
            var id = xml.GetAndroid("id");
            if (id != null)
                Id = Android.App.AppResources.Reference(id);
            var visibility = xml.GetAndroid("visibility");
            if (visibility != null)
                this.visibility = Android.App.LayoutBuilder.ParseVisibility(visibility);
            if (xml.GetAndroid("enabled") == "false")
                enabled = false;
            if (xml.GetAndroid("clickable") != null)
                Clickable = xml.GetAndroid("clickable") == "true";
            if (xml.GetAndroid("focusable") == "false")
                Focusable = false;
            var background = Android.App.AppResources.Reference(xml.GetAndroid("background"));
            if (background != 0)
                Background = Resources.GetDrawable(background, null);
        }

        public Context Context => context;

        public Android.Content.Res.Resources Resources => Android.Content.Res.Resources.App;

        public int Id { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility
        {
            get => visibility;
            set => visibility = value;
        }

        public virtual bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; } = true;

        public bool FocusableInTouchMode { get; set; }

        public bool Selected { get; set; }

        public float Alpha { get; set; } = 1f;

        public Drawable Background { get; set; }

        public Color BackgroundColor { get; private set; }

        public int Left { get; internal set; }

        public int Top { get; internal set; }

        public int Width { get; internal set; }

        public int Height { get; internal set; }

        public int Right => Left + Width;

        public int Bottom => Top + Height;

        public int ScrollX { get; internal set; }

        public int ScrollY { get; internal set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int PaddingStart => PaddingLeft;

        public int PaddingEnd => PaddingRight;

        /// <summary>
        /// Always left to right here; Android resolves the direction from the view, its parent and
        /// the locale, so PaddingStart and PaddingEnd map to left and right only in that case.
        /// </summary>
        public LayoutDirection LayoutDirection => LayoutDirection.Ltr;

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent => ParentGroup;

        public View RootView
        {
            get
            {
                View view = this;
                while (view.ParentGroup != null)
                    view = view.ParentGroup;
                return view;
            }
        }

        /// <summary>
        /// Always null here; Android gives the window's token while the view is attached.
        /// </summary>
        public IBinder WindowToken => null;

        public ViewTreeObserver ViewTreeObserver => observer ?? (observer = new ViewTreeObserver());

        public int MeasuredWidth => measuredWidth;

        public int MeasuredHeight => measuredHeight;

        public virtual bool HasFocus => focused;

        EventHandler click;
        EventHandler<LongClickEventArgs> longClick;

        /// <summary>Adding a handler makes the view clickable, as setting a listener does.</summary>
        public event EventHandler Click
        {
            add { click += value; Clickable = true; }
            remove => click -= value;
        }

        public event EventHandler<LongClickEventArgs> LongClick
        {
            add { longClick += value; LongClickable = true; }
            remove => longClick -= value;
        }

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetOnClickListener(IOnClickListener listener)
        {
            clickListener = listener;
            if (listener != null)
                Clickable = true;
        }

        /// <summary>Runs the click listener and the Click event, as a tap does.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled)
                return false;
            bool handled = false;
            if (clickListener != null)
            {
                clickListener.OnClick(this);
                handled = true;
            }
            if (click != null)
            {
                click(this, EventArgs.Empty);
                handled = true;
            }
            return handled;
        }

        public virtual bool PerformLongClick()
        {
            if (!Enabled || longClick == null)
                return false;
            var args = new LongClickEventArgs(true);
            longClick(this, args);
            return args.Handled;
        }

        /// <summary>
        /// Always false here, even for a clickable view; Android's default handles the touch for
        /// clickable views, returning true, and performs the click on release.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        public bool RequestFocus()
        {
            if (!Focusable || visibility != ViewStates.Visible)
                return false;
            foreach (var other in Android.App.AndroidHost.Descendants(RootView).Where(v => v != this && v.focused))
                other.SetFocused(false);
            SetFocused(true);
            return true;
        }

        public void ClearFocus()
        {
            SetFocused(false);
        }

        void SetFocused(bool value)
        {
            if (focused == value)
                return;
            focused = value;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, value));
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return FindViewTraversal(id) as T;
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        internal virtual IEnumerable<View> ShownChildren => Enumerable.Empty<View>();

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public virtual void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        public bool Post(Action action)
        {
            Looper.MainLooper.Enqueue(action, 0);
            return true;
        }

        /// <summary>
        /// Empty here, so no layout pass follows; Android schedules a new measure and layout of the
        /// tree.
        /// </summary>
        public void Invalidate()
        {
        }

        /// <summary>
        /// Ignores the animation; Android starts it on the view.
        /// </summary>
        public void RequestLayout()
        {
        }

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
        }

        /// <summary>
        /// Always false here; Android checks the view's actual scroll range.
        /// </summary>
        public virtual bool CanScrollVertically(int direction)
        {
            return false;
        }

        /// <summary>
        /// Only calls OnMeasure; Android's measure also caches results and checks that
        /// SetMeasuredDimension was called.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// Takes the spec size whatever the mode. Android's default uses the suggested minimum size
        /// for Unspecified, so a spec of size 0 with Unspecified gives 0 here but the minimum
        /// there.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            this.measuredWidth = measuredWidth;
            this.measuredHeight = measuredHeight;
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual IParcelable OnSaveInstanceState()
        {
            return BaseSavedState.EmptyState;
        }

        protected virtual void OnRestoreInstanceState(IParcelable state)
        {
        }

        public override string ToString()
        {
            return GetType().Name + (Id != 0 ? "#" + Android.App.AndroidHost.IdName(Id) : string.Empty);
        }

        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & ~ModeMask) | ((int)mode & ModeMask);
            }

            public static MeasureSpecMode GetMode(int measureSpec)
            {
                return (MeasureSpecMode)(measureSpec & ModeMask);
            }

            public static int GetSize(int measureSpec)
            {
                return measureSpec & ~ModeMask;
            }
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus)
            {
                Handled = handled;
                HasFocus = hasFocus;
            }

            public bool Handled { get; set; }

            public bool HasFocus { get; }
        }

        public class BaseSavedState : Java.Lang.Object, IParcelable
        {
            internal static readonly BaseSavedState EmptyState = new BaseSavedState((IParcelable)null);

            public BaseSavedState(IParcelable superState)
            {
                SuperState = superState;
            }

            /// <summary>
            /// Ignores the parcel, so SuperState stays null; Android reads the super state from it.
            /// </summary>
            public BaseSavedState(Parcel source)
            {
            }

            public IParcelable SuperState { get; }

            public virtual int DescribeContents()
            {
                return 0;
            }

            /// <summary>
            /// Writes nothing; Android writes the super state into the parcel.
            /// </summary>
            public virtual void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
            {
            }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        IViewParent IViewParent.Parent => Parent;

        public int ChildCount => children.Count;

        public Android.Animation.LayoutTransition LayoutTransition { get; set; }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        public int IndexOfChild(View child)
        {
            return children.IndexOf(child);
        }

        public virtual void AddView(View child)
        {
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
        {
            AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        }

        public virtual void AddView(View child, int width, int height)
        {
            AddView(child, -1, new LayoutParams(width, height));
        }

        public virtual void AddView(View child, LayoutParams @params)
        {
            AddView(child, -1, @params);
        }

        /// <summary>
        /// Throws a plain Java.Lang.Exception carrying the message, where Android throws
        /// IllegalStateException, so catches of that type will not match here.
        /// </summary>
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.ParentGroup != null)
                throw new Java.Lang.Exception("IllegalStateException: The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            child.ParentGroup = this;
            if (index < 0 || index > children.Count)
                children.Add(child);
            else
                children.Insert(index, child);
            OnChildrenChanged();
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        public virtual void RemoveView(View view)
        {
            int index = children.IndexOf(view);
            if (index >= 0)
                RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            if (index < 0 || index >= children.Count)
                return;
            children[index].ParentGroup = null;
            children.RemoveAt(index);
            OnChildrenChanged();
        }

        public virtual void RemoveViews(int start, int count)
        {
            for (int i = Math.Min(children.Count, start + count) - 1; i >= start; i--)
            {
                children[i].ParentGroup = null;
                children.RemoveAt(i);
            }
            OnChildrenChanged();
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in children)
                child.ParentGroup = null;
            children.Clear();
            OnChildrenChanged();
        }

        internal virtual void OnChildrenChanged()
        {
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in children.ToList())
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal IReadOnlyList<View> Children => children;

        internal override IEnumerable<View> ShownChildren => children;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public int Width;
            public int Height;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source)
            {
                Width = source.Width;
                Height = source.Height;
            }

            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin;
            public int TopMargin;
            public int RightMargin;
            public int BottomMargin;

            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
            }

            protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }

    /// <summary>An invisible placeholder; Inflate() replaces it in its parent by the layout it names.</summary>
    public sealed class ViewStub : View
    {
        public ViewStub(Context context) : base(context)
        {
            Visibility = ViewStates.Gone;
        }

        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Visibility = ViewStates.Gone;
            var xml = attrs as Android.App.XmlAttributeSet;
            LayoutResource = Android.App.AppResources.Reference(xml?.GetAndroid("layout"));
            InflatedId = Android.App.AppResources.Reference(xml?.GetAndroid("inflatedId"));
        }

        public int LayoutResource { get; set; }

        internal int InflatedId { get; set; }

        /// <summary>
        /// Failures raise a plain Java.Lang.Exception here, where Android throws
        /// IllegalStateException or IllegalArgumentException.
        /// </summary>
        public View Inflate()
        {
            var parent = ParentGroup ?? throw new Java.Lang.Exception("IllegalStateException: ViewStub must have a non-null ViewGroup viewParent");
            if (LayoutResource == 0)
                throw new Java.Lang.Exception("IllegalArgumentException: ViewStub must have a valid layoutResource");
            var view = LayoutInflater.From(Context).Inflate(LayoutResource, parent, false);
            if (InflatedId != 0)
                view.Id = InflatedId;
            int index = parent.IndexOfChild(this);
            parent.RemoveViewAt(index);
            parent.AddView(view, index, LayoutParameters ?? view.LayoutParameters);
            return view;
        }
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();

        /// <summary>
        /// Runs the listener once, on the next main-looper turn, if it is still registered then;
        /// Android calls it after every global layout until it is removed.
        /// </summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
        {
            listeners.Add(listener);
            Looper.MainLooper.Enqueue(() =>
            {
                if (listeners.Contains(listener))
                    listener.OnGlobalLayout();
            }, 0);
        }

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
        {
            listeners.Remove(listener);
        }

        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }
    }

    /// <summary>Builds views from the app's layout XML (see Android.App.LayoutBuilder).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public Context Context => context;

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return Android.App.LayoutBuilder.Inflate(context, resource, root, attachToRoot);
        }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        View ActionView { get; }
        Drawable Icon { get; }
        bool IsChecked { get; }
        bool CollapseActionView();
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
        IMenuItem SetTitle(string title);
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenuItemOnMenuItemClickListener : IJavaObject
    {
        bool OnMenuItemClick(IMenuItem item);
    }

    /// <summary>Reads the app's menu XML into a menu (see Android.App.LayoutBuilder).</summary>
    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;

        public MenuInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Works only when the menu is a MenuBuilder from the support library and throws
        /// InvalidCastException for any other IMenu, while Android accepts any menu.
        /// </summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            Android.App.LayoutBuilder.InflateMenu(context, menuRes, (Android.Support.V7.View.Menu.MenuBuilder)menu);
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        internal Animation(int resourceId)
        {
            ResourceId = resourceId;
        }

        internal int ResourceId { get; }
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// Only records the resource id and reads no animation XML, unlike Android, which parses
        /// the resource.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            return new Animation(id);
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
    }

    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        /// <summary>
        /// Always returns true and hides nothing; Android hides the keyboard and returns false when
        /// the request could not be made.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, int flags)
        {
            return true;
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    /// <summary>
    /// Fixed values here (density 2, scaled density 2, 320 dpi) whatever the screen; Android reads
    /// them from the device, so ApplyDimension turns 10 dip into 20 px here on every screen.
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; } = 2f;

        internal float ScaledDensity { get; } = 2f;

        internal float Xdpi { get; } = 320f;
    }

    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip:
                    return value * metrics.Density;
                case ComplexUnitType.Sp:
                    return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt:
                    return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In:
                    return value * metrics.Xdpi;
                case ComplexUnitType.Mm:
                    return value * metrics.Xdpi / 25.4f;
                default:
                    return value;
            }
        }
    }
}
