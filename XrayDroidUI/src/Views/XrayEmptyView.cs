/*
 * A compound view that inflates an icon and a message into itself and configures them from XML
 * attributes or properties. Constructors first read the attributes into backing fields while the
 * child views are still null. SetUpView then inflates the layout, finds both children and replays
 * every field through its property setter, which is what applies each value to the views. Setters
 * called before inflation only store values, and the icon size setters store nothing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Color = Android.Graphics.Color;

namespace Xray.Droid.UI.Views
{
    [Register("xray.droid.xray.droid.ui.views.XrayEmptyView")]
    public class XrayEmptyView : RelativeLayout
    {
        #region Atts
        ImageView IconView;
        TextView MessageView;
        RelativeLayout MyRootView;

        /// <summary>
        /// These defaults apply when no attributes are given, as with the single-argument
        /// constructor, where the icon size stays WrapContent.
        /// </summary>
        private int drawableResId = Resource.Drawable.empty_shoppipng;
        private string message = string.Empty;
        private int maxMessageWidth_px = int.MaxValue;
        private int iconWidth_px = ViewGroup.LayoutParams.WrapContent;
        private int iconHeight_px = ViewGroup.LayoutParams.WrapContent;
        private Color messageColor = Color.ParseColor("#D8D8D8");
        private Color iconColor = Color.ParseColor("#D8D8D8");
        private bool allowTintChange = true;
        #endregion

        #region Props
        public string Message
        {
            get => message;
            set
            {
                message = value;
                if (MessageView != null) MessageView.Text = message;
            }
        }
        public int DrawableResId
        {
            get => drawableResId;
            set
            {
                drawableResId = value;
                IconView?.SetImageResource(drawableResId);
            }
        }
        /// <summary>
        /// Inflate with this view as root returns this view, so showing or hiding affects the whole
        /// empty view; Gone also gives up its layout space.
        /// </summary>
        public bool IsShowing
        {
            get => MyRootView.Visibility == ViewStates.Visible;
            set
            {
                if (value) MyRootView.Visibility = ViewStates.Visible;
                else MyRootView.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// After inflation this reads the live TextView limit. A negative value means no limit and
        /// is stored as int.MaxValue.
        /// </summary>
        public int MaxMessageWidth_PX
        {
            get => MessageView?.MaxWidth ?? maxMessageWidth_px;
            set
            {
                if (value < 0) maxMessageWidth_px = Int32.MaxValue;
                else maxMessageWidth_px = value;
                MessageView?.SetMaxWidth(maxMessageWidth_px);
            }
        }
        /// <summary>
        /// Reports the laid-out width, which is 0 before layout. Any negative value becomes
        /// WrapContent, so passing MatchParent (-1) also yields WrapContent.
        /// </summary>
        public int IconWidth_PX
        {
            get => IconView?.Width ?? 0;
            set
            {
                var v = value < 0 ? ViewGroup.LayoutParams.WrapContent : value;
                if (IconView != null) IconView.LayoutParameters.Width = v;
            }
        }
        public int IconHeight_PX
        {
            get => IconView?.Height ?? 0;
            set
            {
                var v = value < 0 ? ViewGroup.LayoutParams.WrapContent : value;
                if (IconView != null) IconView.LayoutParameters.Height = v;
            }
        }
        public Color MessageColor 
        {
            get => messageColor;
            set
            {
                messageColor = value;
                MessageView?.SetTextColor(messageColor);
            }
        }
        /// <summary>
        /// When AllowTintChange is false, the color is still stored but not applied to the icon.
        /// </summary>
        public Color IconColor 
        {
            get => iconColor;
            set
            {
                iconColor = value;
                if (allowTintChange) IconView?.SetTint(iconColor);
            }
        }
        public bool AllowTintChange { get => allowTintChange; set => allowTintChange = value; }
        #endregion

        #region LifeCyle
        public XrayEmptyView(Context context) : base(context)
        {
            SetUpView();
        }

        public XrayEmptyView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            AcceptAttrs(attrs, 0, 0);
            SetUpView();
        }

        public XrayEmptyView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            AcceptAttrs(attrs, defStyleAttr, 0);
            SetUpView();
        }

        public XrayEmptyView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) 
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            AcceptAttrs(attrs, defStyleAttr, defStyleRes);
            SetUpView();
        }
        #endregion

        /// <summary>
        /// Fills fields only, because the child views do not exist yet. Icon size falls back to the
        /// xe_default_icon_* dimensions and max width to int.MaxValue. A blank color string becomes
        /// the #D8D8D8 default, but a malformed one makes ParseColor throw.
        /// </summary>
        private void AcceptAttrs(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            var theme = Context.Theme.ObtainStyledAttributes(attrs,
                Resource.Styleable.XrayEmptyView, defStyleAttr, defStyleRes);
            if(theme != null)
            {
                var defIconW = Resources.GetDimensionPixelSize(Resource.Dimension.xe_default_icon_width);
                var defIconH = Resources.GetDimensionPixelSize(Resource.Dimension.xe_default_icon_height);

                // GetString returns null when msg is absent, so Message can end up null.
                message = theme.GetString(Resource.Styleable.XrayEmptyView_msg);
                drawableResId = theme.GetResourceId(Resource.Styleable.XrayEmptyView_icon, Resource.Drawable.empty_shoppipng);
                maxMessageWidth_px = theme.GetDimensionPixelSize(Resource.Styleable.XrayEmptyView_maxMessageWidth,
                    Int32.MaxValue);
                iconWidth_px = theme.GetDimensionPixelSize(Resource.Styleable.XrayEmptyView_iconWidth, defIconW);
                iconHeight_px = theme.GetDimensionPixelSize(Resource.Styleable.XrayEmptyView_iconHeight, defIconH);

                var tempMsgColor = theme.GetString(Resource.Styleable.XrayEmptyView_messageColor);
                var tempIconColor = theme.GetString(Resource.Styleable.XrayEmptyView_iconColor);

                if (string.IsNullOrWhiteSpace(tempMsgColor)) tempMsgColor = "#D8D8D8";
                if (string.IsNullOrWhiteSpace(tempIconColor)) tempIconColor = "#D8D8D8";

                messageColor = Color.ParseColor(tempMsgColor);
                iconColor = Color.ParseColor(tempIconColor);

                allowTintChange = theme.GetBoolean(Resource.Styleable.XrayEmptyView_allowTintChange, true);
                theme.Recycle();
            }
        }
        /// <summary>
        /// Property order matters here: AllowTintChange is set before IconColor, so the attribute
        /// decides whether the initial tint is applied.
        /// </summary>
        private void SetUpView()
        {
            var inflater = LayoutInflater.From(Context);
            MyRootView = inflater.Inflate(Resource.Layout.xeImplementation, this) as RelativeLayout;

            IconView = FindViewById<ImageView>(Resource.Id.xe_image);
            MessageView = FindViewById<TextView>(Resource.Id.xe_message);

            MaxMessageWidth_PX = maxMessageWidth_px;
            IconWidth_PX = iconWidth_px;
            IconHeight_PX = iconHeight_px;
            DrawableResId = drawableResId;
            Message = message;
            AllowTintChange = allowTintChange;
            MessageColor = messageColor;
            IconColor = iconColor;
        }
    }
}
