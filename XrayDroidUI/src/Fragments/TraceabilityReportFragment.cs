/*
 * Shows a traceability report: header titles for project, version, environment and fix version
 * above a vertical, paged list of requirement rows, with swipe-to-refresh and an empty state. The
 * view opens with the loading message shown and the content hidden, then schedules a full sync.
 * After that, view model property changes drive the headers, the spinner and the rows.
 * UpdateContentList copies content into a list shared with the adapter, and the adapter asks for
 * further pages through LoadMoreData. A global layout listener, registered from OnResume until
 * OnPause, makes the row list visible after layout.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.RecyclerV.Coverage.Traceability;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Interfaces;
using Xray.Droid.UI.Views;
using Xray.Droid.UI.Views.Listeners;
using XrayCore.Core.Domain;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;

#endregion

namespace Xray.Droid.UI.Fragments
{
    public class TraceabilityReportFragment : BaseFragment<TraceabilityReportViewModel>, IFavoriteFragment
    {
        private ActionBar ActionBar;
        private Android.Support.V7.Widget.Toolbar Toolbar;

        private XraySwipeRefresh SwipeRefresh;
        private XrayEmptyView EmptyView;
        private NestedScrollView ScrollView;
        private RelativeLayout LoadingMessageContainer;
        private TextView ProjectTitleView;
        private TextView VersionTitleView;
        private TextView EnvironmentTitleView;
        private TextView FixVersionTitleView;
        private RecyclerView ContentList;
        private TextView LoadingMessage;
        /// <summary>
        /// The adapter receives this list by ref in the constructor. It is only changed in place
        /// with Clear and AddRange, and each change is followed by an adapter notification.
        /// </summary>
        private readonly List<TraceabilityRequirementElementViewModel> Requirements;
        private TraceabilityRequirementAdapter RequirementAdapter;
        private readonly OnViewTreeGlobalLayoutObserver onAdapterFinished;

        /// <summary>
        /// Favouriting is always offered for this fragment, and the current state is read from the
        /// view model.
        /// </summary>
        public bool IsFavoriteEnabled => true;
        
        public bool IsFavorite => ViewModel.IsFavorite;
        
        public TraceabilityReportFragment(TraceabilityReportViewModel viewModel) : base(viewModel)
        {
            Requirements = new List<TraceabilityRequirementElementViewModel>();
            RequirementAdapter = new TraceabilityRequirementAdapter(ref Requirements);
            // Runs on every global layout pass while registered and makes ContentList visible if
            // it is Gone. After an empty result the list is set Gone and this callback shows it
            // again, but the list stays hidden because its ScrollView is Gone.
            onAdapterFinished = new OnViewTreeGlobalLayoutObserver(delegate
            {
                if (ContentList.Visibility == ViewStates.Gone)
                {
                    ContentList.Visibility = ViewStates.Visible;
                }
            });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_execution_report, container, false) as RelativeLayout;

            Toolbar = view.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.frag_execCoverage_toolbar);
            SwipeRefresh = view.FindViewById<XraySwipeRefresh>(Resource.Id.frag_excCoverage_swipeRefresh);
            EmptyView = view.FindViewById<XrayEmptyView>(Resource.Id.frag_excCoverage_emptyView);
            ScrollView = view.FindViewById<NestedScrollView>(Resource.Id.frag_execCoverage_contentScrollView);
            LoadingMessageContainer = view.FindViewById<RelativeLayout>(Resource.Id.frag_execCoverage_messageContainer);
            ProjectTitleView = view.FindViewById<TextView>(Resource.Id.frag_execCoverage_projectTV);
            VersionTitleView = view.FindViewById<TextView>(Resource.Id.frag_execCoverage_versionTV);
            EnvironmentTitleView = view.FindViewById<TextView>(Resource.Id.frag_execCoverage_envTV);
            FixVersionTitleView = view.FindViewById<TextView>(Resource.Id.frag_execCoverage_fixVesionTV);
            // This second RecyclerView from the shared layout is hidden and not used further.
            var contentHolder = view.FindViewById<RecyclerView>(Resource.Id.frag_execCoverage_contentHolder);
            contentHolder.Visibility = ViewStates.Gone;
            ContentList = view.FindViewById<RecyclerView>(Resource.Id.frag_execCoverage_rView);
            LoadingMessage = view.FindViewById<TextView>(Resource.Id.frag_execCoverage_messageView);

            var activity = Activity as AppMainTabActivity;
            activity.SetSupportActionBar(Toolbar);
            ActionBar = activity.SupportActionBar;
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            Toolbar.Title = ActionBar.Title = ViewModel.Title;

            ProjectTitleView.Text = ViewModel.ProjectTitle;
            VersionTitleView.Text = ViewModel.VersionTitle;
            EnvironmentTitleView.Text = ViewModel.EnvironmentTitle;
            FixVersionTitleView.Text = ViewModel.FixVersionTitle;

            EmptyView.Message = ViewModel.EmptyDetailsMessage;
            LoadingMessage.Text = ViewModel.LoadingMessage;

            // Keeps up to 50 off-screen row views before they are recycled.
            ContentList.SetItemViewCacheSize(50);
            ContentList.SetAdapter(RequirementAdapter);
            ContentList.SetLayoutManager(new LinearLayoutManager(ContentList.Context, LinearLayoutManager.Vertical, false));
            RequirementAdapter.Setup(ContentList, ScrollView);

            // Start state: content and empty view hidden, loading message and spinner shown. The
            // first ContentList update hides the loading message.
            ScrollView.Visibility = EmptyView.Visibility = ViewStates.Gone;
            LoadingMessageContainer.Visibility = ViewStates.Visible;
            SwipeRefresh.Refreshing = true;

            // The first sync is a full reload (argument true), scheduled through
            // DroidExtensions.RunOnUiThread rather than run inline.
            DroidExtensions.RunOnUiThread(this, 1000, delegate
            {
                ViewModel.SyncContentsCommand.Execute(true);
            });
            return view;
        }

        public override void OnPause()
        {
            // The listener is removed here and re-added in OnResume, so layout callbacks touch
            // ContentList only while the fragment is resumed.
            ContentList.ViewTreeObserver.RemoveOnGlobalLayoutListener(onAdapterFinished);
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            ContentList.ViewTreeObserver.AddOnGlobalLayoutListener(onAdapterFinished);
        }

        #region binding

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Title):
                    Toolbar.Title = ActionBar.Title = ViewModel.Title;
                    break;
                case nameof(ViewModel.ProjectTitle):
                    ProjectTitleView.Text = ViewModel.ProjectTitle;
                    break;
                case nameof(ViewModel.VersionTitle):
                    VersionTitleView.Text = ViewModel.VersionTitle;
                    break;
                case nameof(ViewModel.EnvironmentTitle):
                    EnvironmentTitleView.Text = ViewModel.EnvironmentTitle;
                    break;
                case nameof(ViewModel.FixVersionTitle):
                    FixVersionTitleView.Text = ViewModel.FixVersionTitle;
                    break;
                case nameof(ViewModel.EmptyDetailsMessage):
                    EmptyView.Message = ViewModel.EmptyDetailsMessage;
                    break;
                case nameof(ViewModel.PagingStatus):
                    if(ViewModel.PagingStatus.IsLoadingData != RequirementAdapter.LoadingMoreItems)
                    {
                        RequirementAdapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                    }
                    break;
                case nameof(ViewModel.IsBusy):
                    // The spinner shows only for a first-page load, meaning the view model is
                    // busy, data is loading and LastPageCount is 0. For example, with IsBusy true,
                    // IsLoadingData true and LastPageCount 3, Refreshing is false and only the
                    // adapter's loading-more state applies.
                    var isBusyLoading = ViewModel.PagingStatus.IsLoadingData;
                    var isNotLoadingMore = ViewModel.PagingStatus.LastPageCount == 0 && isBusyLoading;
                    SwipeRefresh.Refreshing = ViewModel.IsBusy && isNotLoadingMore;
                    break;
                case nameof(ViewModel.ContentList):
                    // Content notifications that arrive while busy are skipped. The IsBusy case
                    // does not rebuild rows, so the rows change only on a ContentList notification
                    // received when not busy.
                    if(!ViewModel.IsBusy)
                    {
                        UpdateContentList();
                    }
                    break;
                case nameof(ViewModel.IsFavorite):
                    // Uses a null-conditional call, so nothing happens if Activity is not an
                    // AppMainTabActivity or is null.
                    var appActivity = Activity as AppMainTabActivity;
                    appActivity?.UpdateIsFavorite();
                    break;
            }
        }

        private void UpdateContentList()
        {
            LoadingMessageContainer.Visibility = ViewStates.Gone;

            // A null or empty list shows the empty view and clears all rows.
            if(ViewModel.ContentList is null || ViewModel.ContentList.Count == 0)
            {
                ScrollView.Visibility = ViewStates.Gone;
                ContentList.Visibility = ViewStates.Gone;
                EmptyView.Visibility = ViewStates.Visible;

                Requirements.Clear();
                RequirementAdapter.NotifyDataSetChanged();
                return;
            }

            ScrollView.Visibility = ViewStates.Visible;
            EmptyView.Visibility = ViewStates.Gone;

            // When the list has grown, the existing rows are treated as a prefix of the new list.
            // The last two old rows are rebound and the new rows are inserted after them. When the
            // list is the same size or smaller, a full reset is done.
            if (Requirements.Count < ViewModel.ContentList.Count)
            {
                // Worked example with 10 shown rows and 20 loaded: start is 8, so rows 8 and 9 are
                // refreshed, and diff is 20 - 10 = 10 rows inserted at 10. With no rows shown, start
                // is clamped to 0, nothing is refreshed and diff is the whole list.
                var previousCount = Requirements.Count;
                var start = previousCount - 2;
                var diff = ViewModel.ContentList.Count - previousCount;
                
                start = start < 0 ? 0 : start;

                Requirements.Clear();
                Requirements.AddRange(ViewModel.ContentList);
                RequirementAdapter.NotifyItemRangeChanged(start, previousCount - start);
                RequirementAdapter.NotifyItemRangeInserted(previousCount, diff);
            }
            else
            {
                Requirements.Clear();
                Requirements.AddRange(ViewModel.ContentList);
                RequirementAdapter.NotifyDataSetChanged();
            }
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            SwipeRefresh.Refresh += OnRefreshingChange;
            RequirementAdapter.LoadMoreData += OnLoadMore;
        }

        protected override void CleanupBindings()
        {
            // Unsubscribes the same two handlers that SetBindings added.
            base.CleanupBindings();
            SwipeRefresh.Refresh -= OnRefreshingChange;
            RequirementAdapter.LoadMoreData -= OnLoadMore;
        }

        /// <summary>
        /// Requests the next page only when more data exists and no load is running. In that case
        /// onFinishLoading is not called here, and the loading state comes back through
        /// PagingStatus notifications that set LoadingMoreItems. Otherwise the callback is invoked
        /// at once, so the adapter's request ends without a fetch.
        /// </summary>
        private void OnLoadMore(object sender, Action onFinishLoading)
        {
            if (ViewModel.PagingStatus.HasMoreData && !ViewModel.PagingStatus.IsLoadingData)
            {
                ViewModel.SyncContentsCommand.Execute(false, true);
            }
            else
            {
                onFinishLoading?.Invoke();
            }
        }

        private void OnRefreshingChange(object sender, EventArgs e)
        {
            // Only a refresh that leaves Refreshing set starts a full reload with argument true.
            if (SwipeRefresh.Refreshing)
            {
                ViewModel.SyncContentsCommand.Execute(true);
            }
        }
        #endregion

        /// <summary>
        /// The new state is not set here. It arrives as an IsFavorite property change, which then
        /// asks the activity to UpdateIsFavorite.
        /// </summary>
        public void ToggleFavorite() => ViewModel.ToogleFavorite.Execute(false);
    }
}
