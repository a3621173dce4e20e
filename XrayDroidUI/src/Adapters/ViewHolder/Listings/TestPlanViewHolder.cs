/*
 * Shows a test plan row using the same layout ids as the test execution row. BindToModel sets an
 * icon for exact TestPlan or TestExecution content, builds an HTML status and version line, and
 * sets title, summary, clickability and the favourite toggle. It then runs UpdateStatusMapCommand.
 * Unlike that sibling, it also keeps title, summary, clickability and favourite state in step with
 * later property changes. UpdateStatusView rebuilds the status bar from the view model's
 * StatusMap.
 */
using System.ComponentModel;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Views;
using Xray.Droid.UI.Views.Listeners;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder.Listings
{
    public class TestPlanViewHolder : ListingStatusViewHolder<
                                          TestPlanElementViewModel,
                                          XrayCore.Core.Domain.Jira.JiraIssue>
    {
        private ImageView IconView;
        private TextView TitleView;
        private TextView SummaryView;
        private XrayStatusBar StatusBar;
        private TextView TypeAndStatus;
        private ImageView FavoriteStateIcon;

        public TestPlanViewHolder(View rootView) : base(rootView)
        {
            IconView = rootView.FindViewById<ImageView>(2131230965);
            TitleView = rootView.FindViewById<TextView>(2131230968);
            SummaryView = rootView.FindViewById<TextView>(2131230967);
            TypeAndStatus = rootView.FindViewById<TextView>(2131230969);
            StatusBar = rootView.FindViewById<XrayStatusBar>(2131230970);

            FavoriteStateIcon = rootView.FindViewById<ImageView>(2131230964);
        }


        public override void BindToModel(TestPlanElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            // drawableId stays 0 for any other content type, and the icon is then cleared with
            // null instead of a drawable lookup, so a recycled row does not keep an old icon.
            var drawableId = 0;

            var type = viewModel.Content.GetType();

            if (type == typeof(TestPlan))
            {
                drawableId = 2131165394;
            }
            else if (type == typeof(TestExecution))
            {
                drawableId = 2131165393;
            }

            var drawable = drawableId != 0 ? ContextCompat.GetDrawable(RootView.Context, drawableId) : null;

            IconView.SetImageDrawable(drawable);

            // For example, StatusHeader "Status:" and StatusText "Done" with no VersionText give
            // <span>Status: <b>Done</b>; a VersionText "2.1" under VersionHeader "Version:"
            // appends | Version: <b>2.1</b></span>.
            var typeAndStatusString = $"<span>{ViewModel.StatusHeader} <b>{ViewModel.StatusText}</b>";

            if (!string.IsNullOrEmpty(ViewModel.VersionText))
            {
                typeAndStatusString += $" | {ViewModel.VersionHeader} <b>{ViewModel.VersionText}</b></span>";
            }

            TitleView.Text = viewModel.Title;
            SummaryView.Text = viewModel.Description;
            TypeAndStatus.SetText(typeAndStatusString.AsHtml(), TextView.BufferType.Normal);

            IsClickable = viewModel.IsClickable;

            FavoriteStateIcon.Visibility = ViewStates.Visible;
            // Replacing the listener on each bind keeps exactly one favourite handler, which
            // toggles whatever view model is bound when the tap happens.
            FavoriteStateIcon.SetOnClickListener(new OnClickListener(obj => { OnFavoriteClick(); }));

            UpdateFavoriteState();

            ViewModel.UpdateStatusMapCommand.Execute(false);
        }

        public override void UnBindFromModel()
        {
            // Clearing the listener before the base unbind nulls ViewModel keeps a late tap from
            // reaching ToogleFavorite with no model.
            FavoriteStateIcon.SetOnClickListener(null);

            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
            base.OnViewModelProprtyChange(sender, e);

            switch (e.PropertyName)
            {
                // nameof(ViewModel.Title) evaluates to "Title", so these cases match the plain
                // property names the view model raises; the base handler has already run by this
                // point.
                case nameof(ViewModel.Title):
                    TitleView.Text = ViewModel.Title;

                    break;

                case nameof(ViewModel.Description):
                    SummaryView.Text = ViewModel.Description;

                    break;

                case nameof(ViewModel.IsClickable):
                    // Assigning through the base IsClickable setter also calls OnClickableChange
                    // with the new value.
                    IsClickable = ViewModel.IsClickable;

                    break;

                case nameof(ViewModel.IsFavorite):
                    UpdateFavoriteState();

                    break;
            }
        }

        private void UpdateFavoriteState()
        {
            // The first of the two drawables is used while IsFavorite is true.
            var drawableId = ViewModel.IsFavorite
                                 ? 2131165361
                                 : 2131165367;

            var drawable = ContextCompat.GetDrawable(FavoriteStateIcon.Context, drawableId);

            FavoriteStateIcon.SetImageDrawable(drawable);
        }

        protected override void SetAlpha(float alpha)
        {
            IconView.Alpha = alpha;

            TitleView.Alpha = alpha;

            SummaryView.Alpha = alpha;

            FavoriteStateIcon.Alpha = alpha;

            StatusBar.Alpha = alpha;
        }

        private void OnFavoriteClick()
        {
            ViewModel.ToogleFavorite();
        }

        protected override void UpdateStatusView()
        {
            // The bar is cleared before refilling so stale entries disappear, and a null view
            // model or map leaves it empty.
            StatusBar.ClearStatus();

            var statusMap = ViewModel?.StatusMap;

            if (statusMap != null)
            {
                foreach (var contain in statusMap)
                {
                    StatusBar.AddStatus(contain.StatusName,
                                        contain.HexColor,
                                        contain.Amount);
                }
            }
        }
    }
}
