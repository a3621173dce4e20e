/*
 * Shows a searchable list of project versions in a tab and opens a test plan list when a version
 * is tapped. A tap passes the row position to ShowItemCommand. The ShowTestPlan event on the view
 * model is subscribed in SetBindings and dropped in CleanupBindings. OnShowTestPlan handles it: it
 * creates a TestPlanFragment through the host activity and swaps it into mainFragmentContainer
 * with the TestPlanNavigation bundle. Long presses are ignored.
 */
using System.ComponentModel;

using Android.App;
using Android.OS;
using Android.Views;
using Autofac;
using XrayCore;
using XrayCore.ViewModels;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Tabs.ListViewModel;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.BottomSheet.Filter;
using XrayCore.ViewModels.Element;
using Xray.Droid.UI.Fragments.List;
using Xray.Droid.UI.Activities;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class ProjectVersionFragment
        : BaseTabListFragment<ProjectVersionTabViewModel, ProjectVersion,
          ProjectVersionElementViewModel, ProjectVersionAdapter, ProjectVersionViewHolder>
    {
        public override bool IsSearchEnabled => true;

        /// <summary>
        /// A null viewModel is replaced by a ProjectVersionTabViewModel resolved from
        /// App.Container.
        /// </summary>
        public ProjectVersionFragment(ProjectVersionTabViewModel viewModel)
            : base(viewModel ?? App.Container.Resolve<ProjectVersionTabViewModel>())
        { }

        protected override int EmptyViewIconId => Resource.Drawable.ic_release_versions_active_36dp;

        protected override void SetBindings()
        {
            base.SetBindings();
            // listen for navigation
            ViewModel.ShowTestPlan += OnShowTestPlan;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            // Matches the += in SetBindings; leaving it out would make each rebind add another
            // OnShowTestPlan, so one event would open the test plan screen more than once.
            ViewModel.ShowTestPlan -= OnShowTestPlan;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            // SearchConstraintHint and Title fall through with nothing added beyond
            // base.OnPropertyChanged.
            switch (e.PropertyName)
            {
                case nameof(ViewModel.SearchConstraintHint):
                    break;
                case nameof(ViewModel.Title):
                    break;
            }
        }

        #region CLICK_EVENTS
        protected override void OnListLongClick(object sender, ClickEventBundle<ProjectVersionElementViewModel> clickBundle)
        {
            // NO PERFORM!!!
        }

        protected override void OnListClick(object sender, ClickEventBundle<ProjectVersionElementViewModel> clickBundle)
        {
            // Passes only the list position; ShowItemCommand maps it to the version.
            ViewModel.ShowItemCommand.Execute(clickBundle.Position);
        }
        #endregion

        #region NAVIGATION_SHOW
        private void OnShowTestPlan(ProjectVersionTabViewModel from, TestPlanNavigation navBundle)
        {
            // Uses the non-generic CreateFragment with an as cast. If the tag produces anything
            // other than a TestPlanFragment, fragmentInstance is null. The host must also be an
            // AppMainTabActivity.
            TestPlanFragment fragmentInstance = (Activity as AppMainTabActivity).CreateFragment("TestPlanFragmentTAG") as TestPlanFragment;
            // TestPlanTabViewModel names the target fragment's view model type; navBundle carries
            // the selected version's navigation data.
            SelfReplace<TestPlanTabViewModel>(fragmentInstance, Resource.Id.mainFragmentContainer, true, navBundle);
        }
        #endregion
    }
}
