/*
 * A vertical LinearLayout whose first child is an inflated header with a title and an arrow icon;
 * every later child is content that is shown only while expanded. Tapping the header toggles
 * IsExpanded when the view is enabled and AllowUIAction is true. Any change to IsExpanded,
 * AllowUIAction or ShowTitle calls UpdateContents, which sets the header, arrow and content
 * visibilities and then animates the layout height from its current value to the expanded or
 * collapsed height. The AddView overrides hide new content while collapsed, and the remove
 * overrides protect child 0 so the header cannot be removed. BeforeExpansionChange and
 * AfterExpansionChange bracket the height animation, while OnExpansionChange fires straight from
 * the IsExpanded setter.
 */
using System;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Views.Listeners;
using V4Content = Android.Support.V4.Content;

namespace Xray.Droid.UI.Views
{
    public class ExpandableTitleEntryView : LinearLayout
    {
        private bool showTitle = true;
        private bool allowUIAction = true;
        private string titleText = string.Empty;

        // Internal parts
        private LinearLayout rootView;
        private RelativeLayout headerContainer;
        private TextView title;
        private ImageView expandIcon;

        /// <summary>
        /// Read by UpdateContents and UpdateChild to decide whether content children are Visible or
        /// Gone.
        /// </summary>
        private bool isExpanded = false;

        /// <summary>
        /// Passed to BeforeExpansionChange; Expanding means isExpanded was true when UpdateContents
        /// ran.
        /// </summary>
        public enum ExpansionAction
        {
            Expanding,
            Contracting
        }

        private EventHandler<bool> onExpansionChange;
        private EventHandler<ExpansionAction> beforeExpansionChange;
        private EventHandler<bool> afterExpansionChange;

        #region Public Properties
        public string Title
        {
            get { return titleText; }
            set
            {
                titleText = value;
                if (title != null)
                {
                    title.Text = titleText;
                }
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                // Fires on every assignment, including one that keeps the same value, and before
                // the height animation has finished.
                UpdateContents();
                onExpansionChange?.Invoke(this, isExpanded);
            }
        }

        public bool AllowUIAction
        {
            get { return allowUIAction; }
            set
            {
                allowUIAction = value;
                // Re-runs UpdateContents, including its height animation and the Before and After
                // events, even though isExpanded is unchanged.
                UpdateContents();
            }
        }

        public bool ShowTitle
        {
            get { return showTitle; }
            set
            {
                showTitle = value;
                UpdateContents();
            }
        }

        #endregion

        #region Constructors

        public ExpandableTitleEntryView(Context context) : base(context)
        {
            Setup();
        }

        public ExpandableTitleEntryView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Attributes are read before Setup, so the title text and initial expansion are
            // already in the fields when the header is inflated.
            ProcessAttrs(attrs, 0, 0);
            Setup();
        }

