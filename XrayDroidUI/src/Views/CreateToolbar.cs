/*
 * Extends the support Toolbar with an inflated bar that holds a close button, a title label and a
 * create button, added as the toolbar's first child. When the toolbar is built from XML,
 * ProcessAttrs first reads the title, button text, hide-cancel flag and title colour from styled
 * attributes into fields. SetUpInnerView then inflates the bar and applies those fields to its
 * controls. After that, each property setter updates its field and the matching control, and
 * clicks on the two buttons are forwarded unconditionally through OnCreateClick and OnCloseClick.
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
    public class CreateToolbar : V7Widget.Toolbar
    {
        private string title = string.Empty;
        private string createText = string.Empty;
        private Color titleColor = Color.Black;
        private bool enableCreation = true;
        private bool hideCancel = false;
        private EventHandler onCreateClick;
        private EventHandler onCloseClick;

        // Inner controls
        protected RelativeLayout InnerRootView;
        /// <summary>
        /// Protected, so subclasses can reach the inner controls directly.
        /// </summary>
        protected ImageButton CloseButton;
        protected TextView TitleView;
        protected Button CreateButton;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                if (TitleView != null)
                {
                    TitleView.Text = title;
                }
            }
        }

        public string CreateText
        {
            get { return createText; }
            set
            {
                createText = value;
                if (CreateButton != null)
                {
                    CreateButton.Text = createText;
                }
            }
        }

        public Color TitleColor
        {
            get { return titleColor; }
            set
            {
                titleColor = value;
                // The null-conditional call covers the time before SetUpInnerView has bound the
                // label.
                TitleView?.SetTextColor(titleColor);
            }
        }

        public bool EnableCreation
        {
            get { return enableCreation; }
            set
            {
                enableCreation = value;
                if (CreateButton != null)
                {
                    // SetUpInnerView does not apply enableCreation, so the button's enabled state
                    // comes from the layout until this property is assigned.
                    CreateButton.Enabled = enableCreation;
                }
            }
        }

        public bool IsCancelHidden
        {
            get => hideCancel;
            set
            {
                hideCancel = value;
                if (CloseButton != null)
                {
                    // Uses Invisible rather than Gone, so the hidden close button still takes up
                    // its place in the layout.
                    CloseButton.Visibility = hideCancel ? ViewStates.Invisible : ViewStates.Visible;
                }
            }
        }

        #region Constructors

        public CreateToolbar(Context context) : base(context)
        {
            // With no attribute set there is nothing to read, so every field keeps its initial
            // value.
            SetUpInnerView();
        }

        public CreateToolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Attributes must be read before inflation, because SetUpInnerView copies the fields
            // into the controls only once.
            ProcessAttrs(attrs, 0, 0);
            SetUpInnerView();
        }

        public CreateToolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            ProcessAttrs(attrs, defStyleAttr, 0);
            SetUpInnerView();
        }

        #endregion

        #region Events

        public event EventHandler OnCreateClick
        {
            add
            {
                // Skips a handler that is already subscribed, so each delegate runs at most once
                // per click.
                if (onCreateClick == null || !onCreateClick.GetInvocationList().Contains(value))
                {
                    onCreateClick += value;
                }
            }
            remove
            {
                onCreateClick -= value;
            }
        }

        public event EventHandler OnCloseClick
        {
            add
            {
                if (onCloseClick == null || !onCloseClick.GetInvocationList().Contains(value))
                {
                    onCloseClick += value;
                }
            }
            remove
            {
                onCloseClick -= value;
            }
        }

        #endregion

        #region Methods

        private void ProcessAttrs(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            // Resolves each value from the XML attributes first, then from the default style
            // attribute, then from the style resource.
            var attrArray = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CreateToolbar, defStyleAttr, defStyleRes);
            if (attrArray != null)
            {
                // Each read has its own try, so a failing attribute falls back to its default
                // without skipping the others.
                try { title = attrArray.GetString(Resource.Styleable.CreateToolbar_createTitle); } catch { title = string.Empty; }
                try { createText = attrArray.GetString(Resource.Styleable.CreateToolbar_createButtonText); } catch { createText = string.Empty; }
                try { hideCancel = attrArray.GetBoolean(Resource.Styleable.CreateToolbar_hideCancel, false); } catch { hideCancel = false; }
                // The default comes from the colorTextPrimary resource and is kept when the XML
                // sets no titleColor.
                int titleColor = V4Content.ContextCompat.GetColor(Context, Resource.Color.colorTextPrimary);
                // The finally block stores whichever int titleColor now holds, the attribute value
                // or the resource default, as a Color in the field.
                try { titleColor = (int)attrArray.GetColor(Resource.Styleable.CreateToolbar_titleColor, titleColor); } finally { this.titleColor = new Color(titleColor); }
                // Recycle hands the TypedArray back to the system, so it must not be read after
                // this call.
                attrArray.Recycle();
            }
        }

        private void SetUpInnerView()
        {
            // Setup the internal view
            var Inflater = LayoutInflater.From(Context);
            // Not attached during inflation; the bar is added at index 0 once all its controls are
            // bound.
            InnerRootView = Inflater.Inflate(Resource.Layout.layout_toolbar_create, (ViewGroup)this, false) as RelativeLayout;

            // Connect the elements to variables and properties
            CloseButton = InnerRootView.FindViewById<ImageButton>(Resource.Id.save_toolbar_back_btn);
            TitleView = InnerRootView.FindViewById<TextView>(Resource.Id.create_toolbar_title_tv);
            CreateButton = InnerRootView.FindViewById<Button>(Resource.Id.create_toolbar_btn);

            // Connect and bind theoperational
            TitleView.Text = title;
            CreateButton.Text = createText;
            CloseButton.Visibility = hideCancel ? ViewStates.Invisible : ViewStates.Visible;

            // Set the button statuses
            TitleView.SetTextColor(titleColor);

            // Set the event handlers
            CreateButton.Click += onInnerCreateClick;
            CloseButton.Click += onInnerCloseClick;

            this.AddView(InnerRootView, 0);
        }
        #endregion

        #region EventHandlers

        private void onInnerCreateClick(object sender, EventArgs args)
        {
            // Forwarded without any state check; the sender is the inner button.
            onCreateClick?.Invoke(sender, args);
        }

        private void onInnerCloseClick(object sender, EventArgs args)
        {
            onCloseClick?.Invoke(sender, args);
        }

        #endregion
    }
}
