/*
 * Base for tab screens that show a list with swipe-to-refresh, a toolbar and an empty placeholder.
 * OnCreateView inflates the base layout and installs the tab's toolbar as the activity's support
 * action bar. At back stack depth zero it adds a drawer toggle. It then fills the title and empty
 * text from the view model, shows the spinner and starts a content sync. The Trigger methods
 * switch between the content, empty, none and loading states by toggling visibility on the UI
 * thread. Subclasses supply the empty view icon and may override RefreshLayoutText.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.Interfaces;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Interfaces;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public abstract class BaseTabListFragment<TViewModel, TContained, TElementViewModel, TAdapter, TViewHolder> : 
        BaseListFragment<TViewModel, TContained, TElementViewModel, TAdapter, TViewHolder>
        where TViewModel: BaseListTabViewModel<TContained, TElementViewModel>
        where TContained: class
        where TElementViewModel: BaseElementViewModel<TContained>
        where TAdapter: BaseListAdapter<TContained, TViewHolder, TElementViewModel>, new()
        where TViewHolder: ListingViewHolder<TElementViewModel, TContained>
    {
        public bool EnableSearch { get; set; } = true;
        protected ActionBarDrawerToggle actionBarToggle;

        #region UI Bindings
        protected TextView Title;
        protected Android.Support.V7.Widget.Toolbar Toolbar;
        #endregion

        public BaseTabListFragment(TViewModel viewModel) : base(viewModel) { }

        protected override int LayoutId => Resource.Layout.fragment_genericlisttab;
        protected override int EmptyViewId => Resource.Id.EmptyLayoutContainer;
        protected override int ContentViewId => Resource.Id.ContentContainer;
        protected abstract int EmptyViewIconId { get; }
        protected override int SwipeRefreshViewId => Resource.Id.SwipeRefreshLayout;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout root must be a RelativeLayout; otherwise the as-cast yields null and the
            // next line throws.
            RelativeLayout CurrentView = base.OnCreateView(inflater, container, savedInstanceState) as RelativeLayout;
            Toolbar = CurrentView.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_mainTab);
            Title = Toolbar.FindViewById<TextView>(Resource.Id.titleHolder_mainTab);

            (Activity as AppCompatActivity).SetSupportActionBar(Toolbar);
            ActionBar actionBar = (Activity as AppCompatActivity).SupportActionBar;
            actionBar.SetDisplayShowTitleEnabled(false);
            actionBar.SetDisplayShowHomeEnabled(true);
            actionBar.SetDisplayHomeAsUpEnabled(true);

            // The drawer toggle is attached only when BackStackDepth is 0. The activity must then
            // be an AppMainTabActivity that has a Drawer.
            if (BackStackDepth == 0)
            {
                AppMainTabActivity parent = Activity as AppMainTabActivity;
                // Zero is passed for both accessibility description resource ids. SyncState then
                // matches the toggle icon to the drawer's current open or closed state.
                actionBarToggle = new ActionBarDrawerToggle(parent, parent.Drawer, 0, 0);
                parent.Drawer.AddDrawerListener(actionBarToggle);
                actionBarToggle.SyncState();
            }
            // The empty view icon and texts are set before the sync starts, so whichever state the
            // sync leads to already shows them.
            EmptyView.DrawableResId = EmptyViewIconId;
            RefreshLayoutText();
            TriggerLoadingView();
            ViewModel.SyncContentsCommand.Execute(true, false);
            return CurrentView;
        }
        /// <summary>
        /// Virtual so that subclasses can show different title or empty text; it reads both from
        /// the view model.
        /// </summary>
        protected virtual void RefreshLayoutText()
        {
            Title.Text = ViewModel.Title;
            EmptyView.Message = ViewModel.EmptyNoContentMessage;
        }

        public override void OnResume()
        {
            base.OnResume();
        }
        public override void OnPause()
        {
            base.OnPause();
            // Closes any open search input when the fragment is paused.
            DismissSearch();
        }

        protected override void SetBindings()
        {
            base.SetBindings();
        }
        protected override void CleanupBindings()
        {
            base.CleanupBindings();
        }

        protected override void TriggerNone()
        {
            // View changes are posted through RunOnUiThread because Android views may only be
            // touched on the UI thread.
            RunOnUiThread(() =>
            {
                SwipeRefreshView.Refreshing = false;
                ContentView.Visibility = ViewStates.Gone;
                EmptyView.Visibility = ViewStates.Gone;
            });            
        }
        protected override void TriggerContainerView()
        {
            RunOnUiThread(() =>
            {
                SwipeRefreshView.Refreshing = false;
                ContentView.Visibility = ViewStates.Visible;
                EmptyView.Visibility = ViewStates.Gone;
            });
        }
        protected override void TriggerEmptyView()
        {
            RunOnUiThread(() =>
            {
                SwipeRefreshView.Refreshing = false;
                ContentView.Visibility = ViewStates.Gone;
                EmptyView.Visibility = ViewStates.Visible;
            });
        }
        /// <summary>
        /// Only turns the spinner on. Content and empty visibility stay as they were until another
        /// Trigger method runs.
        /// </summary>
        protected override void TriggerLoadingView()
        {
            RunOnUiThread(() =>
            {
                SwipeRefreshView.Refreshing = true;
            });
        }

        /// <summary>
        /// Pops the top fragment transaction off the back stack.
        /// </summary>
        protected void OnBackClick(object sender, EventArgs args)
        {
            FragmentManager.PopBackStack();
        }
    }
}
