/*
 * Hosts three favourites lists (reports, test plans, executions) as swipeable tabs under a
 * toolbar, and keeps the pager's page and the view model's SelectedSubTabIndex in step in both
 * directions. OnCreateView sets up the toolbar, creates the child fragments and builds the pager
 * adapter. SetBindings uses the child fields, so it needs OnCreateView to have run first. When a
 * child raises OnNavigation, the type of the bundle picks a detail fragment from the activity, and
 * that fragment replaces this host in its frame layout.
 */
#region

using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Fragment = Android.Support.V4.App.Fragment;

using V4 = Android.Support.V4.View;
using DrawerLayout = Android.Support.V4.Widget.DrawerLayout;
using System.ComponentModel;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Fragments.Base;
using XrayCore.ViewModels.Tabs.TabEntry.SubHolder;
using Xray.Droid.UI.Adapters.ViewPager;
using Xray.Droid.UI.Fragments.List.Tab;
using Xray.Droid.Extensions;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Tabs.TabEntry;
using XrayCore.ViewModels.Tabs.ListViewModel;
using Xray.Droid.UI.Interfaces;

#endregion

namespace Xray.Droid.UI.Fragments
{
    public class FavoriteHostFragment : BaseFragment<FavoritesTabViewModel>
    {
        private Android.Support.V7.Widget.Toolbar Toolbar;
        private ActionBar ActionBar;
        private V4.ViewPager ViewPager;
        
        private Android.Support.Design.Widget.TabLayout TabLayout;
        private ViewPagerAdapter ViewPagerAdapter;

        /// <summary>
        /// Child fragments indexed by tab position. Each slot is filled once per host instance and
        /// reused when the view is rebuilt, so the children and their tab view models outlive a
        /// view recreation.
        /// </summary>
        private readonly Fragment[] HeldFragments = new Fragment[3];
        /// <summary>
        /// These typed references point at the same children as HeldFragments and exist so their
        /// OnNavigation events can be subscribed and unsubscribed.
        /// </summary>
        private FavoriteReportsFragment favoriteReportsFrag;
        private FavoritePlansFragment favoritePlansFrag;
        private FavoriteExecutionsFragment favoriteExecsFrag;

