/*
 * Shows one requirement status entry as a colour swatch beside its title. BindToModel sets both
 * from the view model. OnViewModelProprtyChange then redraws just the title or just the swatch
 * when the matching property changes, and ignores any other property name.
 */
using Android.Graphics;
using Android.Widget;
using System.ComponentModel;
using Xray.Droid.UI.Adapters.ViewHolder;
using static XrayCore.Core.Domain.TestStatus;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Issues
{
    public class TestStatusRequirementViewHolder : BaseViewHolder<TestStatusRequirementElementViewModel, RequirementStatus>
    {
        private readonly LinearLayout myRootView;
        private readonly Android.Views.View statusView;
        private readonly TextView statusNameView;

        public TestStatusRequirementViewHolder(LinearLayout rootView) : base(rootView)
        {
            myRootView = rootView;
            statusView = rootView.FindViewById<Android.Views.View>(
                Resource.Id.item_test_status_statistics_requirementview);
            statusNameView = rootView.FindViewById<TextView>(
                Resource.Id.item_test_status_statistics_text);
        }

        public override void BindToModel(TestStatusRequirementElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            // This reads ViewModel rather than the viewModel argument, so it depends on
            // base.BindToModel having been called first.
            statusNameView.Text = ViewModel.Title;

            // ParseColor throws if RequiremntColorHex is not a colour string it can parse, so the
            // swatch is left unset.
            var color = Color.ParseColor(ViewModel.RequiremntColorHex);
            statusView.SetBackgroundColor(color);
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Title):
                    statusNameView.Text = ViewModel.Title;
                    break;

                case nameof(ViewModel.RequiremntColorHex):
                    var color = Color.ParseColor(ViewModel.RequiremntColorHex);
                    statusView.SetBackgroundColor(color);
                    break;
            }
        }
    }
}
