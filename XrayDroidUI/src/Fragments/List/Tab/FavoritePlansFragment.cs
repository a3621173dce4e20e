/*
 * Favorites tab that lists test plans in one untitled section. Taps in that section run the view
 * model's ShowItemCommand, and its ShowTestExecutions event is forwarded to onNavigation.
 * Subscriptions are added after the base bindings and removed before the base cleanup runs.
 */
using Android.OS;
using Android.Util;
using Android.Views;

using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;

using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Favorites;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class FavoritePlansFragment : BaseFavoriteListFragment<FavoriteTestPlanTabViewModel, JiraIssue, TestPlanElementViewModel, FavoritePlanAdapter>
    {
        protected override int EmptyViewIconId => Resource.Drawable.begin_listing_plans;

        FavoritePlanAdapter.PlanSection PlanSection;

        public FavoritePlansFragment(FavoriteTestPlanTabViewModel viewModel) : base(viewModel) { }

        protected override BaseSegmentedListAdapter.IListSection[] AcquireSections()
        {
            // Contents is passed by ref, tying the section to the base class's content variable.
            // PlanSection is set here and used in SetBindings, so this must run first.
            PlanSection = new FavoritePlanAdapter.PlanSection(string.Empty, "PlanSection", ref Contents, Adapter) { ShowTitle = false };
            return new BaseSegmentedListAdapter.IListSection[] { PlanSection };
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            ViewModel.ShowTestExecutions += OnShowTestExecutions;
            PlanSection.OnItemClicked += OnPlanSectionClick;
        }

        protected override void CleanupBindings()
        {
            ViewModel.ShowTestExecutions -= OnShowTestExecutions;
            PlanSection.OnItemClicked -= OnPlanSectionClick;
            base.CleanupBindings();
        }

        void OnPlanSectionClick(object sender, ClickEventBundle<TestPlanElementViewModel> e)
        {
            // The section's own click position is used directly as the command argument.
            ViewModel.ShowItemCommand.Execute(e.Position);
        }

        void OnShowTestExecutions(FavoriteTestPlanTabViewModel from, TestExecutionNavigation navBundle)
        {
            // Nothing happens when no navigation callback is set.
            onNavigation?.Invoke(from, navBundle);
        }
    }
}
