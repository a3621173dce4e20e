/*
 * Shows a tab that lists defect issues and keeps it in step with a DefectTabViewModel. The
 * constructor builds the backing list, an adapter over it and a filter dialog bound to the view
 * model. OnCreateView finds the views, makes the toolbar the host's action bar, fills the list
 * with any content the view model already holds, and starts a sync. OnPropertyChanged then copies
 * new content into that same list and switches between the refresh spinner, the list and the empty
 * view. Adapter and swipe events are wired in SetBindings and removed in CleanupBindings, and they
 * feed back into the view model's sync and show-item commands.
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
using XrayCore;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Listings;
using Xray.Droid.UI.Dialogs.BottomSheet.Filter;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Interfaces;
using Xray.Droid.UI.Views;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class DefectsFragment : BaseFragment<DefectTabViewModel>, ISearchListFragment, IFilterListFragment
    {
        private ActionBar ActionBar;

        private Toolbar Toolbar;

        private XraySwipeRefresh SwipeRefresh;

        private RelativeLayout ContentHolder;

        private TextView ContentTitleView;

        private XrayEmptyView EmptyView;

        private RecyclerView ContentListView;

        private List<DefectIssueElementViewModel> Defects;
        private DefectIssueAdapter DefectAdapter;
        private DefectsFilterDialog filterDialog;

        #region Search Methods

        public bool IsSearchEnabled => false;

        public string SearchConstraint
        {
            get => ViewModel.SearchConstraint;
            set
            {
                // Search is always off here, so the setter returns before doing anything; because
                // of short-circuiting, value.Equals is never reached and a null value does not
                // throw.
                if (!IsSearchEnabled || value.Equals(ViewModel.SearchConstraint)) return;

                ViewModel.SetSearchConstraintCommand.Execute(value);
            }
        }

        public void DismissSearch()
        {
            (Activity as AppMainTabActivity)?.DismissSearchInput();
        }

        #endregion

        #region Filter Methods

        public bool IsFilterMenuEnabled => true;

        public void ShowFilterOptionsView()
        {
            // Closes any open search input on the host activity before the filter sheet is shown.
            DismissSearch();
            filterDialog?.Show(FragmentManager, "FilterDialog");
        }

        public void DismissFilterOptionsView()
        {
            filterDialog?.Dismiss();
        }

        #endregion

        /// <summary>
        /// A null view model falls back to one resolved from the app container.
        /// </summary>
        public DefectsFragment(DefectTabViewModel viewModel)
            : base(viewModel ?? App.Container.Resolve<DefectTabViewModel>())
        {
            // The list must exist before the adapter is built because it is passed by ref; after
            // this it is only cleared and refilled, never replaced.
            Defects = new List<DefectIssueElementViewModel>();
            DefectAdapter = new DefectIssueAdapter(ref Defects);

            //Dialogs
            filterDialog = new DefectsFilterDialog(ViewModel);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View content = inflater.Inflate(Resource.Layout.FragmentDefectsListTab, container, false);

            Toolbar = content.FindViewById<Toolbar>(Resource.Id.action_toolbar_holder);
            SwipeRefresh = content.FindViewById<XraySwipeRefresh>(Resource.Id.HolderSwipe);
            ContentHolder = content.FindViewById<RelativeLayout>(Resource.Id.HolderContent);
            ContentTitleView = content.FindViewById<TextView>(Resource.Id.HolderContentTitle);
            ContentListView = content.FindViewById<RecyclerView>(Resource.Id.HolderContentListView);
            EmptyView = content.FindViewById<XrayEmptyView>(Resource.Id.HolderEmpty);

            //Setup toolbar
            AppMainTabActivity activity = Activity as AppMainTabActivity;
            // Requires the host activity to be an AppMainTabActivity, since the cast result is
            // used without a null check.
            activity.SetSupportActionBar(Toolbar);
            {
                ActionBar = activity.SupportActionBar;
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetDisplayShowHomeEnabled(true);
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                // The toolbar and the action bar both get the view model's title; later Title
                // changes are ignored.
                Toolbar.Title = ActionBar.Title = ViewModel.Title;
            }

            //Setup Empty View Messages
            EmptyView.Message = ViewModel.EmptyNoContentMessage;

            //Setup Content Element
            ContentHolder.Visibility = ContentListView.Visibility = EmptyView.Visibility = ViewStates.Gone;
            // Fills the list with content that is already loaded, while every content view stays
            // Gone until a property change shows it.
            if (ViewModel.ContentList != null)
            {
                Defects.AddRange(ViewModel.ContentList);
            }

            ContentListView.SetAdapter(DefectAdapter);
            DefectAdapter.Setup(ContentListView);

            // A sync is started with true here and on pull-to-refresh, and with false when the
            // adapter asks for more items.
            ViewModel.SyncContentsCommand.Execute(true);

            return content;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsBusy):
                case nameof(ViewModel.ContentList):
                    // While busy or searching, an IsBusy change only turns the spinner on or off.
                    // Once IsBusy becomes false with no search running, it falls through and
                    // redraws the content. ContentList changes always redraw.
                    if (e.PropertyName == nameof(ViewModel.IsBusy) && (ViewModel.IsBusy || ViewModel.IsSearching))
                    {
                        SwipeRefresh.Refreshing = ViewModel.IsBusy;
                        break;
                    }

                    // With no content at all, the spinner stops and the holder, list and empty
                    // view are all hidden.
                    if (ViewModel.ContentList == null)
                    {
                        SwipeRefresh.Refreshing = false;

                        var VisibilityState = ContentListView.Visibility = EmptyView.Visibility = ViewStates.Gone;
                        ContentHolder.Visibility = VisibilityState;
                        break;
                    }

                    ContentHolder.Visibility = ViewStates.Visible;

                    // When this check fails, the list is cleared and refilled in place from
                    // ContentList, and the adapter is notified only if the new list has items.
                    if (!Defects.Contains(ViewModel.ContentList))
                    {
                        Defects.Clear();
                        Defects.AddRange(ViewModel.ContentList);

                        if (Defects.Count > 0)
                        {
                            DefectAdapter.NotifyDataSetChanged();
                        }
                    }

                    // The spinner stops either way: items show the list, and zero items show the
                    // empty view with its message.
                    if (Defects.Count > 0)
                    {
                        SwipeRefresh.Refreshing = false;

                        ContentListView.Visibility = ViewStates.Visible;
                        EmptyView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        SwipeRefresh.Refreshing = false;

                        ContentListView.Visibility = ViewStates.Gone;
                        EmptyView.Visibility = ViewStates.Visible;
                    }

                    break;
                case nameof(ViewModel.PagingStatus):
                    // Passes the paging loading flag to the adapter only when it differs from the
                    // adapter's current flag.
                    if (ViewModel.PagingStatus.IsLoadingData == DefectAdapter.LoadingMoreItems) break;

                    DefectAdapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                    break;

                case nameof(ViewModel.DefectListAbstract):
                    ContentTitleView.Text = ViewModel.DefectListAbstract;
                    break;

                case nameof(ViewModel.EmptyNoContentMessage):
                    EmptyView.Message = ViewModel.EmptyNoContentMessage;
                    break;
                case nameof(ViewModel.Title):
                    break;
            }
        }

        /// <summary>
        /// Each handler added here has a matching removal in CleanupBindings, so a repeated bind
        /// and unbind does not make events fire the handlers twice.
        /// </summary>
        protected override void SetBindings()
        {
            base.SetBindings();

            DefectAdapter.LoadMoreData += OnMoreData;
            DefectAdapter.OnItemClicked += OnIssueClick;

            SwipeRefresh.Refresh += OnRefresh;

        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();

            DefectAdapter.LoadMoreData -= OnMoreData;
            DefectAdapter.OnItemClicked -= OnIssueClick;

            SwipeRefresh.Refresh -= OnRefresh;
        }

        #region Event Methods

        private void OnMoreData(object from, Action onFinishLoading)
        {
            // Asks for the next page only when the view model reports more data and is not already
            // loading. In every other case onFinishLoading is called right away, and on the sync
            // path it is not called here.
            if (ViewModel.PagingStatus.HasMoreData && !ViewModel.PagingStatus.IsLoadingData)
            {
                ViewModel.SyncContentsCommand.Execute(false);
                return;
            }

            onFinishLoading?.Invoke();
        }

        private void OnIssueClick(object sender, ClickEventBundle<DefectIssueElementViewModel> clickBundle)
        {
            var position = clickBundle.Position;
            var defect = clickBundle.Content;

            // The view model receives the clicked position, not the element itself.
            ViewModel.ShowItemCommand.Execute(position);
        }

        private void OnRefresh(object sender, EventArgs refreshArgs)
        {
            // Pull-to-refresh runs the same sync with true that OnCreateView starts.
            ViewModel.SyncContentsCommand.Execute(true);
        }

        #endregion

    }
}
