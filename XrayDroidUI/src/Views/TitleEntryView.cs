namespace Xray.Droid.UI.Views
{
    using Android.Widget;
    using Android.App;
    using Android.Content;
    using Android.Views;
    using Android.Util;
    using Android.Content.Res;
    using Android.Runtime;

    /// <summary>
    /// View that supports a title with custom content inside of it 
    /// </summary>
    [Register("xray.droid.xray.droid.ui.views.TitleEntryView")]
    public class TitleEntryView : RelativeLayout
    {
        #region Members

        /// <summary>
        /// Both views come from the inflated titled_view layout; they are null until Setup runs in
        /// the constructor.
        /// </summary>
        RelativeLayout rootView;
        LinearLayout container;
        TextView title;

        string titleText = string.Empty;
        /// <summary>
        /// Read from attributes but not inflated here; content is placed only through SetContent.
        /// </summary>
        int? ContentResLayoutId = null;

        #endregion

        #region Properties

        public string Title
        {
            get => titleText; set
            {
                this.titleText = value;
                // Guards the setter for use before Setup has found the label.
                if (title != null)
                    this.title.Text = this.titleText;
            }
        }

        public bool IsInflated
        {
            // True once any child has been added to the container, whether by SetContent or
            // directly.
            get => container.ChildCount != 0;
        }

        #endregion

        #region Constructor

        public TitleEntryView(Context context) : base(context)
        {
            Setup();
        }

        public TitleEntryView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ProcessAttrs(attrs, 0, 0);
            Setup();
        }

        public TitleEntryView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            ProcessAttrs(attrs, defStyleAttr, 0);
            Setup();
        }

        public TitleEntryView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ProcessAttrs(attrs, defStyleAttr, defStyleRes);
            Setup();
        }

        private void ProcessAttrs(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            TypedArray typedArray = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.TitledEntryView, defStyleAttr, defStyleRes);

            if (typedArray != null)
            {
                try
                {
                    this.titleText = typedArray.GetString(Resource.Styleable.TitledEntryView_titleText);
                }
                catch
                {
                    //no title is set
                    this.titleText = string.Empty;
                }

                try
                {
                    //no content is required
                    this.ContentResLayoutId = typedArray.GetResourceId(Resource.Styleable.TitledEntryView_entryContent, 0);
                    // 0 is the resource fallback meaning none, so it is stored as null.
                    this.ContentResLayoutId = this.ContentResLayoutId != 0 ? this.ContentResLayoutId : null;
                }
                catch
                {
                    this.ContentResLayoutId = null;
                }

                typedArray.Recycle();
            }
        }

        #endregion

        #region Methods

        private void Setup()
        {
            LayoutInflater layoutInflater = LayoutInflater.From(Context);
            // Attaches the layout to this view; Inflate then returns this view, whose children
            // include the label and container.
            this.rootView = layoutInflater.Inflate(Resource.Layout.titled_view, this) as RelativeLayout;
            this.title = rootView.FindViewById<TextView>(Resource.Id.title_labelView);
            this.container = rootView.FindViewById<LinearLayout>(Resource.Id.content_containerView);

            //Apply custom attributes
            this.title.Text = titleText;
        }

        /// <summary>
        /// Inflate and set the custom content inside of this view using the passed in content resource id. 
        /// </summary>
        /// <param name="contentViewId">Content view resource id to inflate and add to this view</param>
        public View SetContent(int contentViewId)
        {
            LayoutInflater layoutInflater = LayoutInflater.From(Context);
            // attachToRoot false uses the container only for layout params, so the view is added
            // once by SetContent.
            var inflatedView = layoutInflater.Inflate(contentViewId, container, false);

            return SetContent(inflatedView);
        }

        /// <summary>
        /// Sets the provided passed in view x as content inside of this view
        /// </summary>
        /// <param name="content">View to set as the inside content</param>
        /// <returns>Returns the passed in View <paramref name="content"/> </returns>
        public View SetContent(View content)
        {
            // Replaces any existing content; the container only ever holds the last view set.
            container.RemoveAllViews();
            container.AddView(content, 0);
            return content;
        }

        /// <summary>
        /// Gets the content holder view 
        /// </summary>
        public View GetContentHolder()
        {
            return container;
        }


        #endregion
    }
}
