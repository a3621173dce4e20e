/*
 * Shows a searchable list of Jira issues to pick a parent from, on a shared selection layout whose
 * views this class finds and toggles itself. After the base call builds the view, OnCreateView
 * starts with the empty message visible and starts a contents sync. The Trigger overrides switch
 * between the loader, content and empty views. View-model events drive navigation: one replaces
 * this screen with a defect-creation fragment, the other goes back. Handlers attached in
 * SetBindings are removed in CleanupBindings.
 */
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Views;


using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList.Base;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Fragments.List.Selection
{
    public class PickParentIssueFragment : BaseListSelectionFragment<PickParentIssueViewModel, JiraIssue, JiraIssueElementViewModel, JiraIssueViewHolder, JiraIssueAdapter, JiraIssueSelectionAdapter>
    {
	    /// <summary>
	    /// These view references are null until OnCreateView assigns them, so the Trigger methods
	    /// depend on it having run.
	    /// </summary>
	    public TextView ContentTitleView;
		public TextView EmptyViewMessageView;
		public ExpandableTitleEntryView SelectedListHolder;
        public RelativeLayout LoadingViewHolder;
		public RelativeLayout EmptyViewHolder;

		/// <summary>
		/// Ids given to the base class for the shared selection layout and its toolbar, search
		/// frame, scroller and two recycler views.
		/// </summary>
		protected override int LayoutId => Resource.Layout.base_screen_selection_select_view;
        protected override int CreateToolbarViewId => Resource.Id.screen_toolbar;
        protected override int SearchViewId => Resource.Id.search_edit_frame;
        protected override int NestedScrollViewId => Resource.Id.select_screen_scroller;
		protected override int ContentRecyclerViewID => Resource.Id.select_screen_content_recyclerview;
		protected override int SelectedRecyclerViewID => Resource.Id.select_screen_selected_recyclerview;

		public PickParentIssueFragment(PickParentIssueViewModel viewModel)
			: base(viewModel)
		{
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base call inflates the view; the lookups below run on its result, and
			// ContentView is used only after it.
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			ContentTitleView = view.FindViewById<TextView>(Resource.Id.select_screen_contents_title);
			EmptyViewHolder = view.FindViewById<RelativeLayout>(Resource.Id.select_screen_empty_view);
			EmptyViewMessageView = view.FindViewById<TextView>(Resource.Id.select_screen_empty_message);
			SelectedListHolder = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.select_screen_selected_holder);
			LoadingViewHolder = view.FindViewById<RelativeLayout>(Resource.Id.select_screen_loading_view);
			ContentTitleView.Text = ViewModel.ContentListTitle;
			// Start state: selected list and loader hidden, content and empty message shown.
			SelectedListHolder.Visibility = ViewStates.Gone;
			LoadingViewHolder.Visibility = ViewStates.Gone;
			ContentView.Visibility = ViewStates.Visible;
			EmptyViewHolder.Visibility = ViewStates.Visible;
			EmptyViewMessageView.Text = ViewModel.EmptyNoContentMessage;
			// Starts the first load of issues once the views exist.
			ViewModel.SyncContentsCommand.Execute(true);

			return view;
		}

		protected override void SetBindings()
		{
			base.SetBindings();

			// Each subscription here has a matching removal in CleanupBindings, so the view model
			// stops calling this fragment after cleanup.
			ViewModel.ShowCreateDefect += OnShowCreateDefect;
			ViewModel.ShowPrevious += OnShowPreviousScreen;
		}

		protected override void CleanupBindings()
		{
			// Handlers are removed before the base cleanup, the reverse of the order in
			// SetBindings.
			ViewModel.ShowCreateDefect -= OnShowCreateDefect;
			ViewModel.ShowPrevious -= OnShowPreviousScreen;

			base.CleanupBindings();
		}

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
        }

		protected override void TriggerBusyView(bool state = true)
		{
            // While the adapter is already loading more items, a request to show the loader is
            // ignored, but a request to hide it always goes through. Example: LoadingMoreItems
            // true with state true returns early; with state false the loader is set to Gone.
            if (ContentListAdapter.LoadingMoreItems && state)
            {
                return;
            }
			LoadingViewHolder.Visibility = state ? ViewStates.Visible : ViewStates.Gone;
		}

		protected override void TriggerContentView(bool state = true)
		{
			// Whatever the state, the empty view is hidden.
			ContentView.Visibility = state ? ViewStates.Visible : ViewStates.Gone;
			EmptyViewHolder.Visibility = ViewStates.Gone;
		}

		protected override void TriggerEmptyView(bool state = true)
		{
			// Whatever the state, the content list is hidden.
			EmptyViewHolder.Visibility = state ? ViewStates.Visible : ViewStates.Gone;
			ContentView.Visibility = ViewStates.Gone;
		}

		protected override void TriggerSearchView(bool state = true)
		{
		}

		protected override void TriggerSelectedView(bool state = true)
		{
			// The selected-items section stays hidden whatever state is passed.
			SelectedListHolder.Visibility = ViewStates.Gone;
        }

		private void OnShowCreateDefect(PickParentIssueViewModel from, CreateDefectNavigation navBundle)
        {
            // The keyboard is closed before navigating. The cast needs the host activity to be
            // AppMainTabActivity. The tagged fragment it creates replaces this one under this
            // fragment's Id, with navBundle passed on.
            ElementSearchView.DismissInput(false);
            var fragment = (Activity as Activities.AppMainTabActivity).CreateFragment("CreateDefectFragmentTAG") as CreateDefectFragment;
            SelfReplace(fragment, Id, true, navBundle);
        }

        private void OnShowPreviousScreen(BaseListSelectionViewModel<JiraIssue, JiraIssueElementViewModel> from, NavigationBundle args)
        {
            // Closes the keyboard, then returns to the previous entry on the fragment back stack.
            ElementSearchView.DismissInput(false);
			FragmentManager.PopBackStack();
        }
	}
}
