/*
 * Shows a test execution row. BindToModel picks an icon from the exact runtime type of the bound
 * issue and builds an HTML status line from the view model's headers and texts. It then sets
 * title, summary and clickability, wires the favourite icon to ToogleFavorite, and runs
 * UpdateStatusMapCommand last. UpdateStatusView redraws the status bar from StatusMap, IsFavorite
 * changes swap the favourite drawable, and UnBindFromModel clears the favourite listener before
 * the base class drops the view model.
 */
using System.ComponentModel;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Views;
using Xray.Droid.UI.Views.Listeners;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder.Listings
{
    public class TestExecutionViewHolder : ListingStatusViewHolder<
                                               TestExecutionElementViewModel,
                                               XrayCore.Core.Domain.Jira.JiraIssue>
    {
        private ImageView IconView;
        private TextView TitleView;
        private TextView SummaryView;
        private XrayStatusBar StatusBar;
        private TextView TypeAndStatus;
        private ImageView FavoriteStateIcon;

        public TestExecutionViewHolder(View rootView) : base(rootView)
        {
            IconView = rootView.FindViewById<ImageView>(2131230965);
            TitleView = rootView.FindViewById<TextView>(2131230968);
            SummaryView = rootView.FindViewById<TextView>(2131230967);
            TypeAndStatus = rootView.FindViewById<TextView>(2131230969);
            StatusBar = rootView.FindViewById<XrayStatusBar>(2131230970);

            FavoriteStateIcon = rootView.FindViewById<ImageView>(2131230964);
        }


        public override void BindToModel(TestExecutionElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            var drawableId = 0;

            // GetType is compared for equality, so a subclass of TestPlan or TestExecution is not
            // matched by its base type's branch.
            var type = viewModel.Content.GetType();

            if (type == typeof(TestPlan))
            {
                drawableId = 2131165394;
            }
            else if (type == typeof(TestExecution))
            {
                drawableId = 2131165393;
            }
            else if (type == typeof(SubTestExecution))
            {
                drawableId = 2131165390;
            }

            var drawable = ContextCompat.GetDrawable(RootView.Context, drawableId);

            IconView.SetImageDrawable(drawable);

            // For example, StatusHeader "Status:", StatusText "Open", VersionHeader "Version:" and
            // VersionText "1.0" give <span>Status: <b>Open</b> | Version: <b>1.0</b></span>, while
            // an empty VersionText leaves <span>Status: <b>Open</b>.
            var typeAndStatusString = $"<span>{ViewModel.StatusHeader} <b>{ViewModel.StatusText}</b>";

            if (!string.IsNullOrEmpty(ViewModel.VersionText))
            {
                typeAndStatusString += $" | {ViewModel.VersionHeader} <b>{ViewModel.VersionText}</b></span>";
            }

            TitleView.Text = viewModel.Title;
            SummaryView.Text = viewModel.Description;
            TypeAndStatus.SetText(typeAndStatusString.AsHtml(), TextView.BufferType.Normal);

            // This value gates the base class's click and long-click forwarding for this row.
            IsClickable = viewModel.IsClickable;

            FavoriteStateIcon.Visibility = ViewStates.Visible;
            // SetOnClickListener replaces any earlier listener, so rebinding does not stack
            // favourite taps; the listener calls back into this holder, which toggles whichever
            // view model is bound at that moment.
            FavoriteStateIcon.SetOnClickListener(new OnClickListener(obj => { OnFavoriteClick(); }));

            UpdateFavoriteState();

            // The status map refresh is requested last, after the texts, icon and favourite state
            // are in place.
            ViewModel.UpdateStatusMapCommand.Execute(false);
        }

        public override void UnBindFromModel()
        {
            // The listener is removed before the base unbind sets ViewModel to null, so a late tap
            // cannot call ToogleFavorite with no model bound.
            FavoriteStateIcon.SetOnClickListener(null);

            base.UnBindFromModel();
        }

        private void OnFavoriteClick()
        {
            ViewModel.ToogleFavorite();
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
            base.OnViewModelProprtyChange(sender, e);

            switch (e.PropertyName)
            {
                case nameof(TestExecutionElementViewModel.IsFavorite):
                    UpdateFavoriteState();

                    break;
            }
        }

        private void UpdateFavoriteState()
        {
            var drawableId = ViewModel.IsFavorite
                                 ? 2131165361
                                 : 2131165367;

            var drawable = ContextCompat.GetDrawable(FavoriteStateIcon.Context, drawableId);

            FavoriteStateIcon.SetImageDrawable(drawable);
        }

        protected override void UpdateStatusView()
        {
            // The bar is cleared first so no entries remain from a previous model or refresh. With
            // no view model or a null map it stays empty; otherwise each entry adds its name, hex
            // colour and amount in enumeration order.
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

        protected override void SetAlpha(float alpha)
        {
            IconView.Alpha = alpha;

            TitleView.Alpha = alpha;

            SummaryView.Alpha = alpha;

            FavoriteStateIcon.Alpha = alpha;

            StatusBar.Alpha = alpha;
        }
    }
}
