/*
 * Shows one execution report as a screen with a header of titles, a horizontal strip of test
 * statuses and a vertical, paged list of coverage rows. The view model drives it: OnCreateView
 * builds the views and starts the first sync, and OnPropertyChanged copies each changed view model
 * property into the matching view or adapter. The two adapters are given list fields that this
 * class clears and refills in place, then notifies. Pull-to-refresh and the coverage adapter's
 * load-more request both go back to SyncContentsCommand, with different arguments for a full
 * reload and for the next page.
 */
using System.Collections.Generic;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.RecyclerV.Coverage.Execution;
using Xray.Droid.UI.Dialogs;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Fragments.List.Tab;
using Xray.Droid.UI.Interfaces;
using Xray.Droid.UI.Views;

using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Fragments
{
    using A = Resource.Attribute;
    using I = Resource.Id;
    using L = Resource.Layout;
    using S = Resource.String;

    public class ExecutionReportFragment : BaseFragment<ExecutionReportViewModel>, ISearchListFragment, IFavoriteFragment
    {
        private Android.Support.V7.Widget.Toolbar Toolbar;

        private ActionBar ActionBar;

        private XraySwipeRefresh SwipeRefresh;

        private XrayEmptyView EmptyView;

        private Android.Support.V4.Widget.NestedScrollView ScrollView;

        private RelativeLayout LoadingMessageContainer;

        private TextView ProjectTitleView;

        private TextView VersionTitleView;

        private TextView EnvironmentTitleView;

        private RecyclerView TestStatusList;

        private RecyclerView ContentList;

        private TextView LoadingMessage;

        private TestStatusCoverageAdapter testStatusAdapter;

        private ExecutionCoverageAdapter coverageAdapter;

        /// <summary>
        /// Backing list for the status strip; like coverageList it is only cleared and refilled
        /// here, never reassigned, so each adapter keeps working on the same list object.
        /// </summary>
        private List<TestStatusElementViewModel> statusList;

        private List<TestExecutionReportElementViewModel> coverageList;

        public bool IsSearchEnabled
            => false;

        public bool IsFavoriteEnabled
            => true;

        /// <summary>
        /// Reads and writes go straight to the view model; the setter calls Equals on the incoming
        /// value, so it needs a non-null string, and it skips the command when nothing changed.
        /// </summary>
        public string SearchConstraint
        {
            get { return ViewModel.SearchConstraint; }
            set
            {
                if (!value.Equals(ViewModel.SearchConstraint))
                {
                    ViewModel.SetSearchConstraintCommand.Execute(value, false);
                }
            }
        }

        public bool IsFavorite
            => ViewModel.IsFavorite;

        public ExecutionReportFragment(ExecutionReportViewModel viewModel) : base(viewModel)
        {
            statusList = new List<TestStatusElementViewModel>();
            coverageList = new List<TestExecutionReportElementViewModel>();

            // Both adapters are built in the constructor, before any view exists, so the lists and
            // adapters outlive view recreation and OnCreateView only has to attach them.
            testStatusAdapter = new TestStatusCoverageAdapter(ref statusList);
            coverageAdapter = new ExecutionCoverageAdapter(ref coverageList);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RelativeLayout view = inflater.Inflate(L.fragment_execution_report, container, false) as RelativeLayout;

            Toolbar = view.FindViewById<Android.Support.V7.Widget.Toolbar>(I.toolbar);

            // The host must be an AppMainTabActivity, since the toolbar becomes its support action
            // bar through this cast without a null check.
            AppMainTabActivity mainTabActivity = Activity as AppMainTabActivity;

            mainTabActivity.SetSupportActionBar(Toolbar);
            ActionBar = mainTabActivity.SupportActionBar;
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            SwipeRefresh = view.FindViewById<XraySwipeRefresh>(I.swiperefresh);

            EmptyView = view.FindViewById<XrayEmptyView>(I.emptyView);
            ScrollView = view.FindViewById<Android.Support.V4.Widget.NestedScrollView>(I.coverageDetails);

            LoadingMessageContainer = view.FindViewById<RelativeLayout>(I.loadingMessageContainer);

            ProjectTitleView = view.FindViewById<TextView>(I.projectTitle);
            VersionTitleView = view.FindViewById<TextView>(I.versionTitle);
            EnvironmentTitleView = view.FindViewById<TextView>(I.environmentTitle);

            TestStatusList = view.FindViewById<RecyclerView>(I.testStatusList);
            ContentList = view.FindViewById<RecyclerView>(I.contentList);

            LoadingMessage = view.FindViewById<TextView>(I.loadingMessage);

            EmptyView.Message = ViewModel.EmptyDetailsMessage;
            ProjectTitleView.Text = ViewModel.ProjectTitle;
            VersionTitleView.Text = ViewModel.VersionTitle;
            EnvironmentTitleView.Text = ViewModel.EnvironmentTitle;
            LoadingMessage.Text = ViewModel.LoadingMessage;

            TestStatusList.SetAdapter(testStatusAdapter);
            TestStatusList.SetLayoutManager(new LinearLayoutManager(TestStatusList.Context, LinearLayoutManager.Horizontal, false));

            ContentList.SetAdapter(coverageAdapter);
            ContentList.SetLayoutManager(new LinearLayoutManager(ContentList.Context, LinearLayoutManager.Vertical, false));

            // The coverage adapter is given both the list and its enclosing scroll view, as the
            // list sits inside a NestedScrollView rather than scrolling alone.
            coverageAdapter.Setup(ContentList, ScrollView);

            Toolbar.Title = ActionBar.Title = ViewModel.Title;

            // Initial state: report and empty view hidden and only the loading message shown;
            // UpdateDetails later hides the loading message and picks report or empty view.
            ScrollView.Visibility = EmptyView.Visibility = ViewStates.Gone;
            LoadingMessageContainer.Visibility = ViewStates.Visible;

            view.FindViewById(I.linearLayout).Visibility = ViewStates.Gone;

            // The spinner is turned on at once so it shows through the delay before the first sync
            // below.
            SwipeRefresh.Refreshing = true;

            this.RunOnUiThread(1000, () =>
            {
                // The first load uses the same arguments as a pull-to-refresh, so both take the
                // full-reload path.
                ViewModel.SyncContentsCommand.Execute(true, false);
            });

            return view;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsBusy":
                    // The pull spinner is meant only for the first page: LastPageCount of 0 while
                    // loading counts as a first load, so once a page has arrived later page loads
                    // leave it off and the adapter's LoadingMoreItems shows progress instead.
                    bool isLoading = ViewModel.PagingStatus.IsLoadingData;
                    bool isFirstLoad = ViewModel.PagingStatus.LastPageCount == 0 && isLoading;

                    SwipeRefresh.Refreshing = ViewModel.IsBusy && isFirstLoad;

                    break;
                case "ProjectTitle":
                    ProjectTitleView.Text = ViewModel.ProjectTitle;
                    break;

                case "VersionTitle":
                    VersionTitleView.Text = ViewModel.VersionTitle;
                    break;

                case "Statuses":
                    UpdateStatuses();
                    break;

                case "ContentList":
                    UpdateDetails();
                    break;

                case "EmptyDetailsMessage":
                    EmptyView.Message = ViewModel.EmptyDetailsMessage;
                    break;

                case "PagingStatus":
                    // The adapter flag is written only when it differs from the view model's
                    // loading state, so repeated PagingStatus notifications don't reset it again.
                    if (ViewModel.PagingStatus.IsLoadingData != coverageAdapter.LoadingMoreItems)
                    {
                        coverageAdapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                    }
                    break;

                case "IsFavorite":
                    // Favorite state is shown by the activity, so the fragment just asks it to
                    // redraw; a detached fragment or another host type skips this.
                    AppMainTabActivity mainTabActivity = Activity as AppMainTabActivity;

                    if (mainTabActivity != null)
                    {
                        mainTabActivity.UpdateIsFavorite();
                    }
                    break;
            }
        }

        private void UpdateStatuses()
        {
            statusList.Clear();
            statusList.AddRange(ViewModel.Statuses);

            testStatusAdapter.NotifyDataSetChanged();
        }

        private void UpdateDetails()
        {
            // Any content notification ends the initial loading state, even when the result is
            // empty.
            LoadingMessageContainer.Visibility = ViewStates.Gone;

            // A null or empty list shows the empty view and also empties coverageList, so the
            // adapter never keeps rows from an earlier load.
            if (ViewModel.ContentList == null || ViewModel.ContentList.Count == 0)
            {
                ScrollView.Visibility
                    = ContentList.Visibility = ViewStates.Gone;
                EmptyView.Visibility = ViewStates.Visible;

                coverageList.Clear();
                coverageAdapter.NotifyDataSetChanged();
                return;
            }
            else
            {
                ScrollView.Visibility
                    = ContentList.Visibility = ViewStates.Visible;
                EmptyView.Visibility = ViewStates.Gone;
            }

            // A longer list is treated as an appended page: existing rows keep their positions and
            // only the new tail is reported as inserted; a list that is the same length or shorter
            // gets a full NotifyDataSetChanged.
            if (coverageList.Count < ViewModel.ContentList.Count)
            {
                int oldCount = coverageList.Count;

                int range = oldCount - 2;

                // Worked example: 20 rows shown and 40 loaded give range 18, so rows 18 and 19 are
                // refreshed and 20 rows are inserted at 20. With nothing shown, range is 0, nothing
                // is refreshed and the full count is inserted.
                range = range < 0 ? 0 : range;
                
                coverageList.Clear();
                coverageList.AddRange(ViewModel.ContentList);
                
                coverageAdapter.NotifyItemRangeChanged(range, oldCount - range);
                coverageAdapter.NotifyItemRangeInserted(oldCount, coverageList.Count - oldCount);
            }
            else
            {
                coverageList.Clear();
                coverageList.AddRange(ViewModel.ContentList);

                coverageAdapter.NotifyDataSetChanged();
            }
        }

        protected override void SetBindings()
        {
            base.SetBindings();

            // Handlers are attached here and detached in CleanupBindings, so each pair must be
            // kept in step to avoid duplicate calls after rebinding.
            SwipeRefresh.Refresh += OnRefreshingChange;

            coverageAdapter.StatusClick -= OnStatusClick;
            coverageAdapter.LoadMoreData += OnLoadMore;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();

            SwipeRefresh.Refresh -= OnRefreshingChange;

            coverageAdapter.StatusClick -= OnStatusClick;
            coverageAdapter.LoadMoreData -= OnLoadMore;
        }

        private void OnStatusClick(object sender, ExecutionCoverageAdapter.CoverageStatusClickBundle clickBundle)
        {
            TestExecutionReportElementViewModel testStatus = clickBundle.Coverage;
            ExecutionStatusElementViewModel status = clickBundle.Status;
        }

        /// <summary>
        /// Starts the next page only when more data exists and no load is running; in that case
        /// onFinishLoading is not called here and the adapter's loading state follows PagingStatus
        /// instead.
        /// </summary>
        private void OnLoadMore(object sender, System.Action onFinishLoading)
        {
            if (ViewModel.PagingStatus.HasMoreData && !ViewModel.PagingStatus.IsLoadingData)
            {
                ViewModel.SyncContentsCommand.Execute(false, true);
                return;
            }

            // When no page is requested, the callback runs at once so the adapter does not wait
            // for a load that will never start.
            if (onFinishLoading != null)
            {
                onFinishLoading();
            }
        }

        private void OnRefreshingChange(object sender, System.EventArgs e)
        {
            // Refresh only triggers a full reload while the control reports it is refreshing.
            if (SwipeRefresh.Refreshing)
            {
                ViewModel.SyncContentsCommand.Execute(true, false);
            }
        }

        private void OnShowCoverageIssues(ExecutionReportViewModel from, ReportJiraIssuesNavigation navBundle)
        {
            // Gets the issue-list fragment from the host activity under a fixed tag and puts it in
            // place of this one inside main_content, passing navBundle on for the new tab view
            // model.
            var jiraIssueFragment = (Activity as AppMainTabActivity).CreateFragment<JiraIssueFragment>("JiraIssueFragmentTAG");
            this.SelfReplace<ReportJiraIssuesTabViewModel>(jiraIssueFragment, Resource.Id.main_content, true, navBundle);
        }

        public void DismissSearch()
        {
            // Searching is off for this screen, but search input belongs to the activity, so
            // dismissal goes there and does nothing for another host or when detached.
            var activity = Activity as AppMainTabActivity;

            if (activity != null)
            {
                activity.DismissSearchInput();
            }
        }

        public void ToggleFavorite()
        {
            // The toggle only runs the view model command; the new state comes back through the
            // IsFavorite case in OnPropertyChanged.
            ViewModel.ToogleFavorite.Execute(false);
        }
    }
}
