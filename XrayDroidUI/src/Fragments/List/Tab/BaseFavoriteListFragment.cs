/*
 * Base class for tab fragments that show favorites in one sectioned list. In the constructor, the
 * sections returned by the subclass's AcquireSections are stored by tag and added to a single
 * adapter. OnCreateView inflates a fixed layout, attaches the adapter and pull-to-refresh, chooses
 * the empty or content view from the current list and starts a sync. After that, IsBusy drives the
 * refresh spinner, while ContentList refills the Contents copy through the overridable
 * UpdateAdapterSections and switches between the empty and content views.
 */
using System;
using System.Linq;

using Autofac;

using Android.Views;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;

using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Dialogs.Alert.Filter;
using Xray.Droid.UI.Views;

using XrayCore;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public abstract class BaseFavoriteListFragment<TViewModel, TContained, TElementViewModel, TSegmentedAdapter> : Xray.Droid.UI.Fragments.Base.BaseFragment<TViewModel> 
        where TViewModel : BaseListTabViewModel<TContained, TElementViewModel> 
        where TContained : class
        where TElementViewModel : BaseElementViewModel<TContained> 
        where TSegmentedAdapter : BaseSegmentedListAdapter, new()
    {
        protected XraySwipeRefresh RefreshView;
        protected XrayEmptyView EmptyView;
        protected RecyclerView ContentView;

        /// <summary>
        /// Built through the new() constraint in the constructor, so it exists before any view
        /// does.
        /// </summary>
        protected readonly TSegmentedAdapter Adapter;
        
        protected abstract int EmptyViewIconId { get; }

        /// <summary>
        /// A handler is added only if it is not already in the invocation list, so subscribing the
        /// same handler twice still calls it once per event; remove needs no such check.
        /// </summary>
        public event EventHandler<NavigationBundle> OnNavigation
        {
            add
            {
                if (onNavigation == null || !(onNavigation.GetInvocationList().Contains(value)))
                {
                    onNavigation += value;
                }
            }
            remove
            {
                onNavigation -= value;
            }
        }
        /// <summary>
        /// Backing delegate for OnNavigation, protected so that subclasses can raise it.
        /// </summary>
        protected System.EventHandler<NavigationBundle> onNavigation;

        /// <summary>
        /// Holds a copy of the view model's latest list, replaced in full by UpdateAdapterSections.
        /// </summary>
        protected System.Collections.Generic.List<TElementViewModel> Contents = new System.Collections.Generic.List<TElementViewModel>();
        /// <summary>
        /// Keyed by SectionTAG; Dictionary.Add throws if AcquireSections returns two sections with
        /// the same tag.
        /// </summary>
        protected readonly System.Collections.Generic.Dictionary<string, BaseSegmentedListAdapter.IListSection> AdapterSections = new System.Collections.Generic.Dictionary<string, BaseSegmentedListAdapter.IListSection>();

        protected BaseFavoriteListFragment(TViewModel viewModel) : base(viewModel)
        {
            this.Adapter = new TSegmentedAdapter();
            // AcquireSections runs inside the base constructor, before a subclass's constructor
            // body, so subclass fields set there are not yet assigned.
            this.AcquireSections().ForEach((section) =>
            {
                this.AdapterSections.Add(section.SectionTAG, section);
                this.Adapter.AddSection(section);
            });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View fragView = inflater.Inflate(Resource.Layout.FragmentListFavoritesTab, container, false);
            this.RefreshView = fragView.FindViewById<XraySwipeRefresh>(Resource.Id.favoriteList_refreshView);
            this.ContentView = fragView.FindViewById<RecyclerView>(Resource.Id.favoriteList_contents);
            this.EmptyView = fragView.FindViewById<XrayEmptyView>(Resource.Id.favoriteList_empty);

            ContentView.SetAdapter(Adapter);
            ContentView.SetLayoutManager(new LinearLayoutManager(ContentView.Context, LinearLayoutManager.Vertical, false));

            // Pull-to-refresh runs the same sync as view creation (see OnRefresh).
            RefreshView.Refresh += OnRefresh;

            this.EmptyView.DrawableResId = EmptyViewIconId;
            this.EmptyView.Message = ViewModel.EmptyNoContentMessage;
            // The starting view is chosen from the list the view model already holds, before the
            // sync below finishes.
            if (ViewModel.ContentList.IsEmpty())
            {
                this.EmptyView.Visibility = ViewStates.Visible;
                this.ContentView.Visibility = ViewStates.Gone;
            }
            else
            {
                this.EmptyView.Visibility = ViewStates.Gone;
                this.ContentView.Visibility = ViewStates.Visible;
            }

            // A sync runs each time the view is created, with the same true argument that
            // pull-to-refresh uses.
            this.ViewModel.SyncContentsCommand.Execute(true);

            return fragView;
        }

        protected override void SetBindings()
        {
            base.SetBindings();

        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsBusy and ContentList are handled; other property names are ignored.
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsBusy):
                    RefreshView.Refreshing = ViewModel.IsBusy;
                    break;
                case nameof(ViewModel.ContentList):
                    // A null list is replaced by an empty read-only list, so UpdateAdapterSections
                    // always receives a collection.
                    this.UpdateAdapterSections(ViewModel.ContentList ?? new System.Collections.Generic.List<TElementViewModel>(0).AsReadOnly());
                    if (ViewModel.ContentList.IsEmpty())
                    {
                        this.EmptyView.Visibility = ViewStates.Visible;
                        this.ContentView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        this.EmptyView.Visibility = ViewStates.Gone;
                        this.ContentView.Visibility = ViewStates.Visible;
                    }
                    break;
            }
        }

        protected abstract BaseSegmentedListAdapter.IListSection[] AcquireSections();

        protected virtual void UpdateAdapterSections(System.Collections.Generic.IReadOnlyCollection<TElementViewModel> newList)
        {
            // Clearing before AddRange replaces the old contents instead of adding to them; the
            // adapter is then told to redraw everything.
            this.Contents.Clear();
            this.Contents.AddRange(newList);
            this.Adapter.NotifyDataSetChanged();
        }

        void OnRefresh(object sender, EventArgs e)
        {
            this.ViewModel.SyncContentsCommand.Execute(true);
        }
    }
}
