/*
 * Shows a paged, filterable list of test executions in a tab and opens the test runs of an
 * execution when it is tapped. The adapter's LoadMoreData event drives OnMoreData, which either
 * starts SyncContentsCommand or ends the adapter's request. PagingStatus changes are copied into
 * adapter.LoadingMoreItems. GenerateFilterDialog supplies the TestExecsFilterDialog for the filter
 * sheet. A tap goes to ShowItemCommand, and the view model's ShowTestRun event, handled by
 * OnShowTestRun, replaces this fragment with a TestRunFragment. Both handlers are added in
 * SetBindings and removed in CleanupBindings.
 */
using System;
using System.ComponentModel;

using Android.Runtime;
using Android.Views;
using Autofac;
using Java.Lang;
using XrayCore;
using XrayCore.ViewModels;
using XrayCore.Core.Domain;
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

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class TestExecutionFragment
        : BaseTabListFilteredFragment<ExecutionTabViewModel, JiraIssue,
          TestExecutionElementViewModel, TestExecutionAdapter,
          TestExecutionViewHolder, TestExecutionFilterSetting>
    {
        /// <summary>
        /// A null viewModel becomes an ExecutionTabViewModel resolved from App.Container before it
        /// reaches the base constructor.
        /// </summary>
        public TestExecutionFragment(ExecutionTabViewModel viewModel)
             : base(viewModel ?? App.Container.Resolve<ExecutionTabViewModel>())
        { }

        protected override int EmptyViewIconId => Resource.Drawable.ic_test_execution_active_36dp;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // EmptyView, ContentView and adapter are used below, so the base call comes first.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Keep this in step with EmptyViewIconId; both use the same drawable.
            EmptyView.DrawableResId = Resource.Drawable.ic_test_execution_active_36dp;

            // Gives the adapter the ContentView that the base view creation produced.
            adapter.Setup(ContentView);
            return view;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // toggling contents
            adapter.LoadMoreData += OnMoreData;
            // listen for navigation
            ViewModel.ShowTestRun += OnShowTestRun;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            // Each -= here matches a += in SetBindings. Without them, rebinding would stack
            // handlers, so one LoadMoreData could start two fetches and one ShowTestRun could
            // navigate twice.
            adapter.LoadMoreData -= OnMoreData;
            ViewModel.ShowTestRun -= OnShowTestRun;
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
                        // The adapter is updated only when its flag differs from
                        // PagingStatus.IsLoadingData, which avoids redundant setter calls on
                        // unrelated PagingStatus updates.
                        if (ViewModel.PagingStatus.IsLoadingData != adapter.LoadingMoreItems)
                        {
                            adapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                        }
                    }
                    break;
            }
        }

        protected override IFilterDialog<ExecutionTabViewModel, JiraIssue, TestExecutionElementViewModel, TestExecutionFilterSetting>
            GenerateFilterDialog(ExecutionTabViewModel viewModel)
        {
            // Builds the dialog from the fragment's ViewModel.
            return new TestExecsFilterDialog(ViewModel);
        }

        #region LOADING_DATA
        // trigger loading delayed
        protected override void TriggerLoadingView()
        {
            // The base loading view runs only when IsBusy is set and LastPageCount is 0. With
            // IsBusy true and LastPageCount 25 it is skipped, so the adapter's LoadingMoreItems
            // state shows later page loads instead.
            if (ViewModel.IsBusy && ViewModel.PagingStatus.LastPageCount == 0)
            {
                base.TriggerLoadingView();
            }
        }
        #endregion

        #region CLICK_EVENTS
        protected override void OnListClick(object sender, ClickEventBundle<TestExecutionElementViewModel> clickBundle)
        {
            // The view model receives only the row position and resolves the execution itself.
            ViewModel.ShowItemCommand.Execute(clickBundle.Position);
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<TestExecutionElementViewModel> clickBundle)
        {
            // NO PERFORM!!!
        }
        #endregion

        #region NAVIGATION_SHOW
        private void OnShowTestRun(ExecutionTabViewModel from, TestRunNavigation navBundle)
        {
            // Requires the host Activity to be an AppMainTabActivity. The as cast to
            // TestRunFragment gives null if the tag creates some other fragment type.
            TestRunFragment fragmentInstance = (Activity as AppMainTabActivity).CreateFragment("TestRunFragmentTAG") as TestRunFragment;
            // TestRunTabViewModel is the view model type of the fragment being swapped in;
            // navBundle carries the chosen execution.
            SelfReplace<TestRunTabViewModel>(fragmentInstance, Resource.Id.mainFragmentContainer, true, navBundle);
        }
        #endregion

        /// <summary>
        /// A fetch runs only when HasMoreData is true and IsLoadingData is false. In every other
        /// case onFinishLoading is invoked, if it is non-null, which ends the adapter's request.
        /// </summary>
        private void OnMoreData(object from, Action onFinishLoading)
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
