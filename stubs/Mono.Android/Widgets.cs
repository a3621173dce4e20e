// Stand-in for the Android host (Mono.Android and the Android support libraries): Android.Widget.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android widget classes by keeping their state in plain fields and raising their
    /// events directly, so that layouts inflated from XML attribute sets, and code that sets text,
    /// checks boxes or picks spinner items, can run without a device. Text changes raise the three
    /// text-watcher events in order. Compound buttons raise CheckedChange only when the state
    /// actually changes. Adapter views rebuild their single child, and report the selection, from a
    /// task queued on the main looper.
    /// </summary>
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>Shows its text in AndroidHost.Toasts.</summary>
    public class Toast : Java.Lang.Object
    {
        Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }

        public ToastLength Duration { get; }

        /// <summary>
        /// The context is ignored here, and Show only passes the toast to AndroidHost, whereas
        /// Android displays it on screen for the chosen duration.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text, duration);
        }

        public void Show()
        {
            Android.App.AndroidHost.ShowToast(this);
        }
    }

    /// <summary>
    /// Keeps its text; setting it (Text, TextFormatted, SetText) fires BeforeTextChanged,
    /// TextChanged and AfterTextChanged as Android's text watchers are called.
    /// </summary>
    public class TextView : View
    {
        string text = string.Empty;
        Java.Lang.ICharSequence formatted;
        Color textColor = Color.Black;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ReadXml(attrs);
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            ReadXml(attrs);
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ReadXml(attrs);
        }

        void ReadXml(IAttributeSet attrs)
        {
            if (!(attrs is Android.App.XmlAttributeSet xml))
                return;
            var value = xml.GetAndroid("text");
            if (value != null)
                text = Android.App.AppResources.ResolveText(value);
            value = xml.GetAndroid("hint");
            if (value != null)
                Hint = Android.App.AppResources.ResolveText(value);
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Text
        {
            get => text;
            set => SetText(value, BufferType.Normal);
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => formatted ?? new Java.Lang.String(text);
            set => SetText(value, BufferType.Normal);
        }

        public string Hint { get; set; }

        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

        public InputTypes InputType { get; set; }

        public int MaxWidth { get; private set; } = int.MaxValue;

        public int MaxLines { get; private set; } = int.MaxValue;

        public int MinLines { get; private set; }

        public float TextSize { get; private set; } = 28f;

        public int CurrentTextColor => textColor;

        public Color HintTextColor { get; private set; } = Color.Gray;

        public bool CursorVisible { get; private set; } = true;

        public TextPaint Paint { get; } = new TextPaint();

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>
        /// The buffer type is ignored in this stub, unlike Android, which uses it to choose what
        /// kind of text buffer the view keeps; both overloads end in Change.
        /// </summary>
        public void SetText(string value, BufferType type)
        {
            Change(value ?? string.Empty, null);
        }

        public void SetText(Java.Lang.ICharSequence value, BufferType type)
        {
            Change(value?.ToString() ?? string.Empty, value);
        }

        void Change(string value, Java.Lang.ICharSequence richText)
        {
            var old = text;
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, value.Length));
            text = value;
            formatted = richText;
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new SpannableStringBuilder(value)));
        }

        /// <summary>The keyboard's action key (Done, Next, Search, Send) on this field.</summary>
        public void OnEditorAction(ImeAction actionCode)
        {
            // This stub only raises EditorAction, with no key event, and ignores whether a handler
            // set Handled. Android instead moves focus for Next and closes the keyboard for Done
            // when no listener handles the action.
            EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));
        }

        public void SetTextColor(Color color)
        {
            textColor = color;
        }

        public void SetHintTextColor(Color color)
        {
            HintTextColor = color;
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);
            Paint.TextSize = TextSize;
        }

        public void SetMaxWidth(int maxPixels)
        {
            MaxWidth = maxPixels;
        }

        public void SetMaxLines(int maxLines)
        {
            MaxLines = maxLines;
        }

        public void SetMinLines(int minLines)
        {
            MinLines = minLines;
        }

        public void SetCursorVisible(bool visible)
        {
            CursorVisible = visible;
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }

    /// <summary>Keeps its checked state; a click toggles it and a change fires CheckedChange.</summary>
    public class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            isChecked = (attrs as Android.App.XmlAttributeSet)?.GetAndroid("checked") == "true";
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle()
        {
            Checked = !Checked;
        }

        /// <summary>
        /// Here a disabled button does nothing and returns false, and an enabled one always returns
        /// true. In Android, performClick toggles the button and calls the click listener even when
        /// the view is disabled, because the enabled check happens only on touch.
        /// </summary>
        public override bool PerformClick()
        {
            if (!Enabled)
                return false;
            Toggle();
            base.PerformClick();
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var src = Android.App.AppResources.Reference((attrs as Android.App.XmlAttributeSet)?.GetAndroid("src"));
            if (src != 0)
                Drawable = Resources.GetDrawable(src, null);
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
        {
        }

        public Drawable Drawable { get; private set; }

        public Color? ColorFilter { get; private set; }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }

        public void SetImageResource(int resId)
        {
            Drawable = Resources.GetDrawable(resId, null);
        }

        public void SetColorFilter(Color color)
        {
            ColorFilter = color;
        }

        public void ClearColorFilter()
        {
            ColorFilter = null;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Indeterminate { get; set; }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ReadXml(attrs);
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            ReadXml(attrs);
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ReadXml(attrs);
        }

        void ReadXml(IAttributeSet attrs)
        {
            if ((attrs as Android.App.XmlAttributeSet)?.GetAndroid("orientation") == "vertical")
                Orientation = Orientation.Vertical;
        }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public float Weight;

            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }

    /// <summary>An adapter of list items; observers (spinners) rebuild when it changes.</summary>
    public abstract class BaseAdapter : Java.Lang.Object
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public virtual bool IsEmpty => Count == 0;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent);
        }

        public virtual void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }

        public virtual void NotifyDataSetInvalidated()
        {
            Changed?.Invoke();
        }
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly int resource;
        readonly int textViewResourceId;
        readonly List<object> items = new List<object>();

        public ArrayAdapter(Context context, int resource, int textViewResourceId)
        {
            Context = context;
            this.resource = resource;
            this.textViewResourceId = textViewResourceId;
        }

        public Context Context { get; }

        public override int Count => items.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return items[position] as Java.Lang.Object;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            var text = textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(textViewResourceId);
            if (text != null)
                text.Text = items[position]?.ToString();
            return view;
        }
    }

    /// <summary>
    /// Shows the adapter's view for the selected item as its child; a new selection fires
    /// ItemSelected from the main looper, as Android does after layout.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        BaseAdapter adapter;
        int selected = -1;
        int notified = -1;
        bool layoutPending;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                    adapter.Changed -= OnDataChanged;
                adapter = value;
                if (adapter != null)
                    adapter.Changed += OnDataChanged;
                selected = adapter != null && adapter.Count > 0 ? 0 : -1;
                notified = -1;
                ScheduleLayout();
            }
        }

        public int SelectedItemPosition => selected;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public void SetSelection(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count)
                return;
            selected = position;
            ScheduleLayout();
        }

        public void SetSelection(int position, bool animate)
        {
            SetSelection(position);
        }

        void OnDataChanged()
        {
            int count = adapter.Count;
            if (selected >= count)
                selected = count - 1;
            if (selected < 0 && count > 0)
                selected = 0;
            ScheduleLayout();
        }

        void ScheduleLayout()
        {
            if (layoutPending)
                return;
            layoutPending = true;
            Looper.MainLooper.Enqueue(Layout, 0);
        }

        void Layout()
        {
            layoutPending = false;
            var old = GetChildAt(0);
            RemoveAllViews();
            if (adapter != null && selected >= 0 && selected < adapter.Count)
            {
                var view = adapter.GetView(selected, old, this);
                if (view.ParentGroup != null)
                    view.ParentGroup.RemoveView(view);
                AddView(view);
            }
            if (selected != notified)
            {
                notified = selected;
                if (selected >= 0)
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(0), selected, adapter.GetItemId(selected)));
            }
        }

        /// <summary>What opening the drop-down and picking an item does: a view for each item, then the selection.</summary>
        internal void ChooseItem(int position)
        {
            if (adapter == null)
                return;
            for (int i = 0; i < adapter.Count; i++)
                adapter.GetDropDownView(i, null, this);
            SetSelection(position);
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AbsSpinner : AdapterView
    {
        protected AbsSpinner(Context context) : base(context)
        {
        }

        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
