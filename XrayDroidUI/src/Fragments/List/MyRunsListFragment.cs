/*
 * Shows test runs as a paged, filterable list with a horizontal strip of filter indicators above
 * it. View model property changes drive the screen: filter settings rebuild the strip, the content
 * list shows or hides it, and paging status is copied onto the adapter's loading flag. When the
 * adapter asks for more rows, a sync runs only if the view model reports more pages and no load in
 * progress; otherwise the adapter's callback is invoked at once. Tapping an indicator opens the
 * filter options, and ShowTestRun swaps this fragment for a run detail fragment. All handlers are
 * attached in SetBindings and detached in CleanupBindings.
 */
using System;
using System.Linq;

using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Autofac;

using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Native;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.Alert.Filter;
using Xray.Droid.UI.Fragments.List.Tab;

using XrayCore;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Fragments.List
{
    public class MyRunsListFragment : BaseTabListFilteredFragment<RunsTabViewModel, TestRun, TestRunElementViewModel, TestRunAdapter, TestRunViewHolder, RunsFilterSetting>
    {

        protected override int LayoutId => Resource.Layout.FragmentListRunsTab;

        /// <summary>
        /// Both view fields are null until OnCreateView has run.
        /// </summary>
        private LinearLayout FilterIndicatorContainer;
        private RecyclerView FilterIndicatorHolder;
        /// <summary>
        /// Created once in the constructor and reused each time the view is recreated.
        /// </summary>
        private readonly ButtonAdapter IndicatorAdapter;

        public MyRunsListFragment(RunsTabViewModel viewModel) : base(viewModel)
        {
            // The base class's filter dialog is given the same view model as this fragment.
            this.filterDialog = new MyRunsFilterDialog(viewModel);
            this.IndicatorAdapter = new ButtonAdapter();
        }

        public override bool IsSearchEnabled => false;

        protected override int EmptyViewIconId => Resource.Drawable.ic_material_runs;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View fragView = base.OnCreateView(inflater, container, savedInstanceState);

            this.FilterIndicatorContainer = fragView.FindViewById<LinearLayout>(Resource.Id.runListTab_indicatorContainer);
            this.FilterIndicatorHolder = fragView.FindViewById<RecyclerView>(Resource.Id.runListTab_indicatorsList);

            // Lays the indicators out left to right in a single row, without reversing their
            // order.
            LinearLayoutManager filterLayoutManager = new LinearLayoutManager(this.FilterIndicatorHolder.Context, LinearLayoutManager.Horizontal, false);
            this.FilterIndicatorHolder.SetLayoutManager(filterLayoutManager);
            this.FilterIndicatorHolder.SetAdapter(this.IndicatorAdapter);

            // Draws indicators for the settings that already exist, because the FilterSettings
            // case in OnPropertyChanged only reacts to later changes.
            this.UpdateFilterIndicator(ViewModel.FilterSettings);
            // ContentView exists only after base.OnCreateView has run, so this call has to come
            // after it.
            adapter.Setup(ContentView);

            return fragView;
        }

        protected override void OnListClick(object sender, ClickEventBundle<TestRunElementViewModel> clickBundle)
        {
            var (clickedTestRun, position) = clickBundle;
            ViewModel.ShowItemCommand.Execute(position);
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<TestRunElementViewModel> clickBundle)
        {
            return;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The base class handles the property first; each case below then returns.
            base.OnPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(ViewModel.EmptyNoContentMessage):
                    {
                        this.EmptyView.Message = ViewModel.EmptyNoContentMessage;
                    }
                    return;
                case nameof(ViewModel.PagingStatus):
                    {
                        // Writes only when the value differs. Example: IsLoadingData true while
                        // LoadingMoreItems is false sets the flag to true; if both are already
                        // true, the adapter is left alone.
                        if (ViewModel.PagingStatus.IsLoadingData != this.adapter.LoadingMoreItems)
                        {
                            adapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                        }
                    }
                    return;
                case nameof(ViewModel.ContentList):
                    {
                        // Only a null list hides the strip; an empty list keeps it visible.
                        if (ViewModel.ContentList == null)
                        {
                            this.FilterIndicatorContainer.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            this.FilterIndicatorContainer.Visibility = ViewStates.Visible;
                        }
                    }
                    return;

                case nameof(ViewModel.FilterSettings):
                    {
                        this.UpdateFilterIndicator(ViewModel.FilterSettings);
                    }
                    return;

                default: return;
            }
        }

        /// <summary>
        /// Stops the spinner and hides both the list and the empty view. Each Trigger method posts
        /// its changes through RunOnUiThread, so they take effect on the UI thread whichever thread
        /// calls them.
        /// </summary>
        protected override void TriggerNone()
        {
            RunOnUiThread(() =>
            {
                this.SwipeRefreshView.Refreshing = false;
                this.ContentView.Visibility = ViewStates.Gone;
                this.EmptyView.Visibility = ViewStates.Gone;

            });
        }

        protected override void TriggerContainerView()
        {
            RunOnUiThread(() =>
            {
                this.SwipeRefreshView.Refreshing = false;
                this.ContentView.Visibility = ViewStates.Visible;
                this.EmptyView.Visibility = ViewStates.Gone;
            });
        }

        protected override void TriggerEmptyView()
        {
            RunOnUiThread(() =>
            {
                this.SwipeRefreshView.Refreshing = false;
                this.ContentView.Visibility = ViewStates.Gone;
                this.EmptyView.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// Only starts the spinner; the visibility of the list and the empty view is left as it
        /// was.
        /// </summary>
        protected override void TriggerLoadingView()
        {
            RunOnUiThread(() =>
            {
                this.SwipeRefreshView.Refreshing = true;
            });
        }

        private void OnShowTestRun(RunsTabViewModel from, TestRunDetailNavigation navBundle)
        {
            // The generic overload returns the fragment already typed, but the cast of Activity
            // gives null if the host is not an AppMainTabActivity.
            TestRunDetailedFragment detailedFrag = (Activity as AppMainTabActivity).CreateFragment<TestRunDetailedFragment>("TestRunDetailedFragmentTAG");
            SelfReplace(detailedFrag, Resource.Id.MainContent, true, navBundle);
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // Both a tap and a long tap on an indicator open the filter options.
            this.IndicatorAdapter.OnItemClicked += this.OnIndicatorClick;
            this.IndicatorAdapter.OnLongItemClicked += this.OnIndicatorClick;

            adapter.LoadMoreData += this.OnMoreData;

            ViewModel.ShowTestRun += this.OnShowTestRun;
        }

        protected override void CleanupBindings()
        {
            // Own handlers are detached before base cleanup, the reverse of the order used in
            // SetBindings.
            this.IndicatorAdapter.OnItemClicked -= this.OnIndicatorClick;
            this.IndicatorAdapter.OnLongItemClicked -= this.OnIndicatorClick;
            adapter.LoadMoreData -= this.OnMoreData;

            ViewModel.ShowTestRun -= this.OnShowTestRun;
            base.CleanupBindings();
        }

        void OnIndicatorClick(object sender, ButtonAdapter.ButtonIndicator e)
        {
            this.ShowFilterOptionsView();
        }

        void OnMoreData(object from, Action onFinishLoading)
        {
            // Example: HasMoreData true and IsLoadingData false runs the sync. If a load is
            // already running, or no pages remain, onFinishLoading is called right away so the
            // adapter stops waiting. On the sync path, onFinishLoading is not called from here.
            if (ViewModel.PagingStatus.HasMoreData && !ViewModel.PagingStatus.IsLoadingData)
            {
                ViewModel.SyncContentsCommand.Execute(false);
            }
            else
            {
                onFinishLoading?.Invoke();
            }
        }

        /// <summary>
        /// Rebuilds the strip from scratch: it is cleared, then indicators for project, fix version
        /// and run status are added in that order, each labelled by its element's Title, and the
        /// adapter is refreshed once at the end.
        /// </summary>
        private void UpdateFilterIndicator(RunsFilterSetting settings)
        {
            this.IndicatorAdapter.ClearIndicators();

            this.IndicatorAdapter.AddIndicator(settings.ProjectSetting, (projVM) => projVM.Title);
            this.IndicatorAdapter.AddIndicator(settings.FixVersionSetting, (fixVerVM) => fixVerVM.Title);
            this.IndicatorAdapter.AddIndicator(settings.RunStatusSetting, (runStatusVM) => runStatusVM.Title);
            this.IndicatorAdapter.NotifyDataSetChanged();
        }
    }
}
