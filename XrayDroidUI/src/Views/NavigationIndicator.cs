/*
 * A LinearLayout that pairs a ViewPager with a row of dot indicators and an action button. Setup
 * attaches a pager and an adapter, builds one IndicatorView per page and subscribes to
 * PageSelected. After that, each page change moves the highlight from the previously selected dot
 * to the dot at the pager's current item and raises SelectedPositionChange. SelectedIndex reads
 * and drives the pager directly, so setting it goes through the same PageSelected path. Setup must
 * run before SelectedIndex is assigned, since the setter reads the adapter.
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

using V4 = Android.Support.V4;

namespace Xray.Droid.UI.Views
{
    public class NavigationIndicator : LinearLayout
    {
        private LinearLayout innerRootView;
        private V4.View.ViewPager fragmentHolder;
        private Button ActionBtn;
        private Com.Google.Android.Flexbox.FlexboxLayout IndicatorHolder;
        /// <summary>
        /// The dot currently drawn as selected, kept so the next page change can clear it without
        /// scanning every dot.
        /// </summary>
        private IndicatorView selectedIndicator;
        private EventHandler<int> selectedPositionChange;
        private EventHandler onActionClick;
        private EventHandler onActionLongClick;

        private string actionLable = string.Empty;

        public event EventHandler<int> SelectedPositionChange
        {
            add
            {
                if (selectedPositionChange == null || !selectedPositionChange.GetInvocationList().Contains(value))
                {
                    selectedPositionChange += value;
                }
            }
            remove
            {
                selectedPositionChange -= value;
            }
        }

        public event EventHandler OnActionClick
        {
            add
            {
                if (onActionClick == null || !onActionClick.GetInvocationList().Contains(value))
                {
                    onActionClick += value;
                }
            }
            remove
            {
                onActionClick -= value;
            }
        }

        public event EventHandler OnActionLongClick
        {
            add
            {
                if (onActionLongClick == null || !onActionLongClick.GetInvocationList().Contains(value))
                {
                    onActionLongClick += value;
                }
            }
            remove
            {
                onActionLongClick -= value;
            }
        }

        #region Constructors

        public NavigationIndicator(Context context) : base(context)
        {
            SetUpView();
        }

        public NavigationIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetUpView();
        }

        public NavigationIndicator(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            SetUpView();
        }

        public NavigationIndicator(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            SetUpView();
        }
        #endregion

        #region Internal Views
        /// <summary>
        /// A dot image that switches between the filled_circle_cyan and filled_circle_grey
        /// drawables according to IsSelectedIcon.
        /// </summary>
        internal class IndicatorView : ImageView
        {
            private bool isSelectedIcon;
            internal bool IsSelectedIcon
            {
                get
                {
                    return isSelectedIcon;
                }
                set
                {
                    // Reloads the drawable only when the flag actually changes.
                    bool refreshed = isSelectedIcon != value;
                    isSelectedIcon = value;
                    if (refreshed)
                    {
                        InvalidateIcon();
                    }
                }
            }

            /// <summary>
            /// Loads the drawable for the initial unselected state.
            /// </summary>
            public IndicatorView(Context context) : base(context)
            {
                InvalidateIcon();
            }

            public IndicatorView(Context context, IAttributeSet attrs) : base(context, attrs)
            {
                InvalidateIcon();
            }

            public IndicatorView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
            {
                InvalidateIcon();
            }

            public IndicatorView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
            {
            }

            private void InvalidateIcon()
            {
                int resource = isSelectedIcon ? Resource.Drawable.filled_circle_cyan : Resource.Drawable.filled_circle_grey;
                Drawable icon = V4.Content.ContextCompat.GetDrawable(Context, resource);
                SetImageDrawable(icon);
            }
        }
        #endregion

        #region Properties
        public int SelectedIndex
        {
            // Before Setup there is no pager, so this reads 0.
            get { return fragmentHolder?.CurrentItem ?? 0; }
            set
            {
                // Out-of-range values are ignored; for example, with 3 pages, both 3 and -1 do
                // nothing.
                if (value >= 0 && value < Adapter.Count)
                {
                    // Smooth-scrolls to the page; the PageSelected event that follows updates the
                    // dots and raises SelectedPositionChange.
                    fragmentHolder.SetCurrentItem(value, true);
                    Adapter.NotifyDataSetChanged();
                }
            }
        }

        public string ActionLable
        {
            get { return actionLable; }
            set
            {
                actionLable = value;
                if (ActionBtn != null)
                {
                    ActionBtn.Text = actionLable;
                }
            }
        }

        /// <summary>
        /// The same adapter that Setup gives the pager; its Count sets the number of dots.
        /// </summary>
        private V4.App.FragmentPagerAdapter Adapter;
        #endregion

        #region Methods
        private void SetUpView()
        {
            LayoutInflater inflater = LayoutInflater.From(Context);
            // With attachToRoot true, the layout is added to this view and Inflate returns this
            // view, so the lookups below search it.
            innerRootView = inflater.Inflate(Resource.Layout.layout_nav_indicator, this, true) as LinearLayout;
            ActionBtn = innerRootView.FindViewById<Button>(Resource.Id.nav_indicator_btn);
            IndicatorHolder = innerRootView.FindViewById<Com.Google.Android.Flexbox.FlexboxLayout>(Resource.Id.nav_indicator_container);
            ActionBtn.Click += (sender, args) =>
            {
                // The click forwards this view as sender, whereas the long click below forwards
                // the button.
                onActionClick?.Invoke(this, args);
            };
            ActionBtn.LongClick += (sender, args) =>
            {
                onActionLongClick?.Invoke(sender, args);
            };
        }

        public void Setup(V4.View.ViewPager pager, V4.App.FragmentPagerAdapter adapter)
        {
            // Unsubscribes from any earlier pager, so calling Setup again does not leave the old
            // pager driving these dots.
            if (fragmentHolder != null)
            {
                fragmentHolder.PageSelected -= OnHolderFragmentSelected;
            }

            fragmentHolder = pager;
            Adapter = adapter;
            pager.Adapter = Adapter;
            // The dots are rebuilt before subscribing, so the first PageSelected handled finds a
            // full set.
            InvalidateContents(true);

            fragmentHolder.PageSelected += OnHolderFragmentSelected;
        }
        private void OnHolderFragmentSelected(object sender, V4.View.ViewPager.PageSelectedEventArgs e)
        {
            // Refreshes the dots before notifying listeners, so handlers see the highlight already
            // moved.
            InvalidateContents();
            var position = e.Position;
            selectedPositionChange?.Invoke(this, position);
        }

        private void InvalidateContents(bool clearViews = false)
        {
            int fragmentCount = Adapter.Count;
            // Reads the pager's current item through SelectedIndex.
            int selectedIndex = SelectedIndex;

            // Setup the indicators
            if (clearViews)
            {
                // One 40 by 40 parameter object is shared by every dot.
                LayoutParams indicatorParams = new LayoutParams(40, 40);

                IndicatorHolder.RemoveAllViews();
                for (int i = 0; i < fragmentCount; i++)
                {
                    var intView = new IndicatorView(Context);
                    intView.IsSelectedIcon = i == selectedIndex;
                    intView.LayoutParameters = indicatorParams;
                    intView.SetPadding(7, 0, 7, 0); // Padding = 2 * 7 = 14
                    if (selectedIndex == i)
                    {
                        intView.IsSelectedIcon = true;
                        // Remembered so the non-clearing path knows which dot to unhighlight next.
                        selectedIndicator = intView;
                    }

                    IndicatorHolder.AddView(intView);
                }
            }
            else
            {
                if (selectedIndicator != null)
                {
                    selectedIndicator.IsSelectedIcon = false;
                }
                // For example, moving from page 0 to page 2 turns dot 0 grey and dot 2 cyan;
                // GetChildAt gives null for an index with no child and the as-cast gives null for
                // any other view type, and in either case no dot is highlighted.
                selectedIndicator = IndicatorHolder.GetChildAt(SelectedIndex) as IndicatorView;
                if (selectedIndicator != null)
                {
                    selectedIndicator.IsSelectedIcon = true;
                }
            }
        }
        #endregion
    }
}
