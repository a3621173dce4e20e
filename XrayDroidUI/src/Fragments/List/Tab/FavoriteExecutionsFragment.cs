/*
 * Favorites tab that lists test executions in one untitled section. Taps in that section go to the
 * view model's ShowItemCommand, and the view model's ShowTestRuns event is passed on to
 * onNavigation. Both subscriptions are added in SetBindings and removed in CleanupBindings, in
 * each case after the base class handles its own.
 */
using Android.OS;
using Android.Util;
using Android.Views;

using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Element;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;

using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Favorites;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class FavoriteExecutionsFragment : BaseFavoriteListFragment<FavoriteExecutionsTabViewModel, JiraIssue, TestExecutionElementViewModel, FavoriteExecutionAdapter>
    {
        protected override int EmptyViewIconId => Resource.Drawable.begin_listing_executions;

        FavoriteExecutionAdapter.ExecutionSection ExecSection;

        public FavoriteExecutionsFragment(FavoriteExecutionsTabViewModel viewModel) : base(viewModel) { }

        protected override BaseSegmentedListAdapter.IListSection[] AcquireSections()
        {
            // Contents is passed by ref, so the section receives the base class's content variable
            // itself. ExecSection is assigned here and used by SetBindings, so AcquireSections
            // must run before bindings are set.
            ExecSection = new FavoriteExecutionAdapter.ExecutionSection(string.Empty, "ExecSection", ref Contents, Adapter) { ShowTitle = false };
            return new BaseSegmentedListAdapter.IListSection[] { ExecSection };
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            ViewModel.ShowTestRuns += OnShowTestRuns;
            ExecSection.OnItemClicked += OnExecutionClick;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            ViewModel.ShowTestRuns -= OnShowTestRuns;
            ExecSection.OnItemClicked -= OnExecutionClick;
        }

        void OnExecutionClick(object sender, ClickEventBundle<TestExecutionElementViewModel> e)
        {
            // The click's Position goes straight to ShowItemCommand, unlike the multi-section
            // reports tab, which looks the element up in ContentList.
            ViewModel.ShowItemCommand.Execute(e.Position);
        }

        void OnShowTestRuns(FavoriteExecutionsTabViewModel from, TestRunNavigation navBundle)
        {
            // With no navigation listener set, the request is dropped.
            onNavigation?.Invoke(from, navBundle);
        }
    }
}
