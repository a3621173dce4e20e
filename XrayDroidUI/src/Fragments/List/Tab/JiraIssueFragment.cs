/*
 * Shows a paged, searchable list of Jira issues in a tab, where row taps and long presses do
 * nothing. The adapter asks for more rows through its LoadMoreData event. OnMoreData then either
 * runs the view model's SyncContentsCommand or calls the adapter's finish callback. PagingStatus
 * changes are copied back into adapter.LoadingMoreItems, so the adapter's loading state follows
 * the view model. The full loading view is used only while LastPageCount is still 0. Handlers are
 * added in SetBindings and removed in CleanupBindings.
 */
using System;
using System.ComponentModel;
using Android.Views;
using Autofac;
using XrayCore;
using XrayCore.ViewModels;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.BottomSheet.Filter;
using Xray.Droid.UI.Fragments.List;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class JiraIssueFragment
        : BaseTabListFragment<ReportJiraIssuesTabViewModel, JiraIssue,
          JiraIssueElementViewModel, CoverageIssueAdapter, CoverageIssueViewHolder>
    {
        /// <summary>
        /// A null viewModel is replaced by one resolved from the Autofac container in App.Container
        /// before it reaches the base constructor.
        /// </summary>
        public JiraIssueFragment(ReportJiraIssuesTabViewModel viewModel)
            : base(viewModel ?? App.Container.Resolve<ReportJiraIssuesTabViewModel>())
        { }

        public override bool IsSearchEnabled => true;
        protected override int EmptyViewIconId => Resource.Drawable.ic_test_plan_active_36dp;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // The steps below use EmptyView, ContentView and adapter, so they come after the base
            // call returns.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Uses the same drawable as EmptyViewIconId; change both together so the empty state
            // stays consistent.
            EmptyView.DrawableResId = Resource.Drawable.ic_test_plan_active_36dp;

            adapter.Setup(ContentView);
            return view;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // toggling contents
            adapter.LoadMoreData += OnMoreData;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            // Removes the handler added in SetBindings; without it, a later SetBindings would add
            // a second copy and every LoadMoreData would run OnMoreData twice.
            adapter.LoadMoreData -= OnMoreData;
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
                        // Writes only on a real change, so the adapter's LoadingMoreItems setter
                        // does not rerun for PagingStatus updates that leave IsLoadingData
                        // unchanged.
                        if (ViewModel.PagingStatus.IsLoadingData != adapter.LoadingMoreItems)
                        {
                            adapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                        }
                    }
                    break;
            }
        }

        // trigger loading delayed
        protected override void TriggerLoadingView()
        {
            // The base loading view runs only when IsBusy is set and LastPageCount is 0. For
            // example, IsBusy true with LastPageCount 25 skips it, and the adapter's
            // LoadingMoreItems state then shows the page fetch.
            if (ViewModel.IsBusy && ViewModel.PagingStatus.LastPageCount == 0)
            {
                base.TriggerLoadingView();
            }
        }

        protected override void OnListClick(object sender, ClickEventBundle<JiraIssueElementViewModel> clickBundle)
        {
            // NO PERFORM!!!
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<JiraIssueElementViewModel> clickBundle)
        {
            // NO PERFORM!!!
        }

        /// <summary>
        /// The adapter calls this when it wants more rows. A fetch starts only if PagingStatus
        /// reports more data and no load in progress. Otherwise onFinishLoading ends the request,
        /// for example when HasMoreData is false or when a load is already running.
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
