/*
 * Shows one requirement inside an expanded coverage row: a label tinted with the requirement
 * colour and a bar with a single segment of Count against TotalCount. BindToModel draws everything
 * at once. OnViewModelProprtyChange then redraws only the part tied to the property that changed,
 * and ignores other property names.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System.ComponentModel;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Issues
{
    public class RequirementElementViewHolder : BaseViewHolder<CoverageElementViewModel.RequirementElementViewModel, CoverageDetail.RequirementDetail>
    {
        private TextView RequirementView;
        private PercentageStatusBar ProgressBar;

        public RequirementElementViewHolder(View rootView) : base(rootView)
        {
            RequirementView = rootView.FindViewById<TextView>(Resource.Id.item_coverage_jira_detail_requirement);
            ProgressBar = rootView.FindViewById<PercentageStatusBar>(Resource.Id.item_coverage_jira_detail_progressbar);
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Title):
                    RequirementView.Text = ViewModel.Title;
                    break;

                // Only the label background changes here. The bar segment keeps its earlier colour
                // until Count changes or the holder is bound again.
                case nameof(ViewModel.ColorHex):
                    var color = Color.ParseColor(ViewModel.ColorHex);
                    RequirementView.SetBackgroundColor(color);
                    break;

                case nameof(ViewModel.Count):
                    // The bar holds exactly one segment, so it is cleared and rebuilt from the
                    // current Title, ColorHex and Count.
                    ProgressBar.RemoveAll();
                    ProgressBar.AddStatus(ViewModel.Title, Color.ParseColor(ViewModel.ColorHex), ViewModel.Count);
                    break;

                case nameof(ViewModel.TotalCount):
                    ProgressBar.TotalCount = ViewModel.TotalCount;
                    break;
            }
        }

        public override void BindToModel(CoverageElementViewModel.RequirementElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            var color = Color.ParseColor(viewModel.ColorHex);
            RequirementView.Text = viewModel.Title;
            RequirementView.SetBackgroundColor(color);
            ProgressBar.TotalCount = viewModel.TotalCount;
            // RemoveAll comes before AddStatus so that a recycled holder shows one segment, not
            // the previous row's segment plus this one.
            ProgressBar.RemoveAll();
            ProgressBar.AddStatus(viewModel.Title, color, viewModel.Count);
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }
    }
}
