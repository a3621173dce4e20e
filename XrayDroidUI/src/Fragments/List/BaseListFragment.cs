/*
 * Generic base for list screens that show a view model's ContentList in a RecyclerView, with
 * swipe-to-refresh, an empty view and optional search. Subclasses supply the layout and view ids
 * and decide what each display state (none, empty, content, loading) looks like. The adapter
 * shares a single list instance with the fragment. Changes to IsBusy or ContentList copy the view
 * model's list into that shared list and pick which display state to show.
 */
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Element;
using System;
using XrayCore.ViewModels.Tabs.ListViewModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Interfaces;
using Xray.Droid.UI.Views;
using Android.Support.V7.App;
using Xray.Droid.UI.Activities;
using Android.Views.InputMethods;
using Android.Content;

namespace Xray.Droid.UI.Fragments.List
{
    public abstract class BaseListFragment<TViewModel, TContained, TElementViewModel, TAdapter, TViewHolder> : BaseFragment<TViewModel>, ISearchListFragment
        where TViewModel : BaseListTabViewModel<TContained, TElementViewModel>
        where TContained : class
        where TElementViewModel : BaseElementViewModel<TContained>
        where TAdapter : BaseListAdapter<TContained, TViewHolder, TElementViewModel>, new()
        where TViewHolder : BaseViewHolder<TElementViewModel, TContained>
    {

        protected TAdapter adapter;
        /// <summary>
        /// Handed to the adapter by reference in the constructor, so it must only be cleared and
        /// refilled; assigning a new list would cut it off from the adapter.
        /// </summary>
        protected List<TElementViewModel> container;
        protected SwipeRefreshLayout SwipeRefreshView;
        protected RecyclerView ContentView;
        protected XrayEmptyView EmptyView;

        protected LinearLayoutManager layoutManager;

        public abstract bool IsSearchEnabled { get; }

        protected abstract int LayoutId { get; }
        protected abstract int SwipeRefreshViewId { get; }
        protected abstract int ContentViewId { get; }
        protected abstract int EmptyViewId { get; }

        protected abstract void TriggerNone();
        protected abstract void TriggerEmptyView();
        protected abstract void TriggerContainerView();
        protected abstract void TriggerLoadingView();

        protected abstract void OnListClick(object sender, ClickEventBundle<TElementViewModel> clickBundle);
        protected abstract void OnListLongClick(object sender, ClickEventBundle<TElementViewModel> clickBundle);

        /// <summary>
        /// Setting the constraint runs SetSearchConstraintCommand only when search is enabled and
        /// the value differs from the current one, so setting the same text twice runs the command
        /// once. The value must not be null, because Equals is called on it.
        /// </summary>
        public string SearchConstraint
        {
            get => ViewModel.SearchConstraint;
            set
            {
                if (IsSearchEnabled && !value.Equals(ViewModel.SearchConstraint))
                    ViewModel.SetSearchConstraintCommand.Execute(value);
                
            }
        }

        public BaseListFragment(TViewModel viewModel) : base(viewModel)
        {
            container = new System.Collections.Generic.List<TElementViewModel>();
            // TAdapter needs a parameterless constructor for this line, which is why the class
            // requires new().
            adapter = new TAdapter();
            adapter.SetContentRef(ref container);
        }

        /// <summary>
        /// The container parameter here is the parent ViewGroup and hides the list field, so the
        /// field is written as this.container, while container.Context below comes from the parent
        /// view.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View contentView = inflater.Inflate(LayoutId, container, false);
            SwipeRefreshView = contentView.FindViewById<SwipeRefreshLayout>(SwipeRefreshViewId);
            ContentView = contentView.FindViewById<RecyclerView>(ContentViewId);
            EmptyView = contentView.FindViewById<XrayEmptyView>(EmptyViewId);

            // The shared list is refilled from the view model on each view creation, so a
            // recreated view shows the current contents before any property change arrives.
            this.container.Clear();
            if (ViewModel.ContentList != null)
                this.container.AddRange(ViewModel.ContentList);

            ContentView.SetAdapter(adapter);
            ContentView.SetLayoutManager(layoutManager = new LinearLayoutManager(container.Context));
            // The view starts in the none state; OnPropertyChanged moves it to loading, empty or
            // content later.
            TriggerNone();

            return contentView;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // IsBusy and ContentList are handled the same way. For example, with a non-null
                // ContentList of three items that Contains does not find in the local list, the
                // list is refilled and the adapter notified, and because the count is 3 the
                // content view is shown; with zero items the empty view is shown; with a null
                // ContentList the none state is shown.
                case nameof(ViewModel.IsBusy):
                case nameof(ViewModel.ContentList):
                    if (ViewModel.IsBusy || ViewModel.IsSearching)
                        TriggerLoadingView();

                    if (ViewModel.ContentList == null)
                        TriggerNone();
                    else
                    {
                        // The list is refilled and the adapter notified only when Contains returns
                        // false; otherwise the current copy is kept and only the display state is
                        // chosen again.
                        if (!container.Contains(ViewModel.ContentList))
                        {
                            container.Clear();
                            container.AddRange(ViewModel.ContentList);
                            // Every refill notifies the adapter, including an empty one.
                            adapter.NotifyDataSetChanged();
                        }

                        if (container.Count > 0)
                            TriggerContainerView();
                        else
                            TriggerEmptyView();
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the null-conditional operator on the adapter so clearing never fails on a missing
        /// adapter.
        /// </summary>
        public virtual void ClearContents()
        {
            container.Clear();
            adapter?.NotifyDataSetChanged();
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // SwipeRefreshView is assigned in OnCreateView, which runs before OnResume calls this
            // method.
            SwipeRefreshView.Refresh += OnRefreshSwipe;
            adapter.OnItemClicked += OnListClick;
            adapter.OnItemLongClicked += OnListLongClick;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            SwipeRefreshView.Refresh -= OnRefreshSwipe;
            adapter.OnItemClicked -= OnListClick;
            adapter.OnItemLongClicked -= OnListLongClick;
        }

        /// <summary>
        /// Has an effect only when the host activity is an AppMainTabActivity; under any other
        /// activity nothing happens.
        /// </summary>
        public void DismissSearch()
        {
            (Activity as AppMainTabActivity)?.DismissSearchInput();
        }

        protected virtual void OnRefreshSwipe(object sender, EventArgs args)
        {
            // A swipe asks the view model to sync its contents and passes true to
            // SyncContentsCommand.
            ViewModel.SyncContentsCommand.Execute(true);
        }
    }
}
