/*
 * Shows a searchable list of test plans on the same shared selection layout, with the contents
 * title and selected-items section hidden. OnCreateView finds its views after the base call,
 * starts with the empty message visible and starts a contents sync. The Trigger overrides then
 * switch between the loader, content and empty views. The view model's SelectedTestPlan event is
 * passed on to the public TestPlanSelected callback, and then the fragment pops itself off the
 * back stack. The owner assigns TestPlanSelected to receive the choice. Handlers are attached in
 * SetBindings and removed in CleanupBindings.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Views;

using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList.Base;
using XrayCore.ViewModels.Tabs.TabEntry;
using Android.Support.V7.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Listings;
using System.Linq;

namespace Xray.Droid.UI.Fragments.List.Selection
{
    public class PickTestPlanFragment : BaseListSelectionFragment<PickTestPlanViewModel, JiraIssue, BaseJiraStateElementViewModel<JiraIssue>, JiraIssueStateViewHolder, JiraIssueStateAdapter, JiraIssueStateSelectionAdapter>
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
        /// Ids given to the base class for the shared layout, toolbar, search frame, scroller and
        /// both recycler views.
        /// </summary>
        protected override int LayoutId => Resource.Layout.base_screen_selection_select_view;
        protected override int CreateToolbarViewId => Resource.Id.screen_toolbar;
        protected override int SearchViewId => Resource.Id.search_edit_frame;
        protected override int NestedScrollViewId => Resource.Id.select_screen_scroller;
        protected override int ContentRecyclerViewID => Resource.Id.select_screen_content_recyclerview;
        protected override int SelectedRecyclerViewID => Resource.Id.select_screen_selected_recyclerview;

        public PickTestPlanFragment(PickTestPlanViewModel viewModel)
            : base(viewModel)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call inflates the view, and the lookups below run on its result.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            ContentTitleView = view.FindViewById<TextView>(Resource.Id.select_screen_contents_title);
            EmptyViewHolder = view.FindViewById<RelativeLayout>(Resource.Id.select_screen_empty_view);
            EmptyViewMessageView = view.FindViewById<TextView>(Resource.Id.select_screen_empty_message);
            SelectedListHolder = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.select_screen_selected_holder);
            LoadingViewHolder = view.FindViewById<RelativeLayout>(Resource.Id.select_screen_loading_view);
            // Unlike the parent-issue screen, the contents title is hidden rather than set to a
            // view-model text.
            ContentTitleView.Visibility = ViewStates.Gone;
            SelectedListHolder.Visibility = ViewStates.Gone;
            LoadingViewHolder.Visibility = ViewStates.Gone;
            ContentView.Visibility = ViewStates.Visible;
            EmptyViewHolder.Visibility = ViewStates.Visible;
            EmptyViewMessageView.Text = ViewModel.EmptyNoContentMessage;
            // Starts the first load of test plans once the views exist.
            ViewModel.SyncContentsCommand.Execute(true);

            return view;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // Each subscription here is paired with a removal in CleanupBindings.
            ViewModel.SelectedTestPlan += OnTestPlanSelected;
            ViewModel.ShowPrevious += OnShowPreviousScreen;
        }

        protected override void CleanupBindings()
        {
            // Here the base cleanup runs before this class's handlers are removed.
            base.CleanupBindings();
            ViewModel.SelectedTestPlan -= OnTestPlanSelected;
            ViewModel.ShowPrevious -= OnShowPreviousScreen;
        }

        protected override void TriggerBusyView(bool state = true)
        {
            // A show request is ignored while the adapter is loading more items, and a hide
            // request always applies. Example: LoadingMoreItems true and state true return early.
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

        private void OnTestPlanSelected(object sender, TestPlanElementViewModel selectedTestPlan)
        {
			// A null selection is ignored: no callback fires and the screen stays open.
			if(selectedTestPlan == null)
			{
                return;
			}
			// The callback runs before the keyboard is closed and the back stack popped. If
			// TestPlanSelected was never assigned, the null-conditional call does nothing and the
			// screen still closes.
			TestPlanSelected?.Invoke(selectedTestPlan);
			ElementSearchView.DismissInput(false);
            FragmentManager.PopBackStack();
        }

        private void OnShowPreviousScreen(BaseListSelectionViewModel<JiraIssue, BaseJiraStateElementViewModel<JiraIssue>> from, NavigationBundle args)
        {
            // Closes the keyboard, then returns to the previous back-stack entry without reporting
            // a selection.
            ElementSearchView.DismissInput(false);
            FragmentManager.PopBackStack();
        }
        /// <summary>
        /// Set by whoever opens this screen to receive the chosen plan. If it is left null,
        /// choosing a plan still closes the screen, but the choice is not reported.
        /// </summary>
        public Action<TestPlanElementViewModel> TestPlanSelected;
    }
}
