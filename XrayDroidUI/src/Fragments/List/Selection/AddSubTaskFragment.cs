/*
 * Adapts the shared list-selection screen to picking sub-task issues, adding an empty-state panel,
 * a loading panel and a collapsible holder for the current selection. The base class inflates the
 * layout chosen by the ids below and routes view-model changes into the Trigger overrides, which
 * decide which panels are visible. A back-navigation handler is attached while bindings are active
 * and removed again in cleanup.
 */
using System.ComponentModel;

using Android.OS;
using Android.Views;
using Android.Widget;

using XrayCore.Core.Navigation;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;

using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Views;
using Xray.Droid.Extensions;

namespace Xray.Droid.UI.Fragments.List.Selection
{
    public class AddSubTaskFragment : BaseListSelectionFragment<AddSubTaskViewModel, JiraIssue, JiraIssueElementViewModel, JiraIssueViewHolder, JiraIssueAdapter, JiraIssueSelectionAdapter>
    {
        public TextView ContentTitleView;
        public TextView EmptyViewMessageView;
        public ExpandableTitleEntryView SelectedListHolder;
        public RelativeLayout LoadingViewHolder, EmptyViewHolder;

        protected override int LayoutId => Resource.Layout.Selection_List_MyIssues;
        protected override int CreateToolbarViewId => Resource.Id.create_toolbar;
        protected override int SearchViewId => Resource.Id.search_view;
        protected override int NestedScrollViewId => Resource.Id.nested_scroll_view;
        protected override int ContentRecyclerViewID => Resource.Id.content_list;
        protected override int SelectedRecyclerViewID => Resource.Id.selected_list;

        public AddSubTaskFragment(AddSubTaskViewModel viewModel) : base(viewModel) { }

        /// <summary>
        /// The base call must run first: it inflates the layout and fills ContentView, which is
        /// used below. The selection holder and loading panel start hidden, while the content list
        /// and the empty message start visible; the first ContentList change then picks one of them
        /// through TriggerContentView or TriggerEmptyView. The initial sync is started only after
        /// every view is looked up, so property changes it raises find the views assigned.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            ContentTitleView = view.FindViewById<TextView>(Resource.Id.create_content_title);
            EmptyViewHolder = view.FindViewById<RelativeLayout>(Resource.Id.rv_empty_view);
            EmptyViewMessageView = view.FindViewById<TextView>(Resource.Id.empty_note);
            SelectedListHolder = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.selected_list_holder);
            LoadingViewHolder = view.FindViewById<RelativeLayout>(Resource.Id.rv_loading_view);

            ContentTitleView.Text = ViewModel.ContentListTitle;
            SelectedListHolder.Title = ViewModel.SelectionListTitle;

            SelectedListHolder.Visibility = ViewStates.Gone;
            LoadingViewHolder.Visibility = ViewStates.Gone;

            ContentView.Visibility = ViewStates.Visible;
            EmptyViewHolder.Visibility = ViewStates.Visible;
            EmptyViewMessageView.Text = ViewModel.EmptyNoContentMessage;

            ViewModel.SyncContentsCommand.Execute(true);

            return view;
        }

        /// <summary>
        /// The full-screen loading panel is not shown while the adapter is loading a further page,
        /// so paging does not cover the list that is already filled. Hiding (state false) is always
        /// applied, so a panel shown before paging began can still be closed.
        /// </summary>
        protected override void TriggerBusyView(bool state = true)
        {
            if (!ContentListAdapter.LoadingMoreItems || !state)
            {
                LoadingViewHolder.Visibility = state ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// The empty panel is hidden whatever the state, so a call with false hides the list and
        /// the empty message together.
        /// </summary>
        protected override void TriggerContentView(bool state = true)
        {
            ContentView.Visibility = state ? ViewStates.Visible : ViewStates.Gone;
            EmptyViewHolder.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The list is hidden whatever the state; TriggerContentView and TriggerEmptyView each hide
        /// the other's view, so calling them in turn leaves only the last one's view visible.
        /// </summary>
        protected override void TriggerEmptyView(bool state = true)
        {
            EmptyViewHolder.Visibility = state ? ViewStates.Visible : ViewStates.Gone;
            ContentView.Visibility = ViewStates.Gone;
        }

        protected override void TriggerSearchView(bool state = true)
        {
        }

        protected override void TriggerSelectedView(bool state = true)
        {
            SelectedListHolder.Visibility = state ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            ViewModel.ShowPrevious += OnShowPreviousScreen;
        }

        /// <summary>
        /// Unsubscribes before the base cleanup, the reverse of the order used in SetBindings.
        /// </summary>
        protected override void CleanupBindings()
        {
            ViewModel.ShowPrevious -= OnShowPreviousScreen;
            base.CleanupBindings();
        }

        #region PropChanged

        /// <summary>
        /// The base handler runs first so the shared lists and panels are updated before the extra
        /// title and collapse handling below.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(ViewModel.SelectionListTitle):
                    SelectedListHolder.Title = ViewModel.SelectionListTitle;
                    break;
                case nameof(ViewModel.SelectedElements):
                    // When the last selected element is removed the holder is collapsed; the base
                    // handler has already hidden it for an empty selection.
                    if (ViewModel.SelectedElements.Count == 0)
                    {
                        SelectedListHolder.IsExpanded = false;
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// The keyboard is closed before the fragment is popped, so it does not stay open over the
        /// previous screen.
        /// </summary>
        void OnShowPreviousScreen(object from, NavigationBundle args)
        {
            ElementSearchView.DismissInput();
            FragmentManager.PopBackStack();
        }
    }
}