        public FavoriteHostFragment(FavoritesTabViewModel viewModel) : base(viewModel) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_swipeview_host, container, false);
            Toolbar = view.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.frag_swipeHost_toolbar);
            ViewPager = view.FindViewById<V4.ViewPager>(Resource.Id.frag_swipeHost_vewPager);
            TabLayout = view.FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.frag_swipeHost_tabLayout);

            var activity = Activity as AppMainTabActivity;
            activity.SetSupportActionBar(Toolbar);
            ActionBar = activity.SupportActionBar;
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            
            // The drawer toggle is attached and synced only when BackStackDepth is 0. At any other
            // depth the up arrow enabled above is left as it is.
            if(BackStackDepth == 0)
            {
                var toggle = new ActionBarDrawerToggle(activity, activity.Drawer, 0, 0);
                activity.Drawer.AddDrawerListener(toggle);
                toggle.SyncState();
            }

            Toolbar.Title = ActionBar.Title = ViewModel.Title;
            
            // Each index here matches the tab view model index and the pager position. For
            // example, slot 1 holds the plans fragment built from GetTabViewModel(1), so it shows
            // as the second tab.
            if(HeldFragments[0] is null)
            {
                HeldFragments[0] = favoriteReportsFrag = new FavoriteReportsFragment(ViewModel.GetTabViewModel<FavoriteReportsTabViewModel>(0));
            }
            if (HeldFragments[1] is null)
            {
                HeldFragments[1] = favoritePlansFrag = new FavoritePlansFragment(ViewModel.GetTabViewModel<FavoriteTestPlanTabViewModel>(1));
            }
            if (HeldFragments[2] is null)
            {
                HeldFragments[2] = favoriteExecsFrag = new FavoriteExecutionsFragment(ViewModel.GetTabViewModel<FavoriteExecutionsTabViewModel>(2));
            }
            // A new adapter is built on each view creation over the kept fragments, and the tab
            // titles are looked up by index through GetHomeTabTitle.
            ViewPagerAdapter = new ViewPagerAdapter(ChildFragmentManager, index => ViewModel.GetHomeTabTitle(index), HeldFragments);
            
            ViewPager.Adapter = ViewPagerAdapter;
            TabLayout.SetupWithViewPager(ViewPager, true);
            return view;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // Each handler added here is removed in CleanupBindings, which keeps subscriptions
            // from piling up across bind cycles.
            ViewPager.PageSelected += OnPageSelected;
            favoriteReportsFrag.OnNavigation += OnSubFragNavigate;
            favoritePlansFrag.OnNavigation += OnSubFragNavigate;
            favoriteExecsFrag.OnNavigation += OnSubFragNavigate;
        }
        
        protected override void CleanupBindings()
        {
            ViewPager.PageSelected -= OnPageSelected;
            favoriteReportsFrag.OnNavigation -= OnSubFragNavigate;
            favoritePlansFrag.OnNavigation -= OnSubFragNavigate;
            favoriteExecsFrag.OnNavigation -= OnSubFragNavigate;
            base.CleanupBindings();
        }

        /// <summary>
        /// Turns a user swipe into SelectSubTabCommand. The index check stops a loop: when the view
        /// model moves the pager, PageSelected fires with the index already selected, so the
        /// command is not run again.
        /// </summary>
        private void OnPageSelected(object sender, V4.ViewPager.PageSelectedEventArgs args)
        {
            var position = args.Position;
            if (ViewModel.SelectedSubTabIndex != position)
            {
                ViewModel.SelectSubTabCommand.Execute(position);
            }
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Title):
                    Toolbar.Title = ActionBar.Title = ViewModel.Title;
                    break;
                case nameof(ViewModel.SelectedSubTabIndex):
                    // This is the reverse guard. The pager is moved only when it is not already on
                    // the selected index, so a page change that began in OnPageSelected is not
                    // reapplied.
                    if(ViewPager.CurrentItem != ViewModel.SelectedSubTabIndex)
                    {
                        ViewPager.SetCurrentItem(ViewModel.SelectedSubTabIndex, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Tests the bundle type in a fixed order and opens the matching detail fragment, which the
        /// activity creates from a tag string. The typed bundle is handed to SelfReplace together
        /// with the host's frame layout id. A bundle that matches none of the five types is
        /// ignored.
        /// </summary>
        private void OnSubFragNavigate(object sender, NavigationBundle navBundle)
        {
            if(navBundle is TestRunNavigation testRunNav)
            {
                var testRunFrag = (Activity as AppMainTabActivity).CreateFragment("TestRunFragmentTAG") as TestRunFragment;
                SelfReplace(testRunFrag, Resource.Id.frag_swipeHost_FrameLayout, true, testRunNav);
            }
            else if (navBundle is TestExecutionNavigation testExecNav)
            {
                var testRunFrag = (Activity as AppMainTabActivity).CreateFragment("TestExecutionFragmentTAG") as TestExecutionFragment;
                SelfReplace(testRunFrag, Resource.Id.frag_swipeHost_FrameLayout, true, testExecNav);
            }
            else if (navBundle is TraceabilityReportNavigation traceNav)
            {
                var trackeFrag = (Activity as AppMainTabActivity).CreateFragment("TraceabilityReportFragmentTAG") as TraceabilityReportFragment;
                SelfReplace(trackeFrag, Resource.Id.frag_swipeHost_FrameLayout, true, traceNav);
            }
            else if (navBundle is CoverageReportNavigation coveNav)
            {
                var coveFrag = (Activity as AppMainTabActivity).CreateFragment("CoverageFragmentTAG") as CoverageReportFragment;
                SelfReplace(coveFrag, Resource.Id.frag_swipeHost_FrameLayout, true, coveNav);
            }
            else if (navBundle is ExecutionReportNavigation execNav)
            {
                var excFrag = (Activity as AppMainTabActivity).CreateFragment("ExecutionCoverageFragmentTAG") as ExecutionReportFragment;
                SelfReplace(excFrag, Resource.Id.frag_swipeHost_FrameLayout, true, execNav);
            }
        }
    }
}
