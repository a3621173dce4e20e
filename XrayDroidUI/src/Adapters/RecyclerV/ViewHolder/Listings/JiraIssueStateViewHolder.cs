/*
 * Shows one Jira issue state in a selectable listing row: a title, a description, and a check mark
 * that appears when the state is selected. BindToModel sets every view from the view model at
 * once. OnViewModelProprtyChange then updates only the view tied to the property named in each
 * change notification. SetAlpha fades all four views together.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings
{
    public class JiraIssueStateViewHolder : ListingViewHolder<BaseJiraStateElementViewModel<JiraIssue>, JiraIssue>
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

        public JiraIssueStateViewHolder(View rootView) : base(rootView)
        {
            //  Variables
            IconView = rootView.FindViewById<ImageView>(Resource.Id.IconImage);
            TitleView = rootView.FindViewById<TextView>(Resource.Id.TitleText);
            DescriptionView = rootView.FindViewById<TextView>(Resource.Id.DescriptionText);
            CheckedView = rootView.FindViewById<ImageView>(Resource.Id.CheckedImage);
            stockIconDrawable = IconView.Drawable;
        }

        //--------------------------------------------------
        // MARK: Overridden Methods
        //--------------------------------------------------

        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each case updates only its own view; any other property name is ignored.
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
                    // IsSelected is nullable, and null counts as not selected. Gone rather than
                    // Invisible lets the row reclaim the check mark's space.
                    var imageViewState = ViewModel.IsSelected.GetValueOrDefault() ? ViewStates.Visible : ViewStates.Gone;
                    CheckedView.Visibility = imageViewState;
                    break;

                //  Clickable state
                case nameof(ViewModel.IsClickable):
                    IsClickable = ViewModel.IsClickable;
                    break;
                default:
                    break;
            }
        }

        public override void BindToModel(BaseJiraStateElementViewModel<JiraIssue> viewModel)
        {
            base.BindToModel(viewModel);
            // Sets the same values the property handler would, so a recycled row shows the new
            // model in full even before any change notification.
            var imageViewState = ViewModel.IsSelected.GetValueOrDefault() ? ViewStates.Visible : ViewStates.Gone;
            TitleView.Text = ViewModel.Title;
            DescriptionView.Text = ViewModel.Description;
            CheckedView.Visibility = imageViewState;
            IsClickable = ViewModel.IsClickable;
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
