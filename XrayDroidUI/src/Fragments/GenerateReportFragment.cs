/*
 * Binds a report-generation form to its GenerateReportViewModel. OnCreateView finds every widget,
 * makes the toolbar the activity's action bar, wraps four local lists in spinner adapters and
 * copies the view-model's current texts and state into the views. After that, OnPropertyChanged
 * pushes each view-model change into the matching text, list, selection or visibility. The
 * handlers attached in SetBindings send user actions back as view-model commands. The view-model's
 * Show events swap this fragment for a report preview or a test plan picker through SelfReplace.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;


using Xray.Droid.UI.Views;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Adapters.Spinner;

using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using XrayCore.ViewModels.Tabs.TabEntry;

using ActionBar = Android.Support.V7.App.ActionBar;

namespace Xray.Droid.UI.Fragments
{
    /// <summary>
    /// Every widget field is null until OnCreateView assigns it. OnResume, OnPropertyChanged and
    /// all event handlers use these fields without null checks, so they depend on OnCreateView
    /// having run first.
    /// </summary>
    public class GenerateReportFragment : BaseFragment<GenerateReportViewModel>
    {
        private ActionBar ActionBar;
        private CreateToolbar Toolbar;
        private XraySwipeRefresh RefreshView;
        private NestedScrollView ScrollView;
        private ExpandableTitleEntryView ScopeEntryView;
        private TextView ScopeTitle;
        private Spinner ScopeSpinner;
        private LinearLayout VersionContainer;
        private TextView VersionTitle;
        private Spinner VersionSpinner;
        private LinearLayout TestPlanContainer;
        private TextView TestPlanTitle;
        private TextView TestPlanSelection;
        private TextView EnvironmentTitle;
        private Spinner EnvironemntSpinner;
        private ExpandableTitleEntryView FilterEntryView;
        private TextView FixVersionTitle;
        private Spinner FixVersionSpinner;
        private Button GenerateBtn;

        /// <summary>
        /// The adapters which the elements are bound to within the spinners.
        /// </summary>
        private ReportScopeAdapter ReportScopeAdapter;
        /// <summary>
        /// Both version spinners use FixVersionAdapter, but each has its own list, so the scope
        /// version and the fix version are chosen independently.
        /// </summary>
        private FixVersionAdapter ScopeVersionAdapter;
        private FixVersionAdapter FixVersionAdapter;
        private ProjectEnvironmentAdapter EnvironmentAdapter;

        /// <summary>
        /// The entries which the data from each field is stored.
        /// </summary>
        private List<ReportScopeElementViewModel> ReportScopes = new List<ReportScopeElementViewModel>();
        /// <summary>
        /// Each list is created once with the fragment and passed by ref to its adapter in
        /// OnCreateView. OnPropertyChanged only clears and refills a list and never assigns a new
        /// one, so the adapter and the selection handlers always read the same list object.
        /// </summary>
        private List<ProjectVersionElementViewModel> ScopeVersions = new List<ProjectVersionElementViewModel>();
        private List<ProjectVersionElementViewModel> FixVersions = new List<ProjectVersionElementViewModel>();
        private List<ProjectEnvironmentElementViewModel> Environments = new List<ProjectEnvironmentElementViewModel>();

        /// <summary>
        /// Default constructor which sets up the fragment to only accept specific data within the view-model.
        /// </summary>
        /// <param name="viewModel"></param>
        public GenerateReportFragment(GenerateReportViewModel viewModel)
            : base(viewModel)
        { }

        /// <summary>
        /// The function which inflates the fragment with the view.
        /// </summary>
        /// <param name="inflater"></param>
        /// <param name="container"></param>
        /// <param name="savedInstanceState"></param>
        /// <returns>An inflated view to represent the section.</returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to
            // container itself. Attaching it here as well would add it twice.
            View fragment = inflater.Inflate(Resource.Layout.fragment_generate_report, container, false);
            Toolbar = fragment.FindViewById<CreateToolbar>(Resource.Id.expandable_toolbar);
            RefreshView = fragment.FindViewById<XraySwipeRefresh>(Resource.Id.refresh_view);
            ScrollView = fragment.FindViewById<NestedScrollView>(Resource.Id.scroll_view);

            ScopeEntryView = fragment.FindViewById<ExpandableTitleEntryView>(Resource.Id.scope_expansion_view);
            ScopeTitle = fragment.FindViewById<TextView>(Resource.Id.report_scope_title);
            ScopeSpinner = fragment.FindViewById<Spinner>(Resource.Id.scope_spinner);

            VersionContainer = fragment.FindViewById<LinearLayout>(Resource.Id.scope_version_container);
            VersionTitle = fragment.FindViewById<TextView>(Resource.Id.version_title);
            VersionSpinner = fragment.FindViewById<Spinner>(Resource.Id.version_spinner);

            TestPlanContainer = fragment.FindViewById<LinearLayout>(Resource.Id.test_plan_container);
            TestPlanTitle = fragment.FindViewById<TextView>(Resource.Id.test_plan_title);
            TestPlanSelection = fragment.FindViewById<TextView>(Resource.Id.test_plan_selection);

            EnvironmentTitle = fragment.FindViewById<TextView>(Resource.Id.environment_title);
            EnvironemntSpinner = fragment.FindViewById<Spinner>(Resource.Id.environemnt_spinner);

            FilterEntryView = fragment.FindViewById<ExpandableTitleEntryView>(Resource.Id.filter_expansion_view);
            FixVersionTitle = fragment.FindViewById<TextView>(Resource.Id.apply_to_version_title);
            FixVersionSpinner = fragment.FindViewById<Spinner>(Resource.Id.apply_to_version_spinner);

            GenerateBtn = fragment.FindViewById<Button>(Resource.Id.generate_btn);

            // The host activity is cast to AppMainTabActivity and given the toolbar as its support
            // action bar. ActionBar is then read back from the activity so that titles can be set
            // on it as well as on the toolbar.
            AppMainTabActivity mainActivity = Activity as AppMainTabActivity;
            mainActivity.SetSupportActionBar(Toolbar);

            ActionBar = mainActivity.SupportActionBar;
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // The adapters are built while the lists are still empty. They show items only after a
            // list notification refills a list and calls NotifyDataSetChanged.
            ReportScopeAdapter = new ReportScopeAdapter(Context, ref ReportScopes);
            ScopeVersionAdapter = new FixVersionAdapter(Context, ref ScopeVersions);
            FixVersionAdapter = new FixVersionAdapter(Context, ref FixVersions);
            EnvironmentAdapter = new ProjectEnvironmentAdapter(Context, ref Environments);

            // The title goes to both the toolbar and the action bar, just as in the Title case of
            // OnPropertyChanged, so the two never differ.
            Toolbar.Title = ActionBar.Title = ViewModel.Title;

            ScopeEntryView.Title = ViewModel.ScopeTitle;
            FilterEntryView.Title = ViewModel.FilterTitle;

            // The toolbar's create action carries the reset text, and its click runs the reset
            // command through OnResetConstraints.
            Toolbar.CreateText = ViewModel.ResetTitle;
            ScopeTitle.Text = ViewModel.ReportScopeTitle;
            VersionTitle.Text = ViewModel.ScopeVersionTitle;
            TestPlanTitle.Text = ViewModel.TestPlanTitle;
            TestPlanSelection.Text = ViewModel.TestPlanSelectedValueTitle;
            EnvironmentTitle.Text = ViewModel.EnvironmentTitle;
            FixVersionTitle.Text = ViewModel.FixVersionTitle;
            GenerateBtn.Text = ViewModel.GenerateReportTitle;

            ScopeSpinner.Adapter = ReportScopeAdapter;
            VersionSpinner.Adapter = ScopeVersionAdapter;
            FixVersionSpinner.Adapter = FixVersionAdapter;
            EnvironemntSpinner.Adapter = EnvironmentAdapter;

            // State already on the view-model when the view is built is copied here directly.
            // Later changes arrive through OnPropertyChanged.
            GenerateBtn.Enabled = ViewModel.CanCreate;
            // The lists are all filled by the first sync, so none is there before it. Once they
            // are, each list and selection is copied as its change notification would.
            if (ViewModel.ReportScopes != null)
                foreach (var property in new[] { "ReportScopes", "ScopeVersions", "FixVersions", "Environments",
                    "SelectedReportScopeIndex", "SelectedScopeVersionIndex", "SelectedFixVersionIndex", "SelectedEnvironmentIndex" })
                    OnPropertyChanged(ViewModel, new System.ComponentModel.PropertyChangedEventArgs(property));
            // Applies the current mode so that only one of the scope version row and the test plan
            // row shows from the start.
            UpdateSelectionType();

            return fragment;
        }

        public override void OnResume()
        {
            base.OnResume();
            // CanReset is read again on every resume, not only when its change notification
            // arrives.
            Toolbar.EnableCreation = ViewModel.CanReset;
        }

        /// <summary>
        /// Each case copies one view-model property into its view, and names not listed are
        /// ignored. The list cases refill the local list because the adapters hold that list, and
        /// NotifyDataSetChanged then redraws the spinner. List.AddRange throws on null, so each
        /// list property must be non-null whenever its notification is raised.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsBusy":
                    {
                        RefreshView.Refreshing = ViewModel.IsBusy;
                        break;
                    }
                case "Title":
                    {
                        Toolbar.Title = ActionBar.Title = ViewModel.Title;
                        break;
                    }
                case "ScopeTitle":
                    {
                        ScopeEntryView.Title = ViewModel.ScopeTitle;
                        break;
                    }
                case "FilterTitle":
                    {
                        FilterEntryView.Title = ViewModel.FilterTitle;
                        break;
                    }
                case "ReportScopeTitle":
                    {
                        ScopeTitle.Text = ViewModel.ReportScopeTitle;
                        break;
                    }
                case "ScopeVersionTitle":
                    {
                        VersionTitle.Text = ViewModel.ScopeVersionTitle;
                        break;
                    }
                case "EnvironmentTitle":
                    {
                        EnvironmentTitle.Text = ViewModel.EnvironmentTitle;
                        break;
                    }
                case "TestPlanTitle":
                    {
                        TestPlanTitle.Text = ViewModel.TestPlanTitle;
                        break;
                    }
                case "TestPlanSelectedValueTitle":
                    {
                        TestPlanSelection.Text = ViewModel.TestPlanSelectedValueTitle;
                        break;
                    }
                case "FixVersionTitle":
                    {
                        FixVersionTitle.Text = ViewModel.FixVersionTitle;
                        break;
                    }
                case "GenerateReportTitle":
                    {
                        GenerateBtn.Text = ViewModel.GenerateReportTitle;
                        break;
                    }
                case "ScopeVersions":
                    {
                        ScopeVersions.Clear();
                        ScopeVersions.AddRange(ViewModel.ScopeVersions);
                        ScopeVersionAdapter.NotifyDataSetChanged();
                        break;
                    }
                case "FixVersions":
                    {
                        FixVersions.Clear();
                        FixVersions.AddRange(ViewModel.FixVersions);
                        FixVersionAdapter.NotifyDataSetChanged();
                        break;
                    }
                case "Environments":
                    {
                        Environments.Clear();
                        Environments.AddRange(ViewModel.Environments);
                        EnvironmentAdapter.NotifyDataSetChanged();
                        break;
                    }
                case "ReportScopes":
                    {
                        ReportScopes.Clear();
                        ReportScopes.AddRange(ViewModel.ReportScopes);
                        ReportScopeAdapter.NotifyDataSetChanged();
                        break;
                    }
                case "SelectedScopeVersionIndex":
                    {
                        // Setting a spinner's selection from code can raise ItemSelected, which
                        // reaches OnVersionSelected. The index check there sees the same index and
                        // does not run the command again. The same holds for the other three
                        // Selected cases.
                        VersionSpinner.SetSelection(ViewModel.SelectedScopeVersionIndex);
                        break;
                    }
                case "SelectedFixVersionIndex":
                    {
                        FixVersionSpinner.SetSelection(ViewModel.SelectedFixVersionIndex);
                        break;
                    }
                case "SelectedEnvironmentIndex":
                    {
                        EnvironemntSpinner.SetSelection(ViewModel.SelectedEnvironmentIndex);
                        break;
                    }
                case "SelectedReportScopeIndex":
                    {
                        ScopeSpinner.SetSelection(ViewModel.SelectedReportScopeIndex);
                        break;
                    }
                // Keeps the generate button usable only while the view-model allows a report to be
                // created.
                case "CanCreate":
                    {
                        GenerateBtn.Enabled = ViewModel.CanCreate;
                        break;
                    }
                // Switching mode swaps which of the version and test plan rows is shown.
                case "IsTestPlanMode":
                    {
                        UpdateSelectionType();
                        break;
                    }
                case "CanReset":
                    {
                        Toolbar.EnableCreation = ViewModel.CanReset;
                        break;
                    }
            }
        }

        protected override void SetBindings()
        {
            // Every handler added here is removed in CleanupBindings. Both methods must list the
            // same handlers, or one could be attached twice or stay attached to a view-model this
            // fragment no longer shows.
            base.SetBindings();

            Toolbar.OnCreateClick += OnResetConstraints;
            ScopeSpinner.ItemSelected += OnScopeSelected;
            VersionSpinner.ItemSelected += OnVersionSelected;
            FixVersionSpinner.ItemSelected += OnFixVersionSelected;
            EnvironemntSpinner.ItemSelected += OnEnvironmentSelected;
            TestPlanSelection.Click += OnTestPlanSelected;
            GenerateBtn.Click += OnGenerateClick;

            RefreshView.RefrehsingChange += OnRefreshChange;
            RefreshView.Refresh += OnRefresh;

            // Navigation is driven by these view-model events, so a report or the picker can open
            // only while the bindings are set.
            ViewModel.ShowTestReport += OnShowTestReport;
            ViewModel.ShowPickTestPlan += OnShowPickTestPlan;
            ViewModel.ShowCoverageReport += OnShowCoverageReport;
            ViewModel.ShowTraceabilityReport += OnShowTraceability;
        }

        protected override void CleanupBindings()
        {
            // Undoes SetBindings, one for one.
            base.CleanupBindings();

            Toolbar.OnCreateClick -= OnResetConstraints;
            ScopeSpinner.ItemSelected -= OnScopeSelected;
            VersionSpinner.ItemSelected -= OnVersionSelected;
            FixVersionSpinner.ItemSelected -= OnFixVersionSelected;
            EnvironemntSpinner.ItemSelected -= OnEnvironmentSelected;
            TestPlanSelection.Click -= OnTestPlanSelected;
            GenerateBtn.Click -= OnGenerateClick;

            RefreshView.RefrehsingChange -= OnRefreshChange;
            RefreshView.Refresh -= OnRefresh;

            ViewModel.ShowTestReport -= OnShowTestReport;
            ViewModel.ShowPickTestPlan -= OnShowPickTestPlan;
            ViewModel.ShowCoverageReport -= OnShowCoverageReport;
            ViewModel.ShowTraceabilityReport -= OnShowTraceability;
        }

        /// <summary>
        /// Switches the visible fields depending on what type of selection is active for the view-model.
        /// </summary>
        private void UpdateSelectionType()
        {
            // In test plan mode the test plan picker replaces the scope version row. Gone, rather
            // than Invisible, makes the hidden row take no space in the layout.
            if (ViewModel.IsTestPlanMode)
            {
                VersionContainer.Visibility = ViewStates.Gone;
                TestPlanContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                VersionContainer.Visibility = ViewStates.Visible;
                TestPlanContainer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The button is enabled only while CanCreate is true, as set in OnCreateView and in the
        /// CanCreate case.
        /// </summary>
        private void OnGenerateClick(object senderButton, EventArgs clickArgs) => ViewModel.GenerateCommand.Execute();

        /// <summary>
        /// A tap on the selection text runs PickTestPlanCommand. The view-model then raises
        /// ShowPickTestPlan, which opens the picker through OnShowPickTestPlan.
        /// </summary>
        private void OnTestPlanSelected(object senderTextView, EventArgs clickArgs) => ViewModel.PickTestPlanCommand.Execute();
        /// <summary>
        /// Reached from the toolbar's create action, which is labelled with the reset text and
        /// enabled by CanReset.
        /// </summary>
        private void OnResetConstraints(object senderToolbar, EventArgs eventArgs) => ViewModel.ResetReportParametersCommand.Execute();

        private void OnScopeSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // e.Position indexes the spinner's adapter, which reads ReportScopes, so it also
            // indexes that list. For example, with three scopes and SelectedReportScopeIndex 1, a
            // user pick of position 2 runs SetReportScopeCommand with ReportScopes[2]. A
            // SetSelection(1) from OnPropertyChanged gives position 1, matches, and runs nothing.
            int itemIndex = e.Position;

            // Ensure that the selected item is not already selected.
            ReportScopeElementViewModel current = ReportScopes[itemIndex];
            if (itemIndex != ViewModel.SelectedReportScopeIndex)
            {
                ViewModel.SetReportScopeCommand.Execute(current);
            }
        }

        private void OnVersionSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Same pattern as OnScopeSelected: the position indexes ScopeVersions, and the command
            // runs only when it differs from SelectedScopeVersionIndex.
            int itemIndex = e.Position;

            // Ensure that the selected item is not already selected.
            ProjectVersionElementViewModel current = ScopeVersions[itemIndex];
            if (itemIndex != ViewModel.SelectedScopeVersionIndex)
            {
                ViewModel.SetScopeVersionCommand.Execute(current);
            }
        }

        private void OnFixVersionSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The position indexes FixVersions, the list behind FixVersionSpinner. Echoes of
            // SetSelection from SelectedFixVersionIndex match and are skipped.
            int itemIndex = e.Position;

            // Ensure that the selected item is not already selected.
            ProjectVersionElementViewModel current = FixVersions[itemIndex];
            if (itemIndex != ViewModel.SelectedFixVersionIndex)
            {
                ViewModel.SetFixVersionCommand.Execute(current);
            }
        }

        private void OnEnvironmentSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The position indexes Environments, the list behind EnvironemntSpinner. The command
            // runs only for a position other than SelectedEnvironmentIndex.
            int itemIndex = e.Position;

            // Ensure that the selected item is not already selected.
            ProjectEnvironmentElementViewModel current = Environments[itemIndex];
            if (itemIndex != ViewModel.SelectedEnvironmentIndex)
            {
                ViewModel.SetEnvironmentCommand.Execute(current);
            }
        }

        /// <summary>
        /// Pulling down the refresh view starts a sync. The spinner indicator then follows IsBusy
        /// through the IsBusy case of OnPropertyChanged.
        /// </summary>
        private void OnRefresh(object sender, EventArgs refreshArgs) => ViewModel.SyncDataCommand.Execute();

        /// <summary>
        /// Brings the view back to the top of the page when a refresh is not busy.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="isRefreshing"></param>
        private void OnRefreshChange(object sender, bool isRefreshing)
        {
            // The event fires both when refreshing starts and when it ends. Only the end, with
            // isRefreshing false, scrolls to the top.
            if (!isRefreshing)
            {
                ScrollView.ScrollTo(0, 0);
            }
        }

        /// <summary>
        /// Navigates to the traceability report preview.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="navBundle"></param>
        private void OnShowTraceability(GenerateReportViewModel from, TraceabilityReportNavigation navBundle)
        {
            // The target fragment is fetched from the activity by tag and cast to its type. It is
            // then passed to SelfReplace with the navigation bundle, the number 2131230778 and
            // true, the same arguments that all four Show handlers pass.
            TraceabilityReportFragment fragment = (Activity as AppMainTabActivity).CreateFragment("TraceabilityReportFragmentTAG") as TraceabilityReportFragment;
            SelfReplace(fragment, 2131230778, true, navBundle);
        }

        /// <summary>
        /// Navigates to the coverage report preview.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="navBundle"></param>
        private void OnShowCoverageReport(GenerateReportViewModel from, CoverageReportNavigation navBundle)
        {
            // Same steps as OnShowTraceability, but with the coverage fragment's tag and the
            // coverage navigation bundle.
            CoverageReportFragment fragment = (Activity as AppMainTabActivity).CreateFragment("CoverageFragmentTAG") as CoverageReportFragment;
            SelfReplace(fragment, 2131230778, true, navBundle);
        }

        /// <summary>
        /// Navigates to the pick test plan menu.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="navBundle"></param>
        private void OnShowPickTestPlan(GenerateReportViewModel from, PickTestPlanNavigation navBundle)
        {
            Xray.Droid.UI.Fragments.List.Selection.PickTestPlanFragment fragment = (Activity as AppMainTabActivity).CreateFragment(
                "PickTestPlanFragmentTAG") as Xray.Droid.UI.Fragments.List.Selection.PickTestPlanFragment;

            // The picker reports the chosen plan through this delegate, which runs
            // SetTestPlanCommand on this fragment's view-model. The delegate is set before
            // SelfReplace, so it is already in place when the picker is shown.
            fragment.TestPlanSelected = delegate (TestPlanElementViewModel targetTestPlan)
            {
                ViewModel.SetTestPlanCommand.Execute(targetTestPlan);
            };

            SelfReplace(fragment, 2131230778, true, navBundle);
        }

        /// <summary>
        /// Navigates to the execution report preview.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="navBundle"></param>
        private void OnShowTestReport(GenerateReportViewModel from, ExecutionReportNavigation navBundle)
        {
            // Same steps as the other Show handlers, with the execution report fragment looked up
            // by its own tag.
            ExecutionReportFragment fragment = (Activity as AppMainTabActivity).CreateFragment(
                "ExecutionCoverageFragmentTAG") as ExecutionReportFragment;

            SelfReplace(fragment, 2131230778, true, navBundle);
        }
    }
}
