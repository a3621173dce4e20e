/*
 * Extends the support Toolbar with an inflated selection bar that holds a check-all box, a count
 * label and an action button, added as the toolbar's first child. Each public property stores its
 * value in a field and pushes it to the matching inner control once that control exists, so values
 * held in fields are applied when SetUpInnerView binds the controls. NavigationMode switches
 * between the plain toolbar, with the selection bar Gone, and selection mode, with the bar
 * Visible. The inner click and check handlers forward to OnActionClick and OnCheckAllChange only
 * while selection mode is on.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;

using V4Content = Android.Support.V4.Content;
using V7Widget = Android.Support.V7.Widget;

namespace Xray.Droid.UI.Views
{
    public class CountToolbar : V7Widget.Toolbar
    {
        /// <summary>
        /// True hides the selection bar and mutes the forwarded events; false shows the bar and
        /// lets the events through.
        /// </summary>
        private bool navigationMode = true;
        private string title = string.Empty;
        private Color titleColor = Color.ParseColor("#00A3AC");
        private string countText = string.Empty;
        private string actionButtonText = string.Empty;
        private Color actionButtonColor = Color.ParseColor("#D0021B");
        private bool areAllChecked = false;

        // Inner controls
        private RelativeLayout InnerRootView;
        private CheckBox CheckAll;
        private TextView CountDisplay;
        private Button ActionButton;

        // Events
        private EventHandler onActionClick;
        /// <summary>
        /// Receives only the check box's new state as its bool argument.
        /// </summary>
        private EventHandler<bool> onCheckAllChange;

        #region Public Properties
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                // The base Toolbar draws this title itself; no inner control shows it.
                base.Title = title;
            }
        }

        public Color TitleColor
        {
            get { return titleColor; }
            set
            {
                titleColor = value;
                // The Color is cast to its packed ARGB int for the base toolbar's title text.
                base.SetTitleTextColor((int)titleColor);
            }
        }

        public string CountText
        {
            get { return countText; }
            set
            {
                countText = value;
                if (CountDisplay != null)
                {
                    CountDisplay.Text = countText;
                }
            }
        }

        public string ActionButtonText
        {
            get { return actionButtonText; }
            set
            {
                actionButtonText = value;
                if (ActionButton != null)
                {
                    ActionButton.Text = actionButtonText;
                }
            }
        }

        public Color ActionButtonColor
        {
            get { return actionButtonColor; }
            set
            {
                actionButtonColor = value;
                if (ActionButton != null)
                {
                    ActionButton.SetTextColor(actionButtonColor);
                }
            }
        }

        public bool AreAllChecked
        {
            get { return areAllChecked; }
            set
            {
                // Setting Checked on an Android check box raises its CheckedChange event when the
                // state changes, so assigning here can reach OnCheckAllChange while selection mode
                // is on.
                areAllChecked = value;
                if (CheckAll != null)
                {
                    CheckAll.Checked = areAllChecked;
                }
            }
        }

        public bool NavigationMode
        {
            get { return navigationMode; }
            set
            {
                navigationMode = value;
                // Navigation mode maps to Gone and selection mode maps to Visible.
                ViewStates visible = navigationMode ? ViewStates.Gone : ViewStates.Visible;
                if (InnerRootView != null)
                {
                    InnerRootView.Visibility = visible;
                }
            }
        }

        #endregion

        #region Constructors
        public CountToolbar(Context context) : base(context)
        {
            // Every constructor runs the same two setup steps, so the inner controls are bound
            // whenever a property is set after construction.
            SetUpView(context);
            SetUpInnerView();
        }

        public CountToolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetUpView(context);
            SetUpInnerView();
        }

        public CountToolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            SetUpView(context);
            SetUpInnerView();
        }
        #endregion

        #region Events
        public event EventHandler OnActionClick
        {
            add
            {
                // Adds the handler only if it is not already in the invocation list, so
                // subscribing the same delegate twice still gives one call per event; removal uses
                // plain delegate subtraction.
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
        public event EventHandler<bool> OnCheckAllChange
        {
            add
            {
                if (onCheckAllChange == null || !onCheckAllChange.GetInvocationList().Contains(value))
                {
                    onCheckAllChange += value;
                }
            }
            remove
            {
                onCheckAllChange -= value;
            }
        }
        #endregion

        #region Methods

        #region Setup

        /// <summary>
        /// Sets up the content of this View once
        /// </summary>
        /// <param name="context">The context used to setup this view's content</param>
        private void SetUpView(Context context)
        {
            // Applies the colorWhiteText resource straight to the base toolbar without storing it
            // in titleColor, so the TitleColor getter keeps returning the field's initial value
            // until TitleColor is assigned.
            int titleColor = V4Content.ContextCompat.GetColor(context, Resource.Color.colorWhiteText);
            SetTitleTextColor(titleColor);
        }

        private void SetUpInnerView()
        {
            // Setup the internal view
            var Inflater = LayoutInflater.From(Context);
            // Inflated with attachToRoot false so the toolbar supplies the layout parameters, but
            // the bar is only attached by the explicit AddView call below.
            InnerRootView = Inflater.Inflate(Resource.Layout.layout_toolbar_count, this, false) as RelativeLayout;

            // Connect the elements to variables and properties
            CheckAll = InnerRootView.FindViewById<CheckBox>(Resource.Id.sel_toolbar_selell_cb);
            CountDisplay = InnerRootView.FindViewById<TextView>(Resource.Id.sel_toolbar_count_tv);
            ActionButton = InnerRootView.FindViewById<Button>(Resource.Id.sel_toolbar_continue_btn);

            // Connect and bind the operational
            CountDisplay.Text = countText;
            ActionButton.Text = actionButtonText;
            ActionButton.SetTextColor(actionButtonColor);

            // Set the event handlers
            ActionButton.Click += onInnerActionClick;
            CheckAll.CheckedChange += onInnerCheckChange;
            // Index 0 places the bar ahead of any other child of the toolbar.
            this.AddView(InnerRootView, 0);

            // Set the initial layout visibility
            ViewStates visible = navigationMode ? ViewStates.Gone : ViewStates.Visible;
            InnerRootView.Visibility = visible;
        }
        #endregion

        #region EventHandlers

        private void onInnerActionClick(object sender, EventArgs args)
        {
            // Clicks made in navigation mode are dropped; the sender passed on is the inner
            // button, not the toolbar.
            if (!navigationMode)
            {
                onActionClick?.Invoke(sender, args);
            }
        }

        private void onInnerCheckChange(object sender, CompoundButton.CheckedChangeEventArgs changeEvent)
        {
            if (!navigationMode)
            {
                // Passes on only the new checked state, not the original event args.
                onCheckAllChange?.Invoke(sender, changeEvent.IsChecked);
            }
        }
    #endregion
        #endregion
    }
}