        public ExpandableTitleEntryView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            ProcessAttrs(attrs, defStyleAttr, 0);
            Setup();
        }

        public ExpandableTitleEntryView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ProcessAttrs(attrs, defStyleAttr, defStyleRes);
            Setup();
        }

        #endregion

        #region Events

        public event EventHandler<bool> OnExpansionChange
        {
            add
            {
                if (onExpansionChange == null || !onExpansionChange.GetInvocationList().Contains(value))
                {
                    onExpansionChange += value;
                }
            }
            remove
            {
                onExpansionChange -= value;
            }
        }

        public event EventHandler<ExpansionAction> BeforeExpansionChange
        {
            add
            {
                if (beforeExpansionChange == null || !beforeExpansionChange.GetInvocationList().Contains(value))
                {
                    beforeExpansionChange += value;
                }
            }
            remove
            {
                beforeExpansionChange -= value;
            }
        }

        public event EventHandler<bool> AfterExpansionChange
        {
            add
            {
                if (afterExpansionChange == null || !afterExpansionChange.GetInvocationList().Contains(value))
                {
                    afterExpansionChange += value;
                }
            }
            remove
            {
                afterExpansionChange -= value;
            }
        }

        #endregion

        #region Methods

        #region Setup
        private void ProcessAttrs(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            var attrArray = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.ExpandableTitledEntryView, defStyleAttr, defStyleRes);
            if (attrArray != null)
            {
                // Each attribute has its own try with a fallback equal to the field's default;
                // isExpanded is written directly, so OnExpansionChange does not fire for the
                // initial state.
                try { titleText = attrArray.GetString(Resource.Styleable.ExpandableTitledEntryView_expander_title); } catch { titleText = string.Empty; }
                try { isExpanded = attrArray.GetBoolean(Resource.Styleable.ExpandableTitledEntryView_expander_expand, false); } catch { isExpanded = false; }
                try { showTitle = attrArray.GetBoolean(Resource.Styleable.ExpandableTitledEntryView_expander_show_title, true); } catch { showTitle = true; }
                try { allowUIAction = attrArray.GetBoolean(Resource.Styleable.ExpandableTitledEntryView_allow_ui_action, true); } catch { allowUIAction = true; }
                // The TypedArray is handed back here and must not be read afterwards.
                attrArray.Recycle();
            }
        }

        private void Setup()
        {
            Orientation = Orientation.Vertical;
            // LayoutTransition animates the children's visibility changes.
            LayoutTransition = new LayoutTransition();

            LayoutInflater inflater = LayoutInflater.From(Context);
            // With attachToRoot true, Inflate adds the layout to this view through the AddView
            // overrides and returns this view itself; the header lands at index 0, so UpdateChild
            // leaves it visible.
            rootView = inflater.Inflate(Resource.Layout.layout_expandable, this, true) as LinearLayout;
            headerContainer = rootView.FindViewById<RelativeLayout>(Resource.Id.exp_header_container);
            title = rootView.FindViewById<TextView>(Resource.Id.exp_title);
            expandIcon = rootView.FindViewById<ImageView>(Resource.Id.exp_expander_image);

            title.Text = titleText;

            // Programmatic assignments to IsExpanded bypass this check; only header taps respect
            // Enabled and AllowUIAction.
            headerContainer.Click += (sender, clickArgs) =>
            {
                if (Enabled && allowUIAction)
                {
                    IsExpanded = !isExpanded;
                }
            };

            // Applies the initial state read from the attributes; while LayoutParameters is still
            // null, as before the view joins a parent, only the visibilities are set.
            UpdateContents();
        }

        private int GetExpandedHeight()
        {
            // Starts from the extension's full height; when the title is hidden, the header's
            // measured height is taken off so that only content counts.
            int currentGroupHeight = this.GetFullHeight();

            if (!showTitle)
            {
                ViewStates currentVisibility = headerContainer.Visibility;
                headerContainer.Visibility = ViewStates.Visible;

                // Measures the header at no more than its current width, with a height spec of 0
                // (UNSPECIFIED), so it reports its natural height.
                int myWidthSpec = MeasureSpec.MakeMeasureSpec(headerContainer.Width, MeasureSpecMode.AtMost);
                headerContainer.Measure(myWidthSpec, 0);

                currentGroupHeight -= headerContainer.MeasuredHeight;
                // Restores the visibility that UpdateContents set, so the temporary Visible never
                // lasts; for example, a full height of 300 and a header of 48 give 252.
                headerContainer.Visibility = currentVisibility;
            }

            return currentGroupHeight;
        }

        private void UpdateContents()
        {
            int currentHeight = Height;
            // The collapsed target is child 0's current height, that is, the header's.
            int newHeight = isExpanded ? GetExpandedHeight() : GetChildAt(0).Height;

            ViewStates chtvis = showTitle ? ViewStates.Visible : ViewStates.Gone;
            ViewStates arrowvis = allowUIAction ? ViewStates.Visible : ViewStates.Gone;
            ViewStates chivis = isExpanded ? ViewStates.Visible : ViewStates.Gone;
            int resid = isExpanded ? Resource.Drawable.slight_arrow_up_cyan : Resource.Drawable.slight_arrow_down_cyan;
            Drawable arrow = V4Content.ContextCompat.GetDrawable(Context, resid);
            // Captured now, so BeforeExpansionChange reports the direction that started this
            // animation.
            ExpansionAction action = isExpanded ? ExpansionAction.Expanding : ExpansionAction.Contracting;

            headerContainer.Visibility = chtvis;
            expandIcon.SetImageDrawable(arrow);
            expandIcon.Visibility = arrowvis;
            // Starts at 1 so the header keeps the visibility set just above.
            for (int i = 1; i < ChildCount; i++)
            {
                GetChildAt(i).Visibility = chivis;
            }

            // Without LayoutParameters there is no height to animate, so only the visibilities
            // change and neither BeforeExpansionChange nor AfterExpansionChange fires.
            ViewGroup.LayoutParams initialParams = null; if ((initialParams = LayoutParameters) != null)
            {
                // For example, a current height of 48 and a target of 300 animate 48 to 300 over
                // 500 ms, and each frame writes its value to LayoutParameters.Height.
                ValueAnimator heightAnimator = ValueAnimator.OfInt(currentHeight, newHeight);
                heightAnimator.AddUpdateListener(new ValueAnimatorUpdateListener((ValueAnimator animator) =>
                {
                    int val = (int)animator.AnimatedValue;
                    ViewGroup.LayoutParams currentParams = LayoutParameters;
                    currentParams.Height = val;
                    // Reassigning LayoutParameters requests a new layout, so each frame's height
                    // takes effect.
                    LayoutParameters = currentParams;
                }));
                heightAnimator.AddListener(new AnimatorListener(onEnd: (animator) =>
                {
                    // Returns the height to WrapContent once the animation ends, so later content
                    // changes resize the view instead of leaving it at the fixed end value.
                    initialParams.Height = ViewGroup.LayoutParams.WrapContent;
                    LayoutParameters = initialParams;
                    // Reports isExpanded as it is when the animation ends, which can differ from
                    // the action captured at the start if the value changed in between.
                    afterExpansionChange?.Invoke(this, isExpanded);
                }, onStart: (animator) =>
                {
                    beforeExpansionChange?.Invoke(this, action);
                }));
                heightAnimator.SetDuration(500);
                heightAnimator.Start();
            }
        }

        private void UpdateChild(View child)
        {
            // Child 0 is the header and always keeps its own visibility.
            if (IndexOfChild(child) == 0)
            {
                return;
            }

            child.Visibility = isExpanded ? ViewStates.Visible : ViewStates.Gone;
        }
        #endregion

        #region Adding/Removing Views
        /// <summary>
        /// Every AddView overload calls UpdateChild after adding, so content added while collapsed
        /// starts out Gone.
        /// </summary>
        public override void AddView(View child)
        {
            base.AddView(child);
            UpdateChild(child);
        }

        public override void AddView(View child, int index)
        {
            base.AddView(child, index);
            UpdateChild(child);
        }

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            base.AddView(child, index, @params);
            UpdateChild(child);
        }

        public override void AddView(View child, int width, int height)
        {
            base.AddView(child, width, height);
            UpdateChild(child);
        }

        public override void AddView(View child, ViewGroup.LayoutParams @params)
        {
            base.AddView(child, @params);
            UpdateChild(child);
        }

        /// <summary>
        /// Removes children from the last index down to 1 through RemoveViewAt, leaving the header
        /// in place.
        /// </summary>
        public override void RemoveAllViews()
        {
            // Stop at 1 to preserve the header views
            for (int i = ChildCount - 1; i >= 1; i--)
            {
                RemoveViewAt(i);
            }
        }

        public override void RemoveView(View view)
        {
            // Don't allow removal of the header views
            if (IndexOfChild(view) == 0)
            {
                return;
            }
            base.RemoveView(view);
        }

        public override void RemoveViewAt(int index)
        {
            // Don't allow removal of the header views
            if (index == 0)
            {
                return;
            }
            base.RemoveViewAt(index);
        }

        /// <summary>
        /// A range that starts at 0 is moved to start at 1 and shortened by one; for example,
        /// RemoveViews(0, 3) removes indices 1 and 2, and Math.Max stops a count of 0 from turning
        /// negative.
        /// </summary>
        public override void RemoveViews(int start, int count)
        {
            // Don't allow removal of the header views
            base.RemoveViews(start == 0 ? 1 : start, start == 0 ? Math.Max(0, count - 1) : count);
        }
        #endregion

        #endregion
    }
}
