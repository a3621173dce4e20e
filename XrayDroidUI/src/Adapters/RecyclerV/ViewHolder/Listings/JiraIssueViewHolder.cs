/*
 * Shows one Jira issue in a selectable listing row: an icon loaded from a URL, a title, a
 * description and a check mark. The constructor keeps the icon the layout starts with. BindToModel
 * fills every view and loads the icon, and OnViewModelProprtyChange later refreshes only the view
 * whose property changed. SetAlpha fades all four views together.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings
{
    public class JiraIssueViewHolder : ListingViewHolder<JiraIssueElementViewModel, JiraIssue>
    {
        //--------------------------------------------------
        // MARK: Variables
        //--------------------------------------------------

        private ImageView IconView;
        private TextView TitleView, DescriptionView;
        private ImageView CheckedView;
        private Drawable stockIconDrawable;

        //--------------------------------------------------
        // MARK: Initializer
        //--------------------------------------------------

        public JiraIssueViewHolder(View rootView) : base(rootView)
        {
            //  Variables
            IconView = rootView.FindViewById<ImageView>(Resource.Id.IconImage);
            TitleView = rootView.FindViewById<TextView>(Resource.Id.TitleText);
            DescriptionView = rootView.FindViewById<TextView>(Resource.Id.DescriptionText);
            CheckedView = rootView.FindViewById<ImageView>(Resource.Id.CheckedImage);
            // Captured before any URL load replaces the icon, so it stays the layout's own
            // drawable rather than a previous issue's image. Each load passes it for all three of
            // its drawable arguments.
            stockIconDrawable = IconView.Drawable;
        }

        //--------------------------------------------------
        // MARK: Overridden Methods
        //--------------------------------------------------

        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the listed properties update a view; any other name falls to default and is
            // ignored.
            switch (e.PropertyName)
            {
                //  Header Title text changed
                case nameof(ViewModel.Title):
                    TitleView.Text = ViewModel.Title;
                    break;

                //  Description text changed
                case nameof(ViewModel.Description):
                    DescriptionView.Text = ViewModel.Description;
                    break;

                //  Check box image
                case nameof(ViewModel.IsSelected):
                    // A null IsSelected counts as not selected, and Gone frees the check mark's
                    // space.
                    var imageViewState = ViewModel.IsSelected.GetValueOrDefault() ? ViewStates.Visible : ViewStates.Gone;
                    CheckedView.Visibility = imageViewState;
                    break;

                //  Clickable state
                case nameof(ViewModel.IsClickable):
                    IsClickable = ViewModel.IsClickable;
                    break;

                //  Icon image
                case nameof(ViewModel.IconURL):
                    // The icon is reloaded when its URL changes, with the same arguments as in
                    // BindToModel.
                    IconView.LoadFromURL(RootView.Context, ViewModel.IconURL, stockIconDrawable, stockIconDrawable, stockIconDrawable, false);
                    break;
                default:
                    break;
            }
        }

        public override void BindToModel(JiraIssueElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            var imageViewState = ViewModel.IsSelected.GetValueOrDefault() ? ViewStates.Visible : ViewStates.Gone;
            TitleView.Text = ViewModel.Title;
            DescriptionView.Text = ViewModel.Description;
            CheckedView.Visibility = imageViewState;
            IsClickable = ViewModel.IsClickable;
            // Loaded on every bind, since before recycling the holder may have shown another
            // issue's icon.
            IconView.LoadFromURL(RootView.Context, ViewModel.IconURL, stockIconDrawable, stockIconDrawable, stockIconDrawable, false);
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void SetAlpha(float alpha)
        {
            // The chained assignment gives all four views the same alpha.
            IconView.Alpha = TitleView.Alpha = DescriptionView.Alpha = CheckedView.Alpha = alpha;
        }
    }
}
