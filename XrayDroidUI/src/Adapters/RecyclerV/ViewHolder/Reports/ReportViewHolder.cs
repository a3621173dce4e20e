/*
 * Shows one report type as a row with a fixed table icon, a title and a description. The
 * constructor does the work that is the same for every report: it hides the right-hand icon and
 * sets and tints the table icon once. Binding and property changes therefore touch only the two
 * text views. SetAlpha dims the icon together with both texts.
 */
using Android.Views;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Widget;
using Xray.Droid.Extensions;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Reports
{
    public class ReportViewHolder : ListingViewHolder<ReportTypeElementViewModel, XrayCore.ViewModels.Element.Report>
    {
        private readonly ImageView IconView;
        private readonly TextView TitleView;
        private readonly TextView DescriptionView;

        public ReportViewHolder(View rootView) : base(rootView)
        {
            IconView = rootView.FindViewById<ImageView>(Resource.Id.iconView);
            TitleView = rootView.FindViewById<TextView>(Resource.Id.titleView);
            DescriptionView = rootView.FindViewById<TextView>(Resource.Id.descriptionView);
            // The right icon is hidden here and kept in no field, since nothing later changes it.
            var statusIcon = rootView.FindViewById<ImageView>(Resource.Id.right_icon);
            statusIcon.Visibility = ViewStates.Gone;

            IconView.SetImageResource(Resource.Drawable.ic_table_black_24dp);
            // The tint comes from a colour resource, so every report row gets the same primary
            // colour.
            IconView.SetTint(Resource.Color.of_primary_color);

        }


        public override void BindToModel(ReportTypeElementViewModel viewModel)
        {
            // The text below reads ViewModel, which relies on the base bind running first.
            base.BindToModel(viewModel);
            TitleView.Text = ViewModel.Title;
            DescriptionView.Text = ViewModel.Description;
            
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // These labels must match the view model's property names exactly; other changes
                // are ignored.
                case "Title":
                    TitleView.Text = ViewModel.Title;
                    break;
                case "Description":
                    DescriptionView.Text = ViewModel.Description;
                    break;
            }
        }

        protected override void SetAlpha(float alpha)
        {
            TitleView.Alpha = DescriptionView.Alpha = IconView.Alpha = alpha;
        }
    }
}
