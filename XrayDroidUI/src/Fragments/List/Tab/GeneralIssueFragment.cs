/*
 * Shows the general issue tab: a swipe-to-refresh list of Jira issue element view models, a
 * horizontal strip of buttons for the active filters, and an empty placeholder. The fragment keeps
 * its own copy of the view model's ContentList. It redraws in OnPropertyChanged when IsBusy,
 * ContentList, PagingStatus or FilterSettings change. User actions go back as view model commands:
 * refresh and load-more run SyncContentsCommand, issue taps run ShowItemCommand, and indicator
 * taps open the filter dialog. The view model raises ShowTestRuns or ShowTestExecutions to
 * navigate, and this fragment is then replaced by the matching fragment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Autofac;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Listings;
using Xray.Droid.UI.Adapters.RecyclerV.Native;
using Xray.Droid.UI.Dialogs.Alert.Filter;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Interfaces;
using Xray.Droid.UI.Views;
using XrayCore;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class GeneralIssueFragment : BaseFragment<GeneralIssueTabViewModel>, ISearchListFragment, IFilterListFragment
    {
        #region UI Bindings
        private ActionBar ActionBar;
        private Android.Support.V7.Widget.Toolbar Toolbar;
        private LinearLayout FilterIndicatorContainer;
        private RecyclerView FilterIndicatorHolder;
        private XraySwipeRefresh SwipeRefresh;
        private RecyclerView ContentHolder;
        private XrayEmptyView EmptyView;
        #endregion

        #region UI Data
        private List<BaseJiraStateElementViewModel<JiraIssue>> ContentList;
        private GeneralTestAdapter Adapter;
        private ButtonAdapter IndicatorAdapter;
        #endregion

        public bool IsSearchEnabled => true;
        public bool IsFilterMenuEnabled => true;

        /// <summary>
        /// A new search text is passed to the view model only when it differs from the current one,
        /// so repeating the same text runs no command.
        /// </summary>
        public string SearchConstraint
        {
            get => ViewModel.SearchConstraint;
            set
            {
                if (IsSearchEnabled && !value.Equals(ViewModel.SearchConstraint))
                {
                    ViewModel.SetSearchConstraintCommand.Execute(value, false);
                }
            }
        }

        protected GeneralIssueFilterDialog filterDialog;

        /// <summary>
        /// With a null view model argument, the base gets one resolved from the Autofac container.
        /// The issue list is never reassigned. It is cleared and refilled in place, so the instance
        /// passed by ref to the adapter stays the one being updated.
        /// </summary>
        public GeneralIssueFragment(GeneralIssueTabViewModel viewModel) : base(viewModel ?? App.Container.Resolve<GeneralIssueTabViewModel>())
        {
            filterDialog = new GeneralIssueFilterDialog(viewModel);

            ContentList = new List<BaseJiraStateElementViewModel<JiraIssue>>();
            Adapter = new GeneralTestAdapter(ref ContentList);
            IndicatorAdapter = new ButtonAdapter();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View CurrentView = inflater.Inflate(Resource.Layout.fragment_generalissue, container, false);
            Toolbar = CurrentView.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.ToolbarHolder);
            FilterIndicatorContainer = CurrentView.FindViewById<LinearLayout>(Resource.Id.FilterIndicatorContainer);
            FilterIndicatorHolder = CurrentView.FindViewById<RecyclerView>(Resource.Id.FilterIndicatorHolder);
            SwipeRefresh = CurrentView.FindViewById<XraySwipeRefresh>(Resource.Id.SwipeRefresh);
            ContentHolder = CurrentView.FindViewById<RecyclerView>(Resource.Id.ContentHolder);
            EmptyView = CurrentView.FindViewById<XrayEmptyView>(Resource.Id.EmptyContainer);

            // The hosting activity must be an AppMainTabActivity. Both the toolbar and the action
            // bar take the view model title.
            AppCompatActivity mnT = Activity as AppMainTabActivity;
            mnT.SetSupportActionBar(Toolbar);
            ActionBar = mnT.SupportActionBar;
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            Toolbar.Title = ActionBar.Title = ViewModel.Title;

            EmptyView.Message = ViewModel.EmptyNoContentMessage;
            EmptyView.DrawableResId = Resource.Drawable.ic_sb_issue;
            // The content and empty views start hidden; OnPropertyChanged decides which one to
            // show once the view model reports its state.
            ContentHolder.Visibility = EmptyView.Visibility = ViewStates.Gone;
            // Content the view model already holds is copied in before the adapter is attached, so
            // the list is filled before the next sync completes.
            if (ViewModel.ContentList != null)
            {
                ContentList.Clear();
                ContentList.AddRange(ViewModel.ContentList);
            }
            ContentHolder.SetAdapter(Adapter);
            Adapter.Setup(ContentHolder);

            // The filter indicators scroll horizontally and are filled from the current settings
            // before the first sync is requested.
            LinearLayoutManager _horizontalLayoutManager = new LinearLayoutManager(FilterIndicatorHolder.Context, LinearLayoutManager.Horizontal, false);
            FilterIndicatorHolder.SetLayoutManager(_horizontalLayoutManager);
            FilterIndicatorHolder.SetAdapter(IndicatorAdapter);
            UpdateFilterIndicator(ViewModel.FilterSettings);

            ViewModel.SyncContentsCommand.Execute(true, false);

            return CurrentView;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsBusy":
                case "ContentList":
                    // While busy or searching, an IsBusy change only sets the spinner to IsBusy
                    // and skips the list update. For example, IsBusy false with IsSearching true
                    // just stops the spinner.
                    if (e.PropertyName == "IsBusy" && (ViewModel.IsBusy || ViewModel.IsSearching))
                    {
                        SwipeRefresh.Refreshing = ViewModel.IsBusy;
                    }
                    else if (ViewModel.ContentList == null)
                    {
                        // A null ContentList hides the list, the empty view and the filter strip
                        // together.
                        SwipeRefresh.Refreshing = false;
                        ContentHolder.Visibility = EmptyView.Visibility = FilterIndicatorContainer.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // With content present, the filter strip is shown. The local copy is
                        // refilled when Contains reports that it does not already hold the view
                        // model's list.
                        FilterIndicatorContainer.Visibility = ViewStates.Visible;
                        if (!ContentList.Contains(ViewModel.ContentList))
                        {
                            ContentList.Clear();
                            ContentList.AddRange(ViewModel.ContentList);
                            if (ContentList.Count > 0)
                            {
                                Adapter.NotifyDataSetChanged();
                            }
                        }

                        // The local count picks the view, and the spinner stops in both cases. For
                        // example, zero issues hides the list and shows the placeholder, while
                        // three issues show the list.
                        if (ContentList.Count > 0)
                        {
                            SwipeRefresh.Refreshing = false;
                            ContentHolder.Visibility = ViewStates.Visible;
                            EmptyView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            SwipeRefresh.Refreshing = false;
                            ContentHolder.Visibility = ViewStates.Gone;
                            EmptyView.Visibility = ViewStates.Visible;
                        }
                    }
                    break;
                case "PagingStatus":
                    // The adapter's loading-more flag is copied from the paging status only when
                    // the two differ.
                    if (ViewModel.PagingStatus.IsLoadingData != Adapter.LoadingMoreItems)
                    {
                        Adapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                    }
                    break;
                case "FilterSettings":
                    UpdateFilterIndicator(ViewModel.FilterSettings);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the strip from scratch with one indicator each for fix version, resolution,
        /// issue status and issue type, each labelled by its element's Title. It then adds one for
        /// the assigned-to-me setting and redraws once at the end.
        /// </summary>
        private void UpdateFilterIndicator(GeneralIssueFilterSetting settings)
        {
            IndicatorAdapter.ClearIndicators();
            IndicatorAdapter.AddIndicator(settings.FixVersionSetting, projVerVM => projVerVM.Title);
            IndicatorAdapter.AddIndicator(settings.ResolutionSetting, resVM => resVM.Title);
            IndicatorAdapter.AddIndicator(settings.IssueStatusSetting, issueStatusVM => issueStatusVM.Title);
            IndicatorAdapter.AddIndicator(settings.IssueTypeSetting, issueTypeVM => issueTypeVM.Title);
            IndicatorAdapter.AddIndicator(settings.AssigneToMeSetting);

            IndicatorAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Each subscription here is removed again in CleanupBindings, so handlers do not pile up
        /// when bindings are set more than once. Both short and long taps on an indicator open the
        /// filter dialog.
        /// </summary>
        protected override void SetBindings()
        {
            base.SetBindings();
            IndicatorAdapter.OnItemClicked += OnIndicatorClick;
            IndicatorAdapter.OnLongItemClicked += OnIndicatorClick;
            Adapter.LoadMoreData += OnMoreData;
            Adapter.OnItemClicked += OnIssueClick;
            SwipeRefresh.Refresh += OnRefresh;

            ViewModel.ShowTestExecutions += OnShowTestExecutions;
            ViewModel.ShowTestRuns += OnShowTestRuns;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            IndicatorAdapter.OnItemClicked -= OnIndicatorClick;
            IndicatorAdapter.OnLongItemClicked -= OnIndicatorClick;
            Adapter.LoadMoreData -= OnMoreData;
            Adapter.OnItemClicked -= OnIssueClick;
            SwipeRefresh.Refresh -= OnRefresh;

            ViewModel.ShowTestExecutions -= OnShowTestExecutions;
            ViewModel.ShowTestRuns -= OnShowTestRuns;
        }

        /// <summary>
        /// Does nothing when the fragment's activity is not an AppMainTabActivity.
        /// </summary>
        public void DismissSearch()
        {
            (Activity as AppMainTabActivity)?.DismissSearchInput();
        }

        /// <summary>
        /// Search is closed first so that the search input and the filter dialog are not open
        /// together.
        /// </summary>
        public void ShowFilterOptionsView()
        {
            DismissSearch();
            filterDialog.Show(FragmentManager, "FilterDialog");
        }

        public void DismissFilterOptionsView()
        {
            filterDialog.Dismiss();
        }

        #region Fragment Bindings Implementations
        private void OnIndicatorClick(object sender, ButtonAdapter.ButtonIndicator e)
        {
            ShowFilterOptionsView();
        }
        private void OnMoreData(object from, Action onFinishLoading)
        {
            // Another page is requested only when more data exists and none is loading. Otherwise
            // the adapter's callback runs at once, ending its load-more request without a fetch.
            if (ViewModel.PagingStatus.HasMoreData && !ViewModel.PagingStatus.IsLoadingData)
            {
                ViewModel.SyncContentsCommand.Execute(false, true);
            }
            else
            {
                onFinishLoading?.Invoke();
            }
        }
        private void OnIssueClick(object sender, ClickEventBundle<BaseJiraStateElementViewModel<JiraIssue>> clickBundle)
        {
            // The view model receives the clicked position, not the element itself.
            int contentIndex = clickBundle.Position;
            BaseJiraStateElementViewModel<JiraIssue> content = clickBundle.Content;
            ViewModel.ShowItemCommand.Execute(contentIndex, false);
        }
        private void OnRefresh(object sender, EventArgs refreshArgs)
        {
            ViewModel.SyncContentsCommand.Execute(true, false);
        }
        private void OnShowTestRuns(GeneralIssueTabViewModel from, TestRunNavigation navBundle)
        {
            // The new fragment is created through the activity under a fixed tag. It replaces this
            // one in the general fragment container, and the navigation bundle is passed along.
            AppMainTabActivity parent = Activity as AppMainTabActivity;
            TestRunFragment newFrag = parent.CreateFragment<TestRunFragment>("TestRunFragmentTAG");
            SelfReplace(newFrag, Resource.Id.GeneralFragContainer, true, navBundle);
        }
        private void OnShowTestExecutions(GeneralIssueTabViewModel from, TestExecutionNavigation navBundle)
        {
            // The same replacement as for test runs, with a test execution fragment and its
            // bundle.
            AppMainTabActivity parent = Activity as AppMainTabActivity;
            TestExecutionFragment newFrag = parent.CreateFragment<TestExecutionFragment>("TestExecutionFragmentTAG");
            SelfReplace(newFrag, Resource.Id.GeneralFragContainer, true, navBundle);
        }
        #endregion
    }
}
