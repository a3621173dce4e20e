/*
 * Runs a two-list selection screen: a pageable list of candidate elements and a list of elements
 * already chosen, both fed from a view model. Subclasses supply the layout and view ids and decide
 * visibility through the Trigger methods. The view model reports changes through
 * OnPropertyChanged, which copies its collections into the local lists the adapters read and then
 * calls the matching Trigger method. User actions (item taps, search text, toolbar buttons,
 * requests for more rows) are forwarded to view-model commands. Handlers are attached in
 * SetBindings and detached in CleanupBindings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.ComponentModel;

using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;

using XrayCore.Core.Navigation;

using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using Xray.Droid.Extensions;

namespace Xray.Droid.UI.Fragments.List.Selection
{
    public abstract class BaseListSelectionFragment<TViewModel, TContent, TElementViewModel, TElementViewHolder, TSyncAdapter, TSelectedAdapter> : BaseFragment<TViewModel>
        where TViewModel : XrayCore.ViewModels.Tabs.ListViewModel.SelectionList.Base.BaseListSelectionViewModel<TContent, TElementViewModel>
        where TContent : class
        where TElementViewModel : XrayCore.ViewModels.Element.BaseElementViewModel<TContent>
        where TElementViewHolder : BaseViewHolder<TElementViewModel, TContent>
        where TSyncAdapter : BaseLoadMoreAdapter<TContent, TElementViewHolder, TElementViewModel>, new()
        where TSelectedAdapter : BaseListAdapter<TContent, TElementViewHolder, TElementViewModel>, new()
    {
        #region Abstractions

        protected abstract int LayoutId { get; }
        protected abstract int CreateToolbarViewId { get; }
        protected abstract int SearchViewId { get; }
        protected abstract int NestedScrollViewId { get; }
        protected abstract int ContentRecyclerViewID { get; }
        protected abstract int SelectedRecyclerViewID { get; }

        protected abstract void TriggerBusyView(bool state = true);
        protected abstract void TriggerSearchView(bool state = true);
        protected abstract void TriggerContentView(bool state = true);
        protected abstract void TriggerEmptyView(bool state = true);
        protected abstract void TriggerSelectedView(bool state = true);

        #endregion

        /// <summary>
        /// These lists are handed to the adapters in the constructor and are never reassigned
        /// afterwards, only cleared and refilled in place, so the adapters keep reading the same
        /// instances.
        /// </summary>
        protected List<TElementViewModel> ContentList;
        protected List<TElementViewModel> SelectedList;
        protected TSyncAdapter ContentListAdapter;
        protected TSelectedAdapter SelectedListAdapter;

        protected CreateToolbar Toolbar;
        protected SearchView ElementSearchView;
        protected NestedScrollView ScrollView;
        protected RecyclerView ContentView;
        protected RecyclerView SelectedView;
        /// <summary>
        /// Holds the pending search delay; each new query replaces it.
        /// </summary>
        Timer SearchDellayTimer;

        /// <summary>
        /// Lists and adapters are created here rather than in OnCreateView, so they already exist
        /// before the view is built and remain the same objects for the fragment's lifetime.
        /// </summary>
        public BaseListSelectionFragment(TViewModel viewModel) : base(viewModel)
        {
            ContentList = new List<TElementViewModel>();
            SelectedList = new List<TElementViewModel>();
            ContentListAdapter = new TSyncAdapter();
            SelectedListAdapter = new TSelectedAdapter();

            ContentListAdapter.SetContentRef(ref ContentList);
            SelectedListAdapter.SetContentRef(ref SelectedList);
        }

        /// <summary>
        /// The layout and every view id come from the subclass's abstract properties, so this runs
        /// before the subclass's own view lookups. Each RecyclerView gets its own
        /// LinearLayoutManager.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(LayoutId, container, false);
            Toolbar = view.FindViewById<CreateToolbar>(CreateToolbarViewId);
            ElementSearchView = view.FindViewById<SearchView>(SearchViewId);
            ScrollView = view.FindViewById<NestedScrollView>(NestedScrollViewId);
            ContentView = view.FindViewById<RecyclerView>(ContentRecyclerViewID);
            SelectedView = view.FindViewById<RecyclerView>(SelectedRecyclerViewID);

            ContentView.SetAdapter(ContentListAdapter);
            SelectedView.SetAdapter(SelectedListAdapter);

            ContentView.SetLayoutManager(new LinearLayoutManager(container.Context));
            SelectedView.SetLayoutManager(new LinearLayoutManager(container.Context));

            ContentListAdapter.Setup(ContentView, ScrollView);

            Toolbar.EnableCreation = ViewModel.CanAdvance;
            Toolbar.CreateText = ViewModel.AdvanceText;
            Toolbar.Title = ViewModel.Title;

            // Tapping anywhere on the collapsed search view opens its text field, not only the
            // search icon.
            ElementSearchView.Click += (sender, args) =>
            {
                ElementSearchView.Iconified = false;
            };

            return view;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            ContentListAdapter.LoadMoreData += OnLoadMore;
            ContentListAdapter.OnItemClicked += OnElementClick;
            // Taps in both lists go to the same handler, so choosing in the content list and
            // removing from the selected list use one view-model command.
            SelectedListAdapter.OnItemClicked += OnElementClick;
            Toolbar.OnCreateClick += OnCreateClick;
            Toolbar.OnCloseClick += OnCreateClose;
            ElementSearchView.QueryTextChange += OnSearchChange;
            ElementSearchView.QueryTextSubmit += OnSearchSubmit;
        }

        protected override void CleanupBindings()
        {
            ContentListAdapter.LoadMoreData -= OnLoadMore;
            ContentListAdapter.OnItemClicked -= OnElementClick;
            SelectedListAdapter.OnItemClicked -= OnElementClick;
            Toolbar.OnCreateClick -= OnCreateClick;
            Toolbar.OnCloseClick -= OnCreateClose;
            ElementSearchView.QueryTextChange -= OnSearchChange;
            ElementSearchView.QueryTextSubmit -= OnSearchSubmit;
            base.CleanupBindings();
        }

        /// <summary>
        /// For ContentList, a null collection hides both the list and the empty message. Otherwise
        /// the local list is refilled from the view model, and the adapter is notified only when
        /// the new list is not empty. The count then picks the view: for example, 0 items leads to
        /// TriggerEmptyView and 5 items leads to TriggerContentView.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.ContentList):
                    if (ViewModel.ContentList == null)
                    {
                        TriggerEmptyView(false);
                        TriggerContentView(false);
                        break;
                    }
                    if (!ContentList.Contains(ViewModel.ContentList))
                    {
                        ContentList.Clear();
                        ContentList.AddRange(ViewModel.ContentList);

                        if (ContentList.Count > 0)
                        {
                            ContentListAdapter.NotifyDataSetChanged();
                        }
                    }
                    if (ContentList.Count > 0)
                    {
                        TriggerContentView();
                    }
                    else
                    {
                        TriggerEmptyView();
                    }
                    break;
                case nameof(ViewModel.SelectedElements):
                    // SelectedElements is copied before the check below; a null collection leaves
                    // the local copy empty.
                    SelectedList.Clear();
                    if (ViewModel.SelectedElements != null)
                        SelectedList.AddRange(ViewModel.SelectedElements);
                    SelectedListAdapter.NotifyDataSetChanged();

                    // An empty or null selection hides the selection view; any other count shows
                    // it.
                    if (ViewModel.SelectedElements == null || ViewModel.SelectedElements.Count == 0)
                    {
                        TriggerSelectedView(false);
                        break;
                    }

                    TriggerSelectedView();
                    break;
                case nameof(ViewModel.IsBusy):
                    TriggerBusyView(ViewModel.IsBusy);
                    break;
                case nameof(ViewModel.CanAdvance):
                    Toolbar.EnableCreation = ViewModel.CanAdvance;
                    break;
                // The adapter's loading flag is written only when it differs from the view model's
                // paging state.
                case nameof(ViewModel.PagingStatus):
                    if (ViewModel.PagingStatus.IsLoadingData != ContentListAdapter.LoadingMoreItems)
                    {
                        ContentListAdapter.LoadingMoreItems = ViewModel.PagingStatus.IsLoadingData;
                    }
                    break;
            }
        }

        #region Events

        /// <summary>
        /// A further page is requested only while the view model reports more data and no load
        /// running. In every other case the adapter's completion callback is invoked at once, so
        /// its load-more request is always answered.
        /// </summary>
        void OnLoadMore(object sender, Action onFinishLoading)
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

        /// <summary>
        /// The tapped element goes to the view model, which updates SelectedElements; the lists
        /// redraw through OnPropertyChanged. The keyboard is closed so the lists are not hidden
        /// behind it.
        /// </summary>
        void OnElementClick(object sender, ClickEventBundle<TElementViewModel> clickBundle)
        {
            ViewModel.SetSelectionStateCommand.Execute(clickBundle.Content);
            ElementSearchView.DismissInput();
        }

        void OnCreateClick(object sender, EventArgs clickArgs)
        {
            ViewModel.AcceptSelectionCommand.Execute();
        }

        /// <summary>
        /// Submitting also closes the keyboard; plain typing leaves it open.
        /// </summary>
        void OnSearchSubmit(object sender, SearchView.QueryTextSubmitEventArgs searchArgs)
        {
            TriggerSearchQuery(searchArgs.Query, true);
        }

        void OnSearchChange(object sender, SearchView.QueryTextChangeEventArgs searchArgs)
        {
            TriggerSearchQuery(searchArgs.NewText, false);
        }

        void OnCreateClose(object sender, EventArgs e)
        {
            ViewModel.ShowPreviousScreenCommand.Execute();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Debounces searches: each call stops and disposes the pending timer and starts a one-shot
        /// timer due in 300 ms, with period Infinite so it fires once. Typing "a", "ab", "abc"
        /// within 300 ms therefore sends only "abc" to the view model.
        /// </summary>
        void TriggerSearchQuery(string queryText, bool dismissInput)
        {
            SearchDellayTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            SearchDellayTimer?.Dispose();
            SearchDellayTimer = new Timer(callback =>
            {
                // The timer callback runs off the UI thread, so closing the keyboard is posted to
                // the main thread, while the search command is executed from the timer thread.
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (dismissInput)
                    {
                        ElementSearchView.DismissInput();
                    }
                });
                ViewModel.SetSearchConstraintCommand.Execute(queryText);
            }, null, 300, Timeout.Infinite);
        }

        #endregion
    }
}
