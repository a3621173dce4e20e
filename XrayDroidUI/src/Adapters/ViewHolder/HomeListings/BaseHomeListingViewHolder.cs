/*
 * Shared base for home-listing rows: the constructor looks up the icon, title, description, status
 * bar and favourite button in the row layout and keeps them in protected fields for subclasses to
 * fill, and it binds no data itself.
 */
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xray.Droid.UI.Views;
using Xray.Droid.UI.Views.Listeners;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder.HomeListings
{
    /// <summary>
    /// TElementViewHolder is constrained to the element view model type, not to a view holder.
    /// </summary>
    public abstract class BaseHomeListingViewHolder<TElementViewHolder, TContent> : BaseViewHolder<
                                                                                        TElementViewHolder,
                                                                                        TContent>
        where TElementViewHolder : BaseElementViewModel<TContent>
        where TContent : class
    {
        protected TextView Description;
        protected ImageView Icon;
        protected XrayStatusBar StatusBar;
        protected TextView Title;
        protected ImageButton FavoriteButton;

        public BaseHomeListingViewHolder(View rootView) : base(rootView)
        {
            // FindViewById returns null when the layout lacks an id, so the inflated layout must
            // contain all five.
            Icon = rootView.FindViewById<ImageView>(2131230965);
            Title = rootView.FindViewById<TextView>(2131230968);
            Description = rootView.FindViewById<TextView>(2131230967);
            StatusBar = rootView.FindViewById<XrayStatusBar>(2131230970);

            FavoriteButton = rootView.FindViewById<ImageButton>(2131230964);
        }
    }
}
