/*
 * A compound view that shows an icon beside a line of message text, inflated from a layout
 * resource into this RelativeLayout. Message, icon and colours live in private fields, filled from
 * defaults or XML attributes before SetUpView runs. SetUpView then creates the child views and
 * applies those fields. After that, each property setter updates its field and pushes the new
 * value straight to the matching child view.
 */
namespace Xray.Droid.UI.Views
{
    using Android.Content;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;

    /// <summary>
    /// Gives the Java-side class name under which the Android runtime knows this managed type.
    /// </summary>
    [Register("xray.droid.xray.droid.ui.views.XrayOptionLayout")]
    public class XrayOptionLayout : RelativeLayout
    {
        #region Properties

        /// <summary>
        /// Before SetUpView has run, the setter only stores the value, and SetUpView applies it
        /// later.
        /// </summary>
        public string Message
        {
            get => message;
            set
            {
                this.message = value;
                if (this.MessageView != null)
                {
                    this.MessageView.Text = this.message;
                }
            }
        }

        /// <summary>
        /// A drawable resource id, applied to the icon view through SetImageResource.
        /// </summary>
        public int IconResId
        {
            get => iconResId;
            set
            {
                this.iconResId = value;
                if (this.IconView != null)
                {
                    this.IconView.SetImageResource(this.iconResId);
                }
            }
        }

        /// <summary>
        /// Tints the icon through a colour filter rather than replacing the drawable.
        /// </summary>
        public Color IconColor
        {
            get => iconColor;
            set
            {
                this.iconColor = value;
                if (this.IconView != null)
                {
                    this.IconView.SetColorFilter(this.iconColor);
                }
            }
        }
        public Color MessageColor
        {
            get => messageColor;
            set
            {
                this.messageColor = value;
                if (this.MessageView != null)
                {
                    this.MessageView.SetTextColor(this.messageColor);
                }
            }
        }

        /// <summary>
        /// is this view currently set to View.VISIBLE
        /// </summary>
        public bool IsShowing { get => MyRootView.Visibility == ViewStates.Visible; set => MyRootView.Visibility = value ? ViewStates.Visible : ViewStates.Gone; }
        #endregion

        #region Members
        /// <summary>
        /// Inflate with a non-null root attaches the layout and returns that root, so this field
        /// holds this view itself, and IsShowing toggles the whole control.
        /// </summary>
        RelativeLayout MyRootView;
        TextView MessageView;
        ImageView IconView;

        string message = string.Empty;
        /// <summary>
        /// Used unchanged by the single-argument constructor, and as the fallback when the drawable
        /// attribute is absent.
        /// </summary>
        int iconResId = Resource.Drawable.notification_warn;
        Color iconColor = Color.ParseColor("#1FB447");
        Color messageColor = Color.Black;
        #endregion

        #region Constructors
        public XrayOptionLayout(Context context) : base(context)
        {
            SetUpView();
        }

        public XrayOptionLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // With both default-style arguments 0, only the attributes set on the view and its
            // style attribute are read, and no theme default style fills gaps.
            var styled = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.XrayOptionLayout, 0, 0);
            if (styled != null)
            {
                // Missing attributes fall back to an empty message and the existing default icon.
                message = styled.GetString(Resource.Styleable.XrayOptionLayout_menu_option_message) ?? string.Empty;
                // GetResourceId returns the passed-in current value when the attribute is missing,
                // which keeps the field default.
                iconResId = styled.GetResourceId(Resource.Styleable.XrayOptionLayout_menu_option_drawable, iconResId);
                var messageColorString = styled.GetString(Resource.Styleable.XrayOptionLayout_menu_option_color) ?? "#000000";
                var iconColorString = styled.GetString(Resource.Styleable.XrayOptionLayout_menu_option_icon_color) ?? "#1FB447";
                // The menu_option_color attribute feeds the message colour and
                // menu_option_icon_color feeds the icon colour, with the defaults swapped to
                // match.
                messageColor = Color.ParseColor(messageColorString);
                // ParseColor throws on a string it cannot parse, so a bad colour attribute fails
                // construction.
                iconColor = Color.ParseColor(iconColorString);
                // Returns the TypedArray for reuse, so it must come after the last read from
                // styled.
                styled.Recycle();
            }

            SetUpView();
        }

        /// <summary>
        /// No three-argument constructor exists, so inflating with only a style attribute has no
        /// matching overload here.
        /// </summary>
        public XrayOptionLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // Same reading as the two-argument constructor, but absent attributes can be filled
            // from the given default style attribute or style resource.
            var styled = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.XrayOptionLayout, defStyleAttr, defStyleRes);
            if (styled != null)
            {
                message = styled.GetString(Resource.Styleable.XrayOptionLayout_menu_option_message) ?? string.Empty;
                iconResId = styled.GetResourceId(Resource.Styleable.XrayOptionLayout_menu_option_drawable, iconResId);
                var messageColorString = styled.GetString(Resource.Styleable.XrayOptionLayout_menu_option_color) ?? "#000000";
                var iconColorString = styled.GetString(Resource.Styleable.XrayOptionLayout_menu_option_icon_color) ?? "#1FB447";
                messageColor = Color.ParseColor(messageColorString);
                iconColor = Color.ParseColor(iconColorString);
                styled.Recycle();
            }

            SetUpView();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each constructor calls this last, after its fields are final.
        /// </summary>
        private void SetUpView()
        {
            var inflater = LayoutInflater.From(Context);

            // Attaches the layout to this view; the message and icon views are looked up inside
            // it.
            MyRootView = inflater.Inflate(Resource.Layout.view_option_view, this) as RelativeLayout;
            // Both ids must exist in view_option_view, because the calls below use these views
            // without null checks.
            MessageView = MyRootView.FindViewById<TextView>(Resource.Id.message);
            IconView = MyRootView.FindViewById<ImageView>(Resource.Id.icon);


            // Applies the values read from attributes, since the property setters only act once
            // these views exist.
            MessageView.Text = message;
            MessageView.SetTextColor(messageColor);
            IconView.SetImageResource(iconResId);
            IconView.SetColorFilter(iconColor);
        }

        #endregion
    }
}
