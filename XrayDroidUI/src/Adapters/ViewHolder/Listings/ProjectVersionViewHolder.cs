/*
 * Shows a project version row. Title and description are copied from the view model once, when it
 * is bound. The favourite icon is hidden in the constructor for good, and SetAlpha fades the icon
 * and both texts.
 */
using System.ComponentModel;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder.Listings
{
    public class ProjectVersionViewHolder : ListingViewHolder<
                                                ProjectVersionElementViewModel,
                                                ProjectVersion>
    {
        private readonly TextView Description;
        private readonly ImageView Icon;
        private readonly TextView Title;
        private readonly ImageView FavoriteIcon;

        public ProjectVersionViewHolder(View rootView) : base(rootView)
        {
            Icon = rootView.FindViewById<ImageView>(2131230952);

            Title = rootView.FindViewById<TextView>(2131230956);

            Description = rootView.FindViewById<TextView>(2131230955);

            FavoriteIcon = rootView.FindViewById<ImageView>(2131230951);

            // No code in this class makes the favourite icon visible again, so version rows never
            // show it.
            FavoriteIcon.Visibility = ViewStates.Gone;
        }


        public override void BindToModel(ProjectVersionElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            Title.Text = viewModel.Title;

            Description.Text = viewModel.Description;
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        /// <summary>
        /// Property changes are ignored, so a Title or Description change after binding does not
        /// appear until the row is bound again.
        /// </summary>
        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
        }

        protected override void SetAlpha(float alpha)
        {
            Icon.Alpha = alpha;

            Title.Alpha = alpha;

            Description.Alpha = alpha;
        }
    }
}
