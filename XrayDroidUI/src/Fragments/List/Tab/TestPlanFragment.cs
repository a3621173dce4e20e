/*
 * Shows a paged, filterable list of test plans in a tab and opens the plan's test executions on
 * tap. The adapter raises LoadMoreData, and OnMoreData decides between running SyncContentsCommand
 * and calling the adapter's finish callback. PagingStatus changes are mirrored into
 * adapter.LoadingMoreItems. TestPlansFilterDialog comes from GenerateFilterDialog. A tap passes
 * the position to ShowItemCommand, and the ShowTestExecution event swaps in a
 * TestExecutionFragment. Event handlers are added in SetBindings and removed in CleanupBindings,
 * so the two calls must stay paired.
 */
using System.ComponentModel;

using Android.Views;
using Autofac;
using XrayCore;
using XrayCore.ViewModels;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.BottomSheet.Filter;
using Xray.Droid.UI.Dialogs.Interfaces;
using Xray.Droid.UI.Fragments.List;
using Xray.Droid.UI.Activities;
using System;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class TestPlanFragment
        : BaseTabListFilteredFragment<TestPlanTabViewModel, JiraIssue,
          TestPlanElementViewModel, TestPlanAdapter, TestPlanViewHolder, TestPlanFilterSetting>
    {
        /// <summary>
        /// When viewModel is null, a TestPlanTabViewModel is resolved from App.Container instead.
        /// </summary>
        public TestPlanFragment(TestPlanTabViewModel viewModel)
            : base(viewModel ?? App.Container.Resolve<TestPlanTabViewModel>())
        { }

        protected override int EmptyViewIconId => Resource.Drawable.ic_test_plan_active_36dp;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Runs before the lines that use EmptyView, ContentView and adapter.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Uses the same drawable as EmptyViewIconId; update both when the icon changes.
            EmptyView.DrawableResId = Resource.Drawable.ic_test_plan_active_36dp;

            // Connects the adapter to the ContentView produced by the base view creation.
            adapter.Setup(ContentView);
            return view;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // toggling contents
            adapter.LoadMoreData += OnMoreData;
            // listen for navigation
            ViewModel.ShowTestExecution += OnShowTestExecution;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            // Undoes both subscriptions from SetBindings. Without this, a second SetBindings would
            // double OnMoreData and OnShowTestExecution calls.
            adapter.LoadMoreData -= OnMoreData;
            ViewModel.ShowTestExecution -= OnShowTestExecution;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsBusy):
                    break;
                case nameof(ViewModel.SearchConstraintHint):
                    break;
                case nameof(ViewModel.Title):
                    break;
                case nameof(ViewModel.PagingStatus):
                    {
                        // Sets LoadingMoreItems only when it differs from IsLoadingData, so
                        // PagingStatus notifications that leave loading unchanged do not touch the
                        // adapter.
                        if (ViewModel.PagingStatus.IsLoadingData != adapter.LoadingMoreItems)
                        {
                            adapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                        }
                    }
                    break;
            }
        }

        protected override IFilterDialog<TestPlanTabViewModel, JiraIssue, TestPlanElementViewModel, TestPlanFilterSetting>
            GenerateFilterDialog(TestPlanTabViewModel viewModel)
        {
            // Uses the fragment's ViewModel to build the filter dialog.
            return new TestPlansFilterDialog(ViewModel);
        }

        // trigger loading delayed
        protected override void TriggerLoadingView()
        {
            // The loading view appears only for a busy state with LastPageCount 0. For example,
            // IsBusy true with LastPageCount 10 skips the base call and relies on the adapter's
            // LoadingMoreItems state.
            if (ViewModel.IsBusy && ViewModel.PagingStatus.LastPageCount == 0)
            {
                base.TriggerLoadingView();
            }
        }

        #region CLICK_EVENTS
        protected override void OnListClick(object sender, ClickEventBundle<TestPlanElementViewModel> clickBundle)
        {
            // The position alone goes to the command; mapping it to a plan is left to the view
            // model.
            ViewModel.ShowItemCommand.Execute(clickBundle.Position);
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<TestPlanElementViewModel> clickBundle)
        {
            // NO PERFORM!!!
        }
        #endregion

        #region NAVIGATION_SHOW
        private void OnShowTestExecution(TestPlanTabViewModel from, TestExecutionNavigation navBundle)
        {
            // The host must be an AppMainTabActivity, or the cast gives null and the call throws.
            // If the tag yields a fragment that is not a TestExecutionFragment, fragmentInstance
            // is null.
            TestExecutionFragment fragmentInstance = (Activity as AppMainTabActivity).CreateFragment("TestExecutionFragmentTAG") as TestExecutionFragment;
            // ExecutionTabViewModel is the target fragment's view model type; navBundle holds the
            // selected plan's navigation data.
            SelfReplace<ExecutionTabViewModel>(fragmentInstance, Resource.Id.mainFragmentContainer, true, navBundle);
        }
        #endregion

        /// <summary>
        /// Loads the next page only when HasMoreData is true and no load is running. Otherwise it
        /// calls onFinishLoading, when that callback is given, so the adapter's request ends.
        /// </summary>
        private void OnMoreData(object sender, Action onFinishLoading)
        {
            if (ViewModel.PagingStatus.HasMoreData && !ViewModel.PagingStatus.IsLoadingData)
            {
                // trigger more data    
                ViewModel.SyncContentsCommand.Execute(false, true);
            }
            // final state
            else
            {
                // break enumerating
                onFinishLoading?.Invoke();
            }
        }
    }
}
