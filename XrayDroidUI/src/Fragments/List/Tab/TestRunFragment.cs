/*
 * Shows a paged, filterable list of test runs in a tab, with search turned off, and opens a
 * detailed view for a single run. The adapter's LoadMoreData event goes to OnMoreData, which
 * either starts SyncContentsCommand or ends the adapter's request. PagingStatus updates are
 * mirrored into adapter.LoadingMoreItems. TestRunsFilterDialog is returned by
 * GenerateFilterDialog. A tap sends the position to ShowItemCommand, and the view model's
 * ShowSingleTestRun event replaces this fragment with a TestRunDetailedFragment. Handlers are
 * attached in SetBindings and detached in CleanupBindings.
 */
using System.ComponentModel;

using Android.Runtime;
using Autofac;
using XrayCore;
using XrayCore.ViewModels;
using XrayCore.Core;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.BottomSheet.Filter;
using Xray.Droid.UI.Dialogs.Interfaces;
using Xray.Droid.UI.Fragments.List;
using Xray.Droid.UI.Activities;
using Android.Views;
using System;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class TestRunFragment
        : BaseTabListFilteredFragment<TestRunTabViewModel, TestRun,
          TestRunElementViewModel, TestRunAdapter,
          TestRunViewHolder, TestRunFilterSettings>
    {
        /// <summary>
        /// A null viewModel is replaced by a TestRunTabViewModel resolved from App.Container.
        /// </summary>
        public TestRunFragment(TestRunTabViewModel viewModel)
            : base(viewModel ?? App.Container.Resolve<TestRunTabViewModel>())
        { }

        /// <summary>
        /// Unlike the other tab lists here, this one sets search off.
        /// </summary>
        public override bool IsSearchEnabled => false;

        protected override int EmptyViewIconId => Resource.Drawable.ic_tunnel_36dp;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // The base call comes first because EmptyView, ContentView and adapter are used right
            // after it.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Matches EmptyViewIconId; both need the same drawable for a consistent empty state.
            EmptyView.DrawableResId = Resource.Drawable.ic_tunnel_36dp;

            // Hands the base-created ContentView to the adapter.
            adapter.Setup(ContentView);

            return view;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // toggling contents
            adapter.LoadMoreData += OnMoreData;
            // listen navigation
            ViewModel.ShowSingleTestRun += OnShowSingleTestRun;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            // Each removal matches an addition in SetBindings. Leaving one out would let a rebind
            // attach a second handler, doubling fetches or detail navigations.
            adapter.LoadMoreData -= OnMoreData;
            ViewModel.ShowSingleTestRun -= OnShowSingleTestRun;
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
                        // The adapter flag changes only when it differs from
                        // PagingStatus.IsLoadingData, so repeated notifications with the same
                        // value leave the adapter alone.
                        if (ViewModel.PagingStatus.IsLoadingData != adapter.LoadingMoreItems)
                        {
                            adapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                        }
                    }
                    break;
            }
        }

        #region CLICK_EVENTS
        protected override void OnListClick(object sender, ClickEventBundle<TestRunElementViewModel> clickBundle)
        {
            // The view model receives the row position and turns it into the run to show.
            ViewModel.ShowItemCommand.Execute(clickBundle.Position);
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<TestRunElementViewModel> clickBundle)
        {
            // NO PERFORM!!!
        }
        #endregion

        protected override IFilterDialog<TestRunTabViewModel, TestRun, TestRunElementViewModel, TestRunFilterSettings>
            GenerateFilterDialog(TestRunTabViewModel viewModel)
        {
            // Creates the filter dialog around the fragment's ViewModel.
            return new TestRunsFilterDialog(ViewModel);
        }

        // trigger loading delayed
        protected override void TriggerLoadingView()
        {
            // Shows the base loading view only while busy with LastPageCount 0. For example,
            // IsBusy true with LastPageCount 15 skips it, so the adapter's LoadingMoreItems state
            // shows the later page load.
            if (ViewModel.IsBusy && ViewModel.PagingStatus.LastPageCount == 0)
            {
                base.TriggerLoadingView();
            }
        }

        #region NAVIGATION_SHOW
        private void OnShowSingleTestRun(TestRunTabViewModel from, NavigationBundle navBundle)
        {
            // The host must be an AppMainTabActivity. The as cast to TestRunDetailedFragment
            // yields null if the tag creates a different type.
            TestRunDetailedFragment fragmentInstance = (Activity as AppMainTabActivity).CreateFragment("TestRunDetailedFragmentTAG") as TestRunDetailedFragment;
            // TestRunDetailViewModel is the detailed fragment's view model type; this handler
            // takes a plain NavigationBundle, unlike the typed bundles used by the other list
            // tabs.
            SelfReplace<TestRunDetailViewModel>(fragmentInstance, Resource.Id.mainFragmentContainer, true, navBundle);
        }
        #endregion

        #region LIST_CONTROLS
        /// <summary>
        /// Requests the next page only when HasMoreData is true and IsLoadingData is false. In any
        /// other state it invokes onFinishLoading, if present, which ends the adapter's request.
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
        #endregion
    }
}
