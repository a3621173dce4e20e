/*
 * Hosts the app's main screen: a bottom navigation bar with four tabs, a user-profile drawer and
 * one content area whose root fragment is placed under the tag "CURRENTFRAGMENT". Selecting a tab
 * first tells AppMainTabsViewModel which tab is active. It then builds that tab's root fragment
 * through CreateFragment, which takes its view model from a ViewModelBackup kept per selected tab
 * index, and finally empties the back stack and replaces the content. The toolbar menu is rebuilt
 * from the interfaces the current fragment implements, and its search box feeds that fragment
 * through a 300 ms debounce timer. The drawer, the search item and the favorite item are kept in
 * fields so that DismissSearchInput, UpdateIsFavorite and OnSupportNavigateUp can act on them
 * later.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Autofac;
using Xray.Droid.Extensions;
using Xray.Droid.Services.Implementations.ViewModel;
using Xray.Droid.UI.Activities.Base;
using Xray.Droid.UI.Fragments;
using Xray.Droid.UI.Fragments.List;
using Xray.Droid.UI.Fragments.List.Selection;
using Xray.Droid.UI.Fragments.List.Tab;
using Xray.Droid.UI.Interfaces;
using Xray.Droid.UI.Views.Listeners;
using Xray.Droid.UI.Views.Wrappers.NavigationV;
using XrayCore;
using XrayCore.ViewModels.Tabs.Holder;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;
using AToolbar = Android.Support.V7.Widget.Toolbar;
using SearchView = Android.Support.V7.Widget.SearchView;
using Android.Content.PM;
using System.ComponentModel;
using XrayCore.ViewModels.Tabs.TabEntry.SubHolder;
using static Android.Support.Design.Widget.BottomNavigationView;
using Android.Text;
using System.Threading;

namespace Xray.Droid.UI.Activities
{
    /// <summary>
    /// Locked to portrait; AdjustPan pans the window instead of resizing the layout when the soft
    /// keyboard opens.
    /// </summary>
    [Activity(Label = "TesterTabActivity", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class AppMainTabActivity : BaseTabActivity<AppMainTabsViewModel,UserProfileViewModel>
    {

        #region Constants
        /// <summary>
        /// Keys for CreateFragment's switch. C# rejects duplicate case labels, so every string here
        /// must stay unique. A string value need not match its field name, as with
        /// AddSubTaskFragmentTAG.
        /// </summary>
        public const string ProjectFragmentTAG = "ProjectFragmentTAG";
        public const string ProjectVersionFragmentTAG = "ProjectVersionFragmentTAG";
        public const string TestPlanFragmentTAG = "TestPlanFragmentTAG";
        public const string TestExecutionFragmentTAG = "TestExecutionFragmentTAG";
        public const string TestRunFragmentTAG = "TestRunFragmentTAG";
        public const string MyTestRunsFragmentTAG = "MyRunsFragmentTag";
        public const string UserProfileTAG = "UserProfileTAG";
		public const string TestRunDetailedFragmentTAG = "TestRunDetailedFragmentTAG";
        public const string TestStepDetailedFragmentTAG = "TestStepDetailedFragmentTAG";
        public const string CreateDefectFragmentTAG = "CreateDefectFragmentTAG";
        public const string PickParentIssueFragmentTAG = "PickParentIssueFragmentTAG";
        public const string AddSubTaskFragmentTAG = "PickIssuesFragmentTAG";
        public const string TestStepsHolderFragmentTAG = "TestStepsHolderFragmentTAG";
        public const string PreconditionFragmentTAG = "PreconditionFragmentTAG";
        public const string DefectFragmentTAG = "DefectFragmentTAG";
        public const string GeneralIssueFragmentTAG = "GeneralIssueFragmentTAG";
        public const string ReportsTabFragmentTAG = "ReportsTabFragmentTAG";
        public const string CoverageReportFragmentTAG = "CoverageFragmentTAG";
        public const string JiraIssueFragmentTAG = "JiraIssueFragmentTAG";
        public const string ExecutionReportFragmentTAG = "ExecutionCoverageFragmentTAG";
        public const string DefectsFragmentTAG = "DefectsFragmentTAG";
        public const string ReportOptionsListFragmentTAG = "ReportOptionsListFragmentTAG";
        public const string GenerateReportFragmentTAG = "GenerateReportFragmentTAG";
        public const string PickTestPlanFragmentTAG = "PickTestPlanFragmentTAG";
        public const string GenerateExecutionReportFragmentTAG = "GenerateExecutionReportFragmentTAG";
		public const string TraceabilityReportFragmentTAG = "TraceabilityReportFragmentTAG";
		public const string FavoriteHostFragmentTAG = "FavoriteHostFragmentTAG";

        #endregion

        #region Variables / Properties
        /// <summary>
        /// Drawer holding the user profile navigation view; OnSupportNavigateUp opens or closes it
        /// from the left edge when the back stack is empty.
        /// </summary>
        public DrawerLayout Drawer;

        private FrameLayout fragmentHolder;
        private LinearLayout NavigationContainer;
        private NavigationView UserNavigationView;

        private BottomNavigationView navigationView;

        /// <summary>
        /// Set by OnCreateOptionsMenu to the search item when the current fragment enables search,
        /// and to null when a built menu has search disabled; DismissSearchInput collapses it.
        /// </summary>
        private IMenuItem ToolbarSearchItem;
        /// <summary>
        /// Set by OnCreateOptionsMenu when the favorite option is shown and cleared when a built
        /// menu hides it; UpdateIsFavorite refreshes its visibility and icon.
        /// </summary>
        private IMenuItem ToolbarFavoriteItem;

        /// <summary>
        /// One-shot timer that TriggerListSearch replaces on every query change, so only the last
        /// query within 300 ms reaches the fragment.
        /// </summary>
        private Timer searchDelayTimer;
        /// <summary>
        /// Looked up by tag on every access, so it follows each replace. It is null until the first
        /// replace transaction has actually run, because Commit only schedules the transaction.
        /// </summary>
        private Android.Support.V4.App.Fragment SelectedFragment => SupportFragmentManager.FindFragmentByTag("CURRENTFRAGMENT");

        /// <summary>
        /// Shows or hides the whole bottom bar container; usable only after OnCreate has found
        /// NavigationContainer.
        /// </summary>
        public ViewStates NavigationBarVisibility
        {
            get { return NavigationContainer.Visibility; }
            set { NavigationContainer.Visibility = value; }
        }
        #endregion

        #region Overridden Methods
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // BaseActivity.OnCreate creates the view model here, and SetNavigationItemTitle and
            // SpawnNavigationWrapper below both read it.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Activity_Base_Tabbed_Layout);
            navigationView = FindViewById<BottomNavigationView>(Resource.Id.MainNavigationView);
            fragmentHolder = FindViewById<FrameLayout>(Resource.Id.FrameLayout1);
            Drawer = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
            UserNavigationView = FindViewById<NavigationView>(Resource.Id.UserProfileNavigationView);
            NavigationContainer = FindViewById<LinearLayout>(Resource.Id.NavigationContainer);

            this.navigationView.SetShiftMode(false, false);
            // Titles come from the view model's tab list, so the view model and navigationView
            // must both exist before these calls.
            this.SetNavigationItemTitle(Resource.Id.favorites_tab_menu_item);
            this.SetNavigationItemTitle(Resource.Id.projects_tab_menu_item);
            this.SetNavigationItemTitle(Resource.Id.runs_tab_menu_item);
            this.SetNavigationItemTitle(Resource.Id.reports_tab_menu_item);

            // Needs UserNavigationView, found above. The wrapper gets its OnCreate from
            // CreateNavigationWrapper because base.OnCreate ran while NavigationWrapper was still
            // null.
            CreateNavigationWrapper();

            // Select the first tab
            this.ViewModel.SelectTabCommand.Execute(0, false);

            // Tab 0 is selected before the fragment is built because CreateFragment files the view
            // model under SelectedTabIndex. The favorites host becomes the first root, with no
            // back stack entry.
            var transaction = this.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.FrameLayout1, this.CreateFragment(FavoriteHostFragmentTAG), "CURRENTFRAGMENT");
            transaction.Commit();
        }


        /// <summary>
        /// Called from CreateNavigationWrapper; it binds the drawer's NavigationView to the
        /// UserProfileViewModel tab held by the main view model.
        /// </summary>
        protected override BaseNavigationViewWrapper<UserProfileViewModel> SpawnNavigationWrapper()
        {
            return new UserProfileNavigationWrapper(this, UserNavigationView, this.ViewModel.GetTabViewmodel<UserProfileViewModel>());
        }

        /// <summary>
        /// Maps a bottom-bar menu id to its tab view model type and uses that tab's position to
        /// index TabsTitles. Example: the reports item maps to AllProjectsViewModel; if
        /// GetIndexTabViewModel finds it at index 3, the title is TabsTitles[3]. An id that is
        /// missing from the menu is ignored.
        /// </summary>
        protected override void SetNavigationItemTitle(int menuId)
        {
            var navigationItem = navigationView.Menu.FindItem(menuId);
            if (navigationItem == null)
            {
                return;
            }

            Type tabType = null;
            string defaultTitleText = "NO_DEF_FOUND";

            switch (menuId)
            {
                case Resource.Id.favorites_tab_menu_item:
                    tabType = typeof(FavoritesTabViewModel);
                    break;
                case Resource.Id.reports_tab_menu_item:
                    tabType = typeof(AllProjectsViewModel);
                    break;
                case Resource.Id.projects_tab_menu_item:
                    tabType = typeof(ProjectTabViewModel);
                    break;
                case Resource.Id.runs_tab_menu_item:
                    tabType = typeof(RunsTabViewModel);
                    break;
            }

            var index = this.ViewModel.GetIndexTabViewModel(tabType);

            // -1 means the view model holds no tab of that type. The placeholder title is used
            // instead of indexing TabsTitles with -1.
            if (index == -1)
            {
                navigationItem.SetTitle(defaultTitleText);
                return;
            };

            string titleText = this.ViewModel.TabsTitles[index];
            navigationItem.SetTitle(titleText);
        }

        /// <summary>
        /// The toolbar items depend on which of IFilterListFragment, ISearchListFragment and
        /// IFavoriteFragment the current root fragment implements, and on whether that fragment
        /// enables each feature.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var selected = SelectedFragment;

            bool filtered = false;
            bool searchable = false;
            bool favoritable = false;

            IFilterListFragment filteredFragment = null;
            IFavoriteFragment favoritableFragment = null;

            if (selected is IFilterListFragment filteredList)
            {
                filteredFragment = filteredList;
                filtered = filteredFragment.IsFilterMenuEnabled;
            }
            if (selected is ISearchListFragment searchableList)
            {
                searchable = searchableList.IsSearchEnabled;
            }
            if (selected is IFavoriteFragment favoritableList)
            {
                favoritableFragment = favoritableList;
                favoritable = favoritableFragment.IsFavoriteEnabled;
            }

            // With no feature enabled, nothing is inflated and the default menu handling applies.
            if (!filtered && !searchable && !favoritable)
            {
                return base.OnCreateOptionsMenu(menu);
            }

            // One menu resource holds all three items; each item is shown or hidden below
            // according to its flag.
            MenuInflater.Inflate(Resource.Menu.toolbar_searchable, menu);
            var filterItem = menu.FindItem(Resource.Id.filter_option_icon);
            var searchItem = menu.FindItem(Resource.Id.SearchItemIcon);
            var favItem = menu.FindItem(Resource.Id.favorite_item);

            var iconColor = new Color(ContextCompat.GetColor(this, Resource.Color.icon_gray));
            searchItem.Icon.SetColor(iconColor);
            filterItem.Icon.SetColor(iconColor);
            favItem.Icon.SetColor(iconColor);

            filterItem.SetVisible(filtered);
            // The lambda captures filteredFragment, so a click goes to the fragment that was
            // current when the menu was built, not to a later one.
            filterItem.SetOnMenuItemClickListener(new MenuItemClickListener((menuItem) =>
            {
                filteredFragment.ShowFilterOptionsView();
                return true;
            }));

            searchItem.SetVisible(searchable);
            if (searchable)
            {
                // Kept so DismissSearchInput can collapse it. Every menu build wires both submit
                // and text change to TriggerListSearch.
                ToolbarSearchItem = searchItem;
                var searchView = searchItem.ActionView as SearchView;
                searchView.QueryTextSubmit += OnSearchTextSubmit;
                searchView.QueryTextChange += OnSearchTextChange;
            }
            else
            {
                ToolbarSearchItem = null;
            }

            favItem.SetVisible(favoritable);
            if (favoritable)
            {
                // The icon shows the fragment's state at build time. After ToggleFavorite the
                // handler reads IsFavorite again instead of just flipping the icon, so the icon
                // shows whatever state the fragment ended up in.
                var drawableId = favoritableFragment.IsFavorite ? Resource.Drawable.ic_favorite : Resource.Drawable.ic_not_favorite;
                ToolbarFavoriteItem = favItem;
                favItem.SetIcon(ContextCompat.GetDrawable(this, drawableId));
                favItem.SetOnMenuItemClickListener(new MenuItemClickListener((menuItem) =>
                {
                    favoritableFragment.ToggleFavorite();
                    var currentDrawableId = favoritableFragment.IsFavorite ? Resource.Drawable.ic_favorite : Resource.Drawable.ic_not_favorite;
                    menuItem.SetIcon(ContextCompat.GetDrawable(this, currentDrawableId));
                    return true;
                }));
            }
            else
            {
                ToolbarFavoriteItem = null;
            }

            // Returning true makes Android display the inflated menu.
            return true;
        }
        #endregion


        #region Bottom Navigation Controller
        /// <summary>
        /// Attached in SetBindings and removed in CleanupBindings, so it only runs between resume
        /// and pause.
        /// </summary>
        void OnNavigationItemSelected(object sender, NavigationItemSelectedEventArgs e)
        {
            Android.Support.V4.App.Fragment fragment = null;
            var selectedItem = navigationView.GetSelectedItem();
            Type tabType = null;
            // Tapping the tab that is already selected returns early, so it neither rebuilds the
            // fragment nor clears the back stack.
            if (e.Item.ItemId == selectedItem?.ItemId) return;
            // Each case selects its tab before calling CreateFragment, because CreateFragment
            // reads SelectedTabIndex to choose the per-tab view model backup.
            switch (e.Item.ItemId)
            {
                case Resource.Id.favorites_tab_menu_item:
                    tabType = typeof(FavoritesTabViewModel);
                    ViewModel.SelectTabCommand.Execute(this.ViewModel.GetIndexTabViewModel(tabType), false);
                    fragment = this.CreateFragment(FavoriteHostFragmentTAG);
                    break;
                case Resource.Id.reports_tab_menu_item:
                    tabType = typeof(AllProjectsViewModel);
                    ViewModel.SelectTabCommand.Execute(this.ViewModel.GetIndexTabViewModel(tabType), false);
                    fragment = this.CreateFragment(ReportsTabFragmentTAG);
                    break;
                case Resource.Id.projects_tab_menu_item:
                    tabType = typeof(ProjectTabViewModel);
                    ViewModel.SelectTabCommand.Execute(this.ViewModel.GetIndexTabViewModel(tabType), false);
                    // The project root is then reset: search is enabled, contents are cleared and
                    // no bundle is attached.
                    fragment = this.CreateFragment(ProjectFragmentTAG);
                    (fragment as ProjectFragment).EnableSearch = true;
                    (fragment as ProjectFragment).ClearContents();
                    (fragment as ProjectFragment).AttachBundle(null);

                    break;
                case Resource.Id.runs_tab_menu_item:
                    tabType = typeof(RunsTabViewModel);
                    ViewModel.SelectTabCommand.Execute(this.ViewModel.GetIndexTabViewModel(tabType), false);
                    fragment = this.CreateFragment(MyTestRunsFragmentTAG);
                    break;
            }
            // An unrecognised menu id leaves fragment null, and nothing changes.
            if (fragment != null)
            {
                int index = this.ViewModel.GetIndexTabViewModel(tabType);
                ViewModel.SelectTabCommand.Execute(index, false);

                // Flag 1 is FragmentManager.POP_BACK_STACK_INCLUSIVE. With a null name it pops
                // every back stack entry, and the second call also pops any entry named
                // "CURRENTFRAGMENT". Running both immediately and flushing pending transactions
                // means the replace below starts from an empty back stack.
                SupportFragmentManager.PopBackStackImmediate(null, 1);
                SupportFragmentManager.PopBackStackImmediate("CURRENTFRAGMENT", 1);
                SupportFragmentManager.ExecutePendingTransactions();
                var transaction = SupportFragmentManager.BeginTransaction();
                // The new root is not added to the back stack. Back from it therefore falls to the
                // default handling, and up toggles the drawer.
                transaction.Replace(Resource.Id.FrameLayout1, fragment, "CURRENTFRAGMENT");
                transaction.Commit();


            }
        }
        #endregion


    #region Fragment Controller

        /// <summary>
        /// Maps each tab index to one ViewModelBackup. A backup is created on first use, and
        /// nothing here removes it, so returning to a tab finds the same backup.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<int, ViewModelBackup> viewModelBackups = new System.Collections.Generic.Dictionary<int, ViewModelBackup>();

        /// <summary>
        /// Each tab keeps its own set of view models, created with the tab's first screen.
        /// </summary>
        TViewModel AcquireViewModel<TViewModel>(int tabIndex, string fragmentTag) where TViewModel : XrayCore.ViewModels.BaseViewModel
        {
            // Registration registers ViewModelBackup without SingleInstance, so in Autofac each
            // Resolve returns a new instance and no two tabs share one. Example: the first
            // fragment built while tab 2 is selected stores a backup under key 2, and later
            // fragments on tab 2 reuse it.
            if (!viewModelBackups.TryGetValue(tabIndex, out var backup))
                viewModelBackups[tabIndex] = backup = App.Container.Resolve<ViewModelBackup>();
            return backup.GetViewModel<TViewModel>(fragmentTag);
        }

        /// <summary>
        /// Maps a tag to a fragment class and its view model type, and ties the view model to the
        /// selected tab; an unknown tag returns null.
        /// </summary>
        public override Android.Support.V4.App.Fragment CreateFragment(string fragmentTag)
        {
            Android.Support.V4.App.Fragment fragment = null;
            // Read once, so the fragment built by this call belongs to whichever tab was selected
            // at call time.
            int curr = ViewModel.SelectedTabIndex;

            switch (fragmentTag)
            {
                case ProjectFragmentTAG:
                    fragment = new ProjectFragment(this.AcquireViewModel<ProjectTabViewModel>(curr, fragmentTag));
                    break;
                case ProjectVersionFragmentTAG:
                    fragment = new ProjectVersionFragment(this.AcquireViewModel<ProjectVersionTabViewModel>(curr, fragmentTag));
                    break;
                case TestPlanFragmentTAG:
                    fragment = new TestPlanFragment(this.AcquireViewModel<TestPlanTabViewModel>(curr, fragmentTag));
                    break;
                case TestExecutionFragmentTAG:
                    fragment = new TestExecutionFragment(this.AcquireViewModel<ExecutionTabViewModel>(curr, fragmentTag));
                    break;
                case TestRunFragmentTAG:
                    fragment = new TestRunFragment(this.AcquireViewModel<TestRunTabViewModel>(curr, fragmentTag));
                    break;
                case MyTestRunsFragmentTAG:
                    fragment = new MyRunsListFragment(this.AcquireViewModel<RunsTabViewModel>(curr, fragmentTag));
                    break;
                case UserProfileTAG:
                    fragment = new UserProfileFragment(this.AcquireViewModel<UserProfileViewModel>(curr, fragmentTag));
                    break;
                case TestRunDetailedFragmentTAG:
                    fragment = new TestRunDetailedFragment(this.AcquireViewModel<TestRunDetailViewModel>(curr, fragmentTag));
                    break;
                case TestStepDetailedFragmentTAG:
                    fragment = new TestStepDetailFragment(this.AcquireViewModel<TestStepDetailViewModel>(curr, fragmentTag));
                    break;
                case CreateDefectFragmentTAG:
                    fragment = new CreateDefectFragment(this.AcquireViewModel<CreateDefectViewModel>(curr, fragmentTag));
                    break;
                case PickParentIssueFragmentTAG:
                    fragment = new PickParentIssueFragment(this.AcquireViewModel<PickParentIssueViewModel>(curr, fragmentTag));
                    break;
                case AddSubTaskFragmentTAG:
                    fragment = new AddSubTaskFragment(this.AcquireViewModel<AddSubTaskViewModel>(curr, fragmentTag));
                    break;
                case TestStepsHolderFragmentTAG:
                    fragment = new TestStepsHolderFragment(this.AcquireViewModel<StepsHolderViewModel>(curr, fragmentTag));
                    break;
                case PreconditionFragmentTAG:
                    fragment = new PreConditionFragment(this.AcquireViewModel<PreConditionViewModel>(curr, fragmentTag));
                    break;
                case DefectFragmentTAG:
                    fragment = new DefectFragment(this.AcquireViewModel<DefectViewModel>(curr, fragmentTag));
                    break;
                case GeneralIssueFragmentTAG:
                    fragment = new GeneralIssueFragment(this.AcquireViewModel<GeneralIssueTabViewModel>(curr, fragmentTag));
                    break;
                case JiraIssueFragmentTAG:
                    fragment = new JiraIssueFragment(this.AcquireViewModel<ReportJiraIssuesTabViewModel>(curr, fragmentTag));
                    break;

                // Report screens; AllProjectsFragment is the root of the reports tab.
                case ReportsTabFragmentTAG:
                    fragment = new AllProjectsFragment(this.AcquireViewModel<AllProjectsViewModel>(curr, fragmentTag));
                    break;
                case CoverageReportFragmentTAG:
                    fragment = new CoverageReportFragment(this.AcquireViewModel<CoverageReportViewModel>(curr, fragmentTag));
                    break;
                case ExecutionReportFragmentTAG:
                    fragment = new ExecutionReportFragment(this.AcquireViewModel<ExecutionReportViewModel>(curr, fragmentTag));
                    break;
                case DefectsFragmentTAG:
                    fragment = new DefectsFragment(this.AcquireViewModel<DefectTabViewModel>(curr, fragmentTag));
                    break;
                case ReportOptionsListFragmentTAG:
                    fragment = new ReportOptionsListFragment(this.AcquireViewModel<ReportListTabViewModel>(curr, fragmentTag));
                    break;
                case GenerateReportFragmentTAG:
                    fragment = new GenerateReportFragment(this.AcquireViewModel<GenerateReportViewModel>(curr, fragmentTag));
                    break;
                case PickTestPlanFragmentTAG:
                    fragment = new PickTestPlanFragment(this.AcquireViewModel<PickTestPlanViewModel>(curr, fragmentTag));
                    break;
                case GenerateExecutionReportFragmentTAG:
                    fragment = new GenerateExecutionReportFragment(this.AcquireViewModel<GenerateExecutionsReportViewModel>(curr, fragmentTag));
                    break;
                case TraceabilityReportFragmentTAG:
                    fragment = new TraceabilityReportFragment(this.AcquireViewModel<TraceabilityReportViewModel>(curr, fragmentTag));
                    break;

                // Root of the favorites tab, also used as the first screen in OnCreate.
                case FavoriteHostFragmentTAG:
                    fragment = new FavoriteHostFragment(this.AcquireViewModel<FavoritesTabViewModel>(curr,fragmentTag));
                    break;

            }

            return fragment;
        }

        /// <summary>
        /// Returns null for an unknown tag and also when the built fragment is not a TFragment,
        /// because of the as cast.
        /// </summary>
        public override TFragment CreateFragment<TFragment>(string fragmentTag)
        {
            return CreateFragment(fragmentTag) as TFragment;
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Collapses the toolbar search view; does nothing while ToolbarSearchItem is null.
        /// </summary>
        public override void DismissSearchInput()
        {
            ToolbarSearchItem?.CollapseActionView();
        }

        /// <summary>
        /// Refreshes the toolbar favorite item from the current fragment without rebuilding the
        /// menu. If the fragment is not an IFavoriteFragment, the item is hidden and gets the
        /// not-favorite icon.
        /// </summary>
        public override void UpdateIsFavorite()
        {
            var selected = SelectedFragment;

            bool favoritable = false;
            bool favorite = false;

            IFavoriteFragment favoritableFragment = null;

            if (selected is IFavoriteFragment favoritableList)
            {
                favoritableFragment = favoritableList;
                favoritable = favoritableFragment.IsFavoriteEnabled;
                favorite = favoritableFragment.IsFavorite;
            }
            var drawableId = favorite ? Resource.Drawable.ic_favorite : Resource.Drawable.ic_not_favorite;

            // Null-conditional because the item exists only after a menu showing the favorite
            // option has been built.
            ToolbarFavoriteItem?.SetVisible(favoritable);
            ToolbarFavoriteItem?.SetIcon(ContextCompat.GetDrawable(this, drawableId));

        }
        #endregion

        public override void OnBackPressed()
        {
            // The current DomainFragment gets the first chance to handle back. The activity's
            // default back handling runs only when that returns false, or when the current
            // fragment is missing or is not a DomainFragment.
            if (!((SelectedFragment as Xray.Droid.UI.Fragments.Base.DomainFragment)?.OnBackPressed() ?? false))
                base.OnBackPressed();
        }

        public override bool OnSupportNavigateUp()
        {
            // With an empty back stack, up toggles the left drawer. Otherwise it pops one entry
            // and runs it at once, so SelectedFragment is already current on return. The event is
            // reported as handled in both cases.
            if (SupportFragmentManager.BackStackEntryCount == 0)
            {
                if (Drawer.IsDrawerOpen((int) GravityFlags.Left))
                {
                    Drawer.CloseDrawer((int)GravityFlags.Left);
                }
                else
                {
                    Drawer.OpenDrawer((int)GravityFlags.Left);
                }
            }
            else
            {
                
                SupportFragmentManager.PopBackStack();
                SupportFragmentManager.ExecutePendingTransactions();
            }
            return true;
            
        }

        /// <summary>
        /// Submit and every text change go through the same debounce.
        /// </summary>
        private void OnSearchTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            var constraint = e.Query;
            this.TriggerListSearch(constraint);
        }

        private void OnSearchTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            var constraint = e.NewText;
            this.TriggerListSearch(constraint);
        }

        /// <summary>
        /// Each call stops and disposes the previous timer and starts a one-shot 300 ms timer (the
        /// period is Infinite). Example: typing "a" and then "b" 100 ms later cancels the timer for
        /// "a", and 300 ms after "b" the fragment receives "ab".
        /// </summary>
        private void TriggerListSearch(string constraint)
        {
            this.searchDelayTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            this.searchDelayTimer?.Dispose();
            this.searchDelayTimer = new Timer((callback) =>
            {
                // Timer callbacks run on a thread-pool thread, so the fragment update is sent to
                // the UI thread. The fragment is looked up when the timer fires, not when the text
                // changed.
                this.RunOnUiThread(() =>
                {
                    if (this.SelectedFragment is ISearchListFragment searchableFragment)
                    {
                        searchableFragment.SearchConstraint = constraint;
                    }
                });
            }, null, 300, Timeout.Infinite);
        }

        /// <summary>
        /// Required by BaseActivity, which attaches it to ViewModel.PropertyChanged while the
        /// activity is resumed; both listed properties fall through without any action.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(this.ViewModel.SelectedTab):
                    break;
                case nameof(this.ViewModel.Tabs):
                    break;
            }
        }

        protected override void SetBindings()
        {
            // Called from BaseActivity.OnResume. CleanupBindings, called from OnPause, must remove
            // the same handler so that resuming again does not subscribe it twice.
            base.SetBindings();
            this.navigationView.NavigationItemSelected += OnNavigationItemSelected;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            this.navigationView.NavigationItemSelected -= OnNavigationItemSelected;
        }

        protected override AppMainTabsViewModel CreateViewModel()
        {
            // Called once from BaseActivity.OnCreate; the instance comes from the app's Autofac
            // container.
            var vm = App.Container.Resolve<AppMainTabsViewModel>();
            return vm;
        }
    }
}
