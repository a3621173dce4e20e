/*
 * Shows a Jira issue in a coverage listing. Binding fills the title and description, loads the
 * icon from the issue's URL, and hides the requirement block and the status icon. The property
 * change handler reacts to no property name, so later view model changes do not refresh the row.
 * SetAlpha dims the icon, both texts, the requirement texts and the status icon together.
 */
using Android.Views;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;
using Android.Widget;
using Xray.Droid.Extensions;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings
{
    public class CoverageIssueViewHolder : ListingViewHolder<JiraIssueElementViewModel, JiraIssue>
    {
        ImageView Icon;
        TextView Title;
        TextView Description;

        LinearLayout RequirementContainer;
        TextView RequirementHeader;
        TextView RequirementState;

        ImageView Status;

        public CoverageIssueViewHolder(View rootView) : base(rootView)
        {
            Icon = rootView.FindViewById<ImageView>(Resource.Id.icon);
            Title = rootView.FindViewById<TextView>(Resource.Id.title);
            Description = rootView.FindViewById<TextView>(Resource.Id.description);
            RequirementContainer = rootView.FindViewById<LinearLayout>(Resource.Id.coverageReqeuerment);
            RequirementHeader = rootView.FindViewById<TextView>(Resource.Id.coverageRequeirementHeader);
            RequirementState = rootView.FindViewById<TextView>(Resource.Id.coverageRequeirement);
            Status = rootView.FindViewById<ImageView>(Resource.Id.status);
        }


        public override void BindToModel(JiraIssueElementViewModel viewModel)
        {
            base.BindToModel(viewModel);


            // Gone removes the requirement block from the layout entirely. Invisible hides the
            // status icon but keeps its space, so the text does not shift.
            RequirementContainer.Visibility = ViewStates.Gone;
            Status.Visibility = ViewStates.Invisible;

            Title.Text = ViewModel.Title;
            Description.Text = ViewModel.Description;
            // The portfolio drawable is passed to the image loading extension together with the
            // URL.
            Icon.LoadFromURL(ViewModel.IconURL, Resource.Drawable.icons8_portfolio_100);


        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {

            }
        }

        protected override void SetAlpha(float alpha)
        {
            // Hidden views are dimmed too, so they match the row if they are later shown.
            Icon.Alpha = Title.Alpha = Description.Alpha = RequirementHeader.Alpha = RequirementState.Alpha = Status.Alpha = alpha;
        }
    }
}
