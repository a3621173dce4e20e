/*
 * Draws a test plan or test execution row: an icon chosen by the issue's exact type, a title, a
 * summary, an HTML status line and a segmented status bar. Executions and plans also get a star
 * that toggles favourite. Binding fills the views, wires the star to OnFavoriteClick, sets its
 * image through UpdateFavoriteState, and finally runs the view model's UpdateStatusMapCommand.
 * UpdateStatusView rebuilds the bar from StatusMap. Property changes go to the base handler first,
 * and an IsFavorite change redraws the star.
 */
using System;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Views;
using Xray.Droid.UI.Views.Listeners;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings
{
    public class GeneralTestViewHolder : ListingStatusViewHolder<BaseJiraStateElementViewModel<JiraIssue>, JiraIssue>
    {
        ImageView IconView;
        TextView TitleView;
        TextView SummaryView;
        XrayStatusBar StatusBar;
        TextView TypeAndStatus;
        ImageView FavoriteStateIcon;

        public GeneralTestViewHolder(View rootView) : base(rootView)
        {
            IconView = rootView.FindViewById<ImageView>(Resource.Id.iconView);
            TitleView = rootView.FindViewById<TextView>(Resource.Id.titleView);
            SummaryView = rootView.FindViewById<TextView>(Resource.Id.summaryView);
            TypeAndStatus = rootView.FindViewById<TextView>(Resource.Id.testTypeAndStatus);
            StatusBar = rootView.FindViewById<XrayStatusBar>(Resource.Id.statusBar);
            FavoriteStateIcon = rootView.FindViewById<ImageView>(Resource.Id.favoriteStateIcon);
        }


        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Base handling runs first; IsFavorite is the only name handled on top of it here.
            base.OnViewModelProprtyChange(sender, e);
            switch (e.PropertyName)
            {
                case "IsFavorite":
                    UpdateFavoriteState();
                    break;
            }
        }

        private void UpdateFavoriteState()
        {
            // For any other view model type this stays false and picks the outline star, though
            // the bind hides the star for those types.
            bool isFavorite = false;
            if (ViewModel is TestExecutionElementViewModel testExecution)
            {
                isFavorite = testExecution.IsFavorite;
            }
            else if (ViewModel is TestPlanElementViewModel testPlan)
            {
                isFavorite = testPlan.IsFavorite;
            }

            var stateIcon = isFavorite ? Resource.Drawable.ic_star_black_24dp : Resource.Drawable.ic_star_border_black_24dp;
            var image = Android.Support.V4.Content.ContextCompat.GetDrawable(FavoriteStateIcon.Context, stateIcon);
            FavoriteStateIcon.SetImageDrawable(image);
        }


        public override void BindToModel(BaseJiraStateElementViewModel<JiraIssue> viewModel)
        {
            base.BindToModel(viewModel);

            var type = viewModel.Content.GetType();
            var resourceID = 0;
            // This is an exact type comparison. A subclass of TestPlan or TestExecution matches
            // neither branch, so resourceID stays 0 and the icon is cleared.
            if (type == typeof(TestPlan))
            {
                resourceID = Resource.Drawable.icons8_portfolio_100;
            }
            else if (type == typeof(TestExecution))
            {
                resourceID = Resource.Drawable.icons8_golf_100;
            }

            // Zero means no type matched, so a null drawable is set and the previous image is
            // removed.
            var imageDrawable = resourceID != 0 ? Android.Support.V4.Content.ContextCompat.GetDrawable(RootView.Context, resourceID) : null;


            IconView.SetImageDrawable(imageDrawable);

            // With header "Status", text "Open", version header "Version" and version text "V2",
            // the result is "<span>Status <b>Open</b> | Version <b>V2</b></span>". When the
            // version text is null or empty, the version part is left out.
            string htmlSource = "<span>" + ViewModel.StatusHeader + " <b>" + ViewModel.StatusText + "</b>";
            if (!String.IsNullOrEmpty(ViewModel.VersionText))
            {
                htmlSource += " | " + ViewModel.VersionHeader + " <b>" + ViewModel.VersionText + "</b></span>";
            }

            TitleView.Text = ViewModel.Title;
            SummaryView.Text = ViewModel.Description;
            TypeAndStatus.SetText(htmlSource.AsHtml(), TextView.BufferType.Normal);
            IsClickable = viewModel.IsClickable;


            // Executions and plans both show the star and get a click listener; every other model
            // hides it with Gone.
            if (ViewModel is TestExecutionElementViewModel)
            {
                FavoriteStateIcon.Visibility = ViewStates.Visible;
                FavoriteStateIcon.SetOnClickListener(new OnClickListener((View obj) =>
                {
                    OnFavoriteClick();
                }));
            }
            else if (ViewModel is TestPlanElementViewModel)
            {
                FavoriteStateIcon.Visibility = ViewStates.Visible;
                FavoriteStateIcon.SetOnClickListener(new OnClickListener((View obj) =>
                {
                    OnFavoriteClick();
                }));
            }
            else
            {
                FavoriteStateIcon.Visibility = ViewStates.Gone;
            }
            // Runs for every model, so a recycled holder never keeps the previous model's star
            // image.
            UpdateFavoriteState();


            // Asks the view model to refresh its status map once the views are filled.
            ViewModel.UpdateStatusMapCommand.Execute(false);
        }

        public override void UnBindFromModel()
        {
            // The listener is removed before the base unbind, so the star takes no clicks while
            // the holder has no model.
            FavoriteStateIcon.SetOnClickListener(null);
            base.UnBindFromModel();
        }

        void OnFavoriteClick()
        {
            // Toggling goes through the view model. The star image changes only when the resulting
            // IsFavorite change is reported.
            if (ViewModel is TestExecutionElementViewModel testExecution)
            {
                testExecution.ToogleFavorite();
            }
            else if (ViewModel is TestPlanElementViewModel testPlan)
            {
                testPlan.ToogleFavorite();
            }


        }

        protected override void SetAlpha(float alpha)
        {
            IconView.Alpha = TitleView.Alpha = SummaryView.Alpha = StatusBar.Alpha = alpha;
        }


        protected override void UpdateStatusView()
        {
            // Clearing first means each call rebuilds the bar from the current map only. A null
            // map leaves the bar empty.
            StatusBar.ClearStatus();
            if (ViewModel is BaseJiraStateElementViewModel<JiraIssue> testViewModel)
            {
                if (testViewModel?.StatusMap != null)
                {
                    // Adds one segment per status entry, using its name, colour and amount.
                    foreach (BaseJiraStateElementViewModel<JiraIssue>.StatusInfo statusInfo in testViewModel.StatusMap)
                        StatusBar.AddStatus(statusInfo.StatusName, statusInfo.HexColor, statusInfo.Amount);
                }
            }
        }
    }

}
