/*
 * Shows a test execution in a home listing, using the Title, Description and StatusBar views from
 * BaseHomeListingViewHolder. Binding sets the two texts and then asks the view model to refresh
 * its status map. A later StatusMap change redraws the status bar.
 */
using Android.Views;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;
using Xray.Droid.Extensions;
using Android.Graphics.Drawables;

namespace Xray.Droid.UI.Adapters.ViewHolder.HomeListings
{
    public class HomeExecutionViewHolder : BaseHomeListingViewHolder<TestExecutionElementViewModel, JiraIssue>
    {

        public HomeExecutionViewHolder(View rootView) : base(rootView)
        {

        }

        public override void BindToModel(TestExecutionElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            Title.Text = ViewModel.Title;
            Description.Text = ViewModel.Description;
            // Bind does not draw the bar itself; the bar is drawn when the view model reports a
            // StatusMap change.
            ViewModel.UpdateStatusMapCommand.Execute(false);
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // StatusMap is the only property watched, so title or description changes after
                // binding do not refresh the texts.
                case "StatusMap":
                    UpdateStatusView();
                    break;
            }
        }

        private void UpdateStatusView()
        {
            // Clears before adding, so the bar shows only the current map. A null model or map
            // leaves it empty.
            StatusBar.ClearStatus();
            if (ViewModel?.StatusMap != null)
            {
                foreach (BaseJiraStateElementViewModel<JiraIssue>.StatusInfo statusInfo in ViewModel.StatusMap)
                    StatusBar.AddStatus(statusInfo.StatusName, statusInfo.HexColor, statusInfo.Amount);
            }
        }

    }
}
