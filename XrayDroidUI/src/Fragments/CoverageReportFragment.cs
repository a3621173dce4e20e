/*
 * Shows a coverage report screen: header titles, a horizontal strip of requirement statuses and a
 * vertical list of coverage entries, all fed from a CoverageReportViewModel. OnCreateView finds
 * the views, fills them from the view model, shows only the loading container and queues the first
 * sync through RunOnUiThread. After that the view model drives the screen through property-change
 * notifications. OnPropertyChanged either sets text directly or calls UpdateRequirements and
 * UpdateDetails, which refill the lists handed to the adapters in the constructor and then notify
 * those adapters. Swipe-to-refresh runs the sync again, tapping a requirement asks the view model
 * for its issue set, and the view model's ShowCoverageIssues event replaces this screen with a
 * Jira issue fragment.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.RecyclerV.Coverage.Issues;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Fragments.List.Tab;
using Xray.Droid.UI.Interfaces;
using Xray.Droid.UI.Views;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Fragments
{
    /// <summary>
    /// Favorites are always offered for this screen, and the favorite state is read straight from
    /// the view model.
    /// </summary>
    public class CoverageReportFragment : BaseFragment<CoverageReportViewModel>, IFavoriteFragment
    {
        private ActionBar ActionBar;
        private Toolbar Toolbar;
        private XraySwipeRefresh SwipeRefresh;
        private XrayEmptyView EmptyView;
        private NestedScrollView ScrollView;
        private RelativeLayout LoadingMessageContainer;

        private TextView ProjectTitleView;
        private TextView VersionTitleView;
        private TextView EnvironmentTitleView;
        private TextView FixVersionTitleView;

        private RecyclerView RequirementStatusList;
        private RecyclerView ContentList;

        private TextView LoadingMessage;

        private TestStatusRequirementAdapter requirementAdapter;
        private CoverageElementAdapter myContentAdapter;

        /// <summary>
        /// Both lists are created once and never reassigned. The update methods clear and refill
        /// them in place, so the adapters built over them see new contents once they are notified.
        /// </summary>
        private System.Collections.Generic.List<TestStatusRequirementElementViewModel> requirementList;
        private System.Collections.Generic.List<CoverageElementViewModel> coverageList;

        public bool IsFavoriteEnabled => true;

        public bool IsFavorite => ViewModel.IsFavorite;

        public CoverageReportFragment(CoverageReportViewModel viewModel) : base(viewModel)
        {
            requirementList = new System.Collections.Generic.List<TestStatusRequirementElementViewModel>();
            coverageList = new System.Collections.Generic.List<CoverageElementViewModel>();

            // The adapters are built before any view exists and get the field variables by ref.
            // They are reused each time OnCreateView attaches them to freshly inflated lists.
            requirementAdapter = new TestStatusRequirementAdapter(ref requirementList);
            myContentAdapter = new CoverageElementAdapter(ref coverageList);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Because of the as cast, a layout root that is not a RelativeLayout gives null, and
            // every FindViewById below depends on it.
            RelativeLayout rootView = (inflater.Inflate(Resource.Layout.ScrollableSummaryView, container, false)) as RelativeLayout;

            Toolbar = rootView.FindViewById<Toolbar>(Resource.Id.RootToolbar);
            SwipeRefresh = rootView.FindViewById<XraySwipeRefresh>(Resource.Id.RootSwipeRefresh);
            EmptyView = rootView.FindViewById<XrayEmptyView>(Resource.Id.RootEmptyView);
            ScrollView = rootView.FindViewById<NestedScrollView>(Resource.Id.RootScrollView);
            LoadingMessageContainer = rootView.FindViewById<RelativeLayout>(Resource.Id.RootLoadingView);



            ProjectTitleView = rootView.FindViewById<TextView>(Resource.Id.ProjectTitleView);
            VersionTitleView = rootView.FindViewById<TextView>(Resource.Id.VersionTitleView);
            EnvironmentTitleView = rootView.FindViewById<TextView>(Resource.Id.EnvironmentTitleView);
            FixVersionTitleView = rootView.FindViewById<TextView>(Resource.Id.FixVersionTitleView);

            RequirementStatusList = rootView.FindViewById<RecyclerView>(Resource.Id.RequirementStatusList);

            ContentList = rootView.FindViewById<RecyclerView>(Resource.Id.ContentList);

            LoadingMessage = rootView.FindViewById<TextView>(Resource.Id.LoadingMessageView);

            // These are the starting values only; later changes reach the same views through
            // OnPropertyChanged.
            EmptyView.Message = ViewModel.EmptyDetailsMessage;
            ProjectTitleView.Text = ViewModel.ProjectTitle;
            VersionTitleView.Text = ViewModel.VersionTitle;
            EnvironmentTitleView.Text = ViewModel.EnvironmentTitle;
            FixVersionTitleView.Text = ViewModel.FixVersionTitle;
            LoadingMessage.Text = ViewModel.LoadingMessage;

            RequirementStatusList.SetAdapter(requirementAdapter);
            // The requirement strip scrolls sideways, with reverseLayout false so the first item
            // sits at the start edge.
            RequirementStatusList.SetLayoutManager(new LinearLayoutManager(RequirementStatusList.Context, LinearLayoutManager.Horizontal, false));

            ContentList.SetAdapter(myContentAdapter);
            ContentList.SetLayoutManager(new LinearLayoutManager(ContentList.Context));

            // Only the loading container shows at first. UpdateDetails is the step that hides it
            // and picks the scroll view or the empty view.
            ScrollView.Visibility = EmptyView.Visibility = ViewStates.Gone;
            LoadingMessageContainer.Visibility = ViewStates.Visible;

            var mainActivity = Activity as AppMainTabActivity;
            // The toolbar becomes the host activity's support action bar, so the title and
            // up-button settings below act on it.
            mainActivity.SetSupportActionBar(Toolbar);

            ActionBar = mainActivity.SupportActionBar;
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            // The title goes to both the toolbar and the action bar, here and again when Title
            // changes.
            Toolbar.Title = ActionBar.Title = ViewModel.Title;

            // The spinner is turned on before the sync is queued; later IsBusy notifications
            // switch it back.
            SwipeRefresh.Refreshing = true;
            this.RunOnUiThread(1000, () => ViewModel.SyncDataCommand.Execute());

            return rootView;
        }

        /// <summary>
        /// Each property name updates only its own views, and names not listed are ignored. Details
        /// and DisplayErrorMessage both go through UpdateDetails, because an error message
        /// overrides whatever the details would show.
        /// </summary>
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

                case nameof(ViewModel.IsBusy):
                    SwipeRefresh.Refreshing = ViewModel.IsBusy;
                    break;

                case nameof(ViewModel.Requirements):
                    UpdateRequirements();
                    break;

                case nameof(ViewModel.Details):
                    UpdateDetails();
                    break;

                case nameof(ViewModel.EmptyDetailsMessage):
                    EmptyView.Message = ViewModel.EmptyDetailsMessage;
                    break;

                case nameof(ViewModel.IsFavorite):
                    (Activity as AppMainTabActivity)?.UpdateIsFavorite();
                    break;

                case nameof(ViewModel.DisplayErrorMessage):
                    UpdateDetails();
                    break;
            }
        }

        private void UpdateRequirements()
        {
            // Refilling in place keeps the list object the adapter was given; the adapter redraws
            // only after NotifyDataSetChanged.
            requirementList.Clear();
            requirementList.AddRange(ViewModel.Requirements);
            requirementAdapter.NotifyDataSetChanged();
        }

        private void UpdateDetails()
        {
            // Decision order, e.g. three details and no error: the scroll view shows three
            // entries. Zero details with an error message: the empty view is chosen first, then
            // the error block hides it and shows the message in the loading container.
            coverageList.Clear();

            LoadingMessageContainer.Visibility = ViewStates.Gone;

            // Null and empty details are treated the same, so the empty view appears and the list
            // stays empty.
            if (ViewModel.Details == null || ViewModel.Details.Count == 0)
            {
                ScrollView.Visibility = ViewStates.Gone;
                EmptyView.Visibility = ViewStates.Visible;
            }
            else
            {
                ScrollView.Visibility = ViewStates.Visible;
                EmptyView.Visibility = ViewStates.Gone;

                coverageList.AddRange(ViewModel.Details);
            }

            // The adapter is notified in every case, including after only clearing, so stale rows
            // are dropped.
            myContentAdapter.NotifyDataSetChanged();

            // A non-null message that IsEmpty does not reject wins over both the list and the
            // empty view, and reuses the loading text view to show it.
            if (ViewModel.DisplayErrorMessage != null && !ViewModel.DisplayErrorMessage.IsEmpty())
            {
                ScrollView.Visibility = ViewStates.Gone;
                EmptyView.Visibility = ViewStates.Gone;

                LoadingMessageContainer.Visibility = ViewStates.Visible;
                LoadingMessage.Text = ViewModel.DisplayErrorMessage;
            }
        }

        /// <summary>
        /// Every handler added here is removed in CleanupBindings, so calling the pair more than
        /// once does not stack handlers.
        /// </summary>
        protected override void SetBindings()
        {
            base.SetBindings();

            SwipeRefresh.Refresh += OnRefreshingChange;
            myContentAdapter.RequirementClick += onRequirementClick;

            ViewModel.ShowCoverageIssues += OnShowCoverageIssues;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();

            SwipeRefresh.Refresh -= OnRefreshingChange;
            myContentAdapter.RequirementClick -= onRequirementClick;

            ViewModel.ShowCoverageIssues -= OnShowCoverageIssues;
        }

        /// <summary>
        /// The tapped coverage entry and requirement are passed on together so the view model can
        /// pick the matching issue set.
        /// </summary>
        private void onRequirementClick(object sender, CoverageElementAdapter.CoverageRequirementClickBundle clickBundle)
        {
            CoverageElementViewModel coverage = clickBundle.Coverage;
            CoverageElementViewModel.RequirementElementViewModel requirement = clickBundle.Requirement;

            ViewModel.ShowIssueSetCommand.Execute(coverage, requirement);
        }

        /// <summary>
        /// A manual sync runs only when the refresh view reports that it is refreshing.
        /// </summary>
        private void OnRefreshingChange(object sender, EventArgs e)
        {
            if (SwipeRefresh.Refreshing)
            {
                ViewModel.SyncDataCommand.Execute();
            }
        }

        /// <summary>
        /// The issue fragment is created through the host activity with its class name plus "TAG"
        /// as the tag, then takes this fragment's place in RootContentFrame and receives the
        /// navigation bundle from the view model.
        /// </summary>
        private void OnShowCoverageIssues(CoverageReportViewModel from, ReportJiraIssuesNavigation navBundle)
        {
            var fragment = (Activity as AppMainTabActivity).CreateFragment<JiraIssueFragment>(nameof(JiraIssueFragment) + "TAG");
            SelfReplace<ReportJiraIssuesTabViewModel>(fragment, Resource.Id.RootContentFrame, true, navBundle);
        }

        public void ToggleFavorite()
        {
            // Toggling is left to the view model; the favorite icon updates later, when the
            // IsFavorite notification reaches OnPropertyChanged.
            ViewModel.ToogleFavorite.Execute(false);
        }
    }
}
