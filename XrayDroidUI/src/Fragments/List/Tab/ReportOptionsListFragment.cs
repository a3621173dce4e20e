/*
 * Report tab that lists the report types available for generation; search is disabled and long
 * clicks do nothing. A tap runs ShowItemCommand with the tapped position. Each of the view model's
 * two generate events creates a form fragment through the main tab activity and passes it, with
 * the navigation bundle, to SelfReplace for the detail container.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

using Autofac;

using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Tabs.TabEntry;


using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Reports;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Reports;

using Xray.Droid.UI.Activities;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class ReportOptionsListFragment : BaseTabListFragment<ReportListTabViewModel, Report, ReportTypeElementViewModel, ReportAdapter, ReportViewHolder>
    {
        public override bool IsSearchEnabled => false;
        protected override int EmptyViewIconId => Resource.Drawable.tabbar_other_on;

        /// <summary>
        /// A null view model is replaced by one resolved from the application's Autofac container,
        /// so callers may pass null.
        /// </summary>
        public ReportOptionsListFragment(ReportListTabViewModel viewModel) : base(viewModel ?? XrayCore.App.Container.Resolve<ReportListTabViewModel>())
        {
        }

        protected override void OnListClick(object sender, ClickEventBundle<ReportTypeElementViewModel> clickBundle)
        {
            var pos = clickBundle.Position;
            ViewModel.ShowItemCommand.Execute(pos);
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<ReportTypeElementViewModel> clickBundle)
        {
            // Do nothing...
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            ViewModel.ShowGenerateReport += OnShowGenerateReport;
            ViewModel.ShowGenerateExecutionsReport += OnShowGenerateExecutionsReport;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            ViewModel.ShowGenerateReport -= OnShowGenerateReport;
            ViewModel.ShowGenerateExecutionsReport -= OnShowGenerateExecutionsReport;
        }

        void OnShowGenerateExecutionsReport(ReportListTabViewModel from, GenerateReportNavigation navBundle)
        {
            // The host activity must be an AppMainTabActivity, and the created fragment must be a
            // GenerateExecutionReportFragment; otherwise the as casts yield null.
            var fragment = (this.Activity as AppMainTabActivity).CreateFragment("GenerateExecutionReportFragmentTAG") as GenerateExecutionReportFragment;
            SelfReplace(fragment, Resource.Id.nav_host_detail_fragment, true, navBundle);
        }

        void OnShowGenerateReport(ReportListTabViewModel from, GenerateReportNavigation navBundle)
        {
            // The tag string chooses which fragment CreateFragment builds; this handler differs
            // from OnShowGenerateExecutionsReport only in tag and fragment type.
            var fragment = (this.Activity as AppMainTabActivity).CreateFragment("GenerateReportFragmentTAG") as GenerateReportFragment;
            SelfReplace(fragment, Resource.Id.nav_host_detail_fragment, true, navBundle);
        }
    }
}
