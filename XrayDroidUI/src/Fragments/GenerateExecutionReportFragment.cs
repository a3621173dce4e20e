/*
 * Drives an Android form for requesting an execution report: a toolbar used as the action bar,
 * fix-version and environment spinners, a test-plan selection text and a generate button.
 * OnCreateView inflates the layout, looks up the views, installs the toolbar on the hosting
 * AppMainTabActivity and copies the view model's texts and flags into the views. After that,
 * OnPropertyChanged mirrors each view-model property change onto its matching view. SetBindings
 * and CleanupBindings attach and detach the handlers that turn user actions into view-model
 * commands. They also attach and detach the view model's navigation events, which replace this
 * fragment with a test-plan picker or the execution report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using XrayCore;
using Android.Views;
using Android.OS;
using XrayCore.ViewModels.Tabs.TabEntry;
using Android.Widget;
using Android.Runtime;
using Xray.Droid.UI.Views;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Adapters.Spinner;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using Android.Support.V4.Widget;
using Xray.Droid.UI.Fragments.List.Selection;
using Plugin.CurrentActivity;
using Xray.Droid.UI.Activities;

namespace Xray.Droid.UI.Fragments
{
    /// <summary>
    /// The view model is handed to the base class by the constructor and is read everywhere below
    /// as ViewModel; this fragment only forwards user input to its commands and renders its
    /// properties.
    /// </summary>
    public class GenerateExecutionReportFragment : BaseFragment<GenerateExecutionsReportViewModel>
    {
        //ToolBar and ActionBar
        private ActionBar ActionBar;
        private CreateToolbar Toolbar;

        //Refresh
        private XraySwipeRefresh RefreshView;
        private NestedScrollView ScrollView;

        //Body
        private ExpandableTitleEntryView ContainerExpandableView;

        //FixVersions
        private LinearLayout FixVersionContainer;
        private TextView FixVersionTitle;
        private Spinner FixVersionSpinner;

        //TestPlan
        private LinearLayout TestPlanContainer;
        private TextView TestPlanTitle;
        private TextView TestPlanSelection;

        //Environment
        private LinearLayout EnvironmentContainer;
        private TextView EnvironmentTitle;
        private Spinner EnvironemntSpinner;

        //Submit
        private Button GenerateBtn;

        //Adapters
        private FixVersionAdapter FixVersionAdapter;
        private ProjectEnvironmentAdapter EnvironmentAdapter;

        //Lists
        private List<ProjectVersionElementViewModel> FixVersions = new List<ProjectVersionElementViewModel>();
        private List<ProjectEnvironmentElementViewModel> Environments = new List<ProjectEnvironmentElementViewModel>();
        public GenerateExecutionReportFragment(GenerateExecutionsReportViewModel viewModel) : base(viewModel) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated without attaching it to container, because the fragment
            // system attaches the returned view itself.
            View view = inflater.Inflate(Resource.Layout.fragment_coverage_report_creation, container, false);

            //ToolBar and ActionBar
            Toolbar = view.FindViewById<CreateToolbar>(Resource.Id.toolbar);

            //Refresh
            RefreshView = view.FindViewById<XraySwipeRefresh>(Resource.Id.tabContainer);
            ScrollView = view.FindViewById<NestedScrollView>(Resource.Id.imagebackdrop);

            //Body
            ContainerExpandableView = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.containerView);

            //FixVersions toolbar
            FixVersionContainer = view.FindViewById<LinearLayout>(Resource.Id.toolbarResetZone);
            FixVersionTitle = view.FindViewById<TextView>(Resource.Id.field_title);
            FixVersionSpinner = view.FindViewById<Spinner>(Resource.Id.fix_version_spinner);

            //TestPlan
            TestPlanContainer = view.FindViewById<LinearLayout>(Resource.Id.container);
            TestPlanTitle = view.FindViewById<TextView>(Resource.Id.title);
            TestPlanSelection = view.FindViewById<TextView>(Resource.Id.selection);

            //Environment
            EnvironmentContainer = view.FindViewById<LinearLayout>(Resource.Id.environmentZone);
            EnvironmentTitle = view.FindViewById<TextView>(Resource.Id.environementResetZone);
            EnvironemntSpinner = view.FindViewById<Spinner>(Resource.Id.environment_spinner);

            //Submit
            GenerateBtn = view.FindViewById<Button>(Resource.Id.generate_button);

            //Inserting ToolBar as ActionBar
            ((AppMainTabActivity)this.Activity).SetSupportActionBar(Toolbar);
            // The toolbar must be set as the support action bar before SupportActionBar is read,
            // otherwise ActionBar would refer to a different bar. The cast throws if the fragment
            // is hosted by any other activity type.
            ActionBar = ((AppMainTabActivity)this.Activity).SupportActionBar;
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ContainerExpandableView.ShowTitle = false;

            // The fix_version_zone and divider views are hidden on every creation. The fix-version
            // spinner below still gets its adapter and its selection handler.
            view.FindViewById(Resource.Id.fix_version_zone).Visibility = ViewStates.Gone;
            view.FindViewById(Resource.Id.divider).Visibility = ViewStates.Gone;

            //Adapters
            FixVersionAdapter = new FixVersionAdapter(this.Context, ref FixVersions);
            // Each adapter is built over one of the shared lists, so filling a list and calling
            // NotifyDataSetChanged is enough to update a spinner.
            EnvironmentAdapter = new ProjectEnvironmentAdapter(this.Context, ref Environments);

            // The chained assignment gives the toolbar and the action bar the same title.
            Toolbar.Title = ActionBar.Title = ViewModel.Title;
            FixVersionTitle.Text = ViewModel.FixVersionTitle;
            EnvironmentTitle.Text = ViewModel.EnvironmentTitle;
            TestPlanTitle.Text = ViewModel.TestPlanTitle;
            TestPlanSelection.Text = ViewModel.TestPlanSelectedValueTitle;
            EnvironmentTitle.Text = ViewModel.EnvironmentTitle;
            Toolbar.CreateText = ViewModel.ResetTitle;
            FixVersionTitle.Text = ViewModel.FixVersionTitle;
            this.GenerateBtn.Text = ViewModel.GenerateReportTitle;
            FixVersionSpinner.Adapter = FixVersionAdapter;
            EnvironemntSpinner.Adapter = EnvironmentAdapter;
            // This is only the initial state; later changes arrive through the CanCreate case in
            // OnPropertyChanged.
            GenerateBtn.Enabled = ViewModel.CanCreate;

            return view;
        }
        public override void OnResume()
        {
            base.OnResume();
            // CanReset is re-applied on every resume, in addition to the CanReset case in
            // OnPropertyChanged.
            Toolbar.EnableCreation = ViewModel.CanReset;
        }
        /// <summary>
        /// Each case copies exactly one view-model property into its view. Property names not
        /// listed here are ignored, so a new bindable property needs its own case.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsBusy):
                    {
                        RefreshView.Refreshing = ViewModel.IsBusy;
                        break;
                    }
                case nameof(ViewModel.Title):
                    {
                        Toolbar.Title = ActionBar.Title = ViewModel.Title;
                        break;
                    }
                case nameof(ViewModel.EnvironmentTitle):
                    {
                        EnvironmentTitle.Text = ViewModel.EnvironmentTitle;
                        break;
                    }
                case nameof(ViewModel.TestPlanTitle):
                    {
                        TestPlanTitle.Text = ViewModel.TestPlanTitle;
                        break;
                    }
                case nameof(ViewModel.TestPlanSelectedValueTitle):
                    {
                        TestPlanSelection.Text = ViewModel.TestPlanSelectedValueTitle;
                        break;
                    }
                case nameof(ViewModel.FixVersionTitle):
                    {
                        FixVersionTitle.Text = ViewModel.FixVersionTitle;
                        break;
                    }
                case nameof(ViewModel.GenerateReportTitle):
                    {
                        this.GenerateBtn.Text = ViewModel.GenerateReportTitle;
                        break;
                    }
                case nameof(ViewModel.FixVersions):
                    {
                        // The list is refilled in place rather than replaced, because the adapter
                        // holds this same list; the notify call then makes the spinner redraw.
                        FixVersions.Clear();
                        FixVersions.AddRange(ViewModel.FixVersions);
                        FixVersionAdapter.NotifyDataSetChanged();
                        break;
                    }
                case nameof(ViewModel.Environments):
                    {
                        Environments.Clear();
                        Environments.AddRange(ViewModel.Environments);
                        EnvironmentAdapter.NotifyDataSetChanged();
                        break;
                    }
                case nameof(ViewModel.SelectedFixVersionIndex):
                    {
                        // SetSelection makes the spinner raise ItemSelected, which
                        // OnFixVersionSelected filters out because the position then equals
                        // SelectedFixVersionIndex.
                        FixVersionSpinner.SetSelection(ViewModel.SelectedFixVersionIndex);
                        break;
                    }
                case nameof(ViewModel.SelectedEnvironmentIndex):
                    {
                        // As with fix versions, the ItemSelected event raised by this call is
                        // ignored by OnEnvironmentSelected when the index is unchanged.
                        EnvironemntSpinner.SetSelection(ViewModel.SelectedEnvironmentIndex);
                        break;
                    }
                case nameof(ViewModel.CanCreate):
                    {
                        GenerateBtn.Enabled = ViewModel.CanCreate;
                        break;
                    }
                case nameof(ViewModel.CanReset):
                    {
                        Toolbar.EnableCreation = ViewModel.CanReset;
                        break;
                    }
            }
        }
        /// <summary>
        /// Every subscription made here has a matching unsubscription in CleanupBindings. Named
        /// methods are used instead of lambdas so that -= can remove them.
        /// </summary>
        protected override void SetBindings()
        {
            base.SetBindings();

            //Refresh
            RefreshView.RefrehsingChange += OnRefreshChange;
            RefreshView.Refresh += OnRefresh;

            //Resetting
            Toolbar.OnCreateClick += OnResetConstraints;

            //Fix Version selection
            this.FixVersionSpinner.ItemSelected += OnFixVersionSelected;

            //Environment selection
            this.EnvironemntSpinner.ItemSelected += OnEnvironmentSelected;

            //Select testplan
            this.TestPlanSelection.Click += OnTestPlanClick;

            //Generate
            this.GenerateBtn.Click += OnGenerateClick;

            //NAVIGATION
            ViewModel.ShowTestReport += OnShowTestReport;
            ViewModel.ShowPickTestPlan += OnShowPickTestPlan;
        }
        /// <summary>
        /// This must mirror SetBindings exactly. A handler left attached would keep firing into
        /// this fragment and its view model after cleanup.
        /// </summary>
        protected override void CleanupBindings()
        {
            base.CleanupBindings();

            //Refresh
            RefreshView.RefrehsingChange -= OnRefreshChange;
            RefreshView.Refresh -= OnRefresh;

            //Resetting
            Toolbar.OnCreateClick -= OnResetConstraints;

            //Fix Version selection
            this.FixVersionSpinner.ItemSelected -= OnFixVersionSelected;

            //Environment selection
            this.EnvironemntSpinner.ItemSelected -= OnEnvironmentSelected;

            //Select testplan
            this.TestPlanSelection.Click -= OnTestPlanClick;

            //Generate
            this.GenerateBtn.Click -= OnGenerateClick;

            //NAVIGATION
            ViewModel.ShowTestReport -= OnShowTestReport;
            ViewModel.ShowPickTestPlan -= OnShowPickTestPlan;
        }

        private void OnGenerateClick(object senderButton, EventArgs clickArgs)
        {
            // The button only forwards to the command; whether generation is allowed is reflected
            // through CanCreate, which enables or disables the button.
            ViewModel.GenerateCommand.Execute(false);
        }
        private void OnTestPlanClick(object senderTextView, EventArgs clickArgs)
        {
            ViewModel.PickTestPlanCommand.Execute(false);
        }
        private void OnResetConstraints(object senderToolbar, EventArgs clickArgs)
        {
            ViewModel.ResetParametersCommand.Execute(false);
        }
        private void OnFixVersionSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            int selectedPosition = e.Position;
            // e.Position indexes the shared list that the adapter renders, so the element matches
            // the row the user saw.
            ProjectVersionElementViewModel element = FixVersions[selectedPosition];
            //Setting the selection itself triggers an onselect call, so only act on a real change
            if (selectedPosition != ViewModel.SelectedFixVersionIndex)
            {
                // Worked example: with SelectedFixVersionIndex 2, a programmatic SetSelection(2)
                // fires position 2 and is skipped. If the user then picks row 3, element 3 is sent
                // to SetFixVersionCommand.
                ViewModel.SetFixVersionCommand.Execute(element, false);
            }
        }
        private void OnEnvironmentSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            int selectedPosition = e.Position;
            ProjectEnvironmentElementViewModel element = Environments[selectedPosition];
            //Setting the selection itself triggers an onselect call, so only act on a real change
            if (selectedPosition != ViewModel.SelectedEnvironmentIndex)
            {
                // The same filtering applies here: only a position different from
                // SelectedEnvironmentIndex reaches SetEnvironmentCommand.
                ViewModel.SetEnvironmentCommand.Execute(element, false);
            }
        }
        private void OnRefresh(object sender, EventArgs refreshArgs)
        {
            // A pull-to-refresh gesture starts a data sync. The spinner's visible state follows
            // IsBusy through OnPropertyChanged.
            ViewModel.SyncDataCommand.Execute(false);
        }
        private void OnRefreshChange(object sender, bool isRefreshing)
        {
            if (!isRefreshing)
            {
                // When refreshing stops, the scroll view returns to its top so the form is shown
                // from its first field.
                ScrollView.ScrollTo(0, 0);
            }
        }

        private void OnShowPickTestPlan(GenerateReportViewModel from, PickTestPlanNavigation navBundle)
        {
            // The picker is obtained from the activity by its tag and cast with as. The handler
            // below routes the chosen test plan back into this view model through
            // SetTestPlanCommand.
            PickTestPlanFragment fragment = ((AppMainTabActivity)this.Activity).CreateFragment("PickTestPlanFragmentTAG") as PickTestPlanFragment;
            fragment.TestPlanSelected += (selectedTestPlan) =>
            {
                ViewModel.SetTestPlanCommand.Execute(selectedTestPlan, false);
            };

            // The fragment is added to the back stack, so pressing back returns to this form, and
            // navBundle carries the navigation data to the picker.
            this.SelfReplace(fragment, Resource.Id.fragment_frame, addToBackStack: true, navBundle: navBundle);
        }
        private void OnShowTestReport(GenerateReportViewModel from, ExecutionReportNavigation navBundle)
        {
            // The report fragment is created by tag and shown in the same frame, also on the back
            // stack, with navBundle passed along.
            ExecutionReportFragment fragment = ((AppMainTabActivity)this.Activity).CreateFragment("ExecutionCoverageFragmentTAG") as ExecutionReportFragment;
            this.SelfReplace(fragment, Resource.Id.fragment_frame, addToBackStack: true, navBundle: navBundle);
        }
    }
}
