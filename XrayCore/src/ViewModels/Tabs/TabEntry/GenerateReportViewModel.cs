/*
 * Lets the user choose a report's parameters (scope, version, fix version, test plan, environment)
 * for the project and report type carried by a GenerateReportNavigation, then raises an event that
 * opens the matching report. Attaching a new or null bundle runs SyncData, which loads project
 * versions and environments from the repositories, builds the option lists with fixed leading
 * entries, and selects the first entry of each; OnSyncCompleted then clears IsBusy and announces
 * the lists. Each selection arrives through a typed command whose can-execute check finds the
 * element by reference in its list and rejects the current index, and whose execute stores index
 * and element together. Generating runs a command that completes at once; its completion handler
 * reads the selections and raises ShowCoverageReport, ShowTestReport or ShowTraceabilityReport
 * according to Context.Report.Type. Reset and generate read the lists and selections that a sync
 * fills, so they assume a sync has completed.
 */
namespace XrayCore.ViewModels.Tabs.TabEntry {

    using Autofac;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using XrayCore.Core.Command;
    using XrayCore.Core.Domain;
    using XrayCore.Core.Error;
    using XrayCore.Core.Navigation;
    using XrayCore.Core.Services.Interface.Repository;
    using XrayCore.Core.Services.Interface.Repository.Base;
    using XrayCore.Core.Services.Implementations.Localization;
    using XrayCore.Extensions;
    using XrayCore.ViewModels.Element;
    using static XrayCore.ViewModels.Element.Report;
    using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;

    public class GenerateReportViewModel: BaseTabViewModel {

        #region Commands

        /// <summary>
        /// Each tag is the field's own name via nameof and is passed as the first argument of the
        /// matching Command in the constructor.
        /// </summary>
        private static readonly string SYNC_DATA_COMMAND_TAG                = nameof(SYNC_DATA_COMMAND_TAG);
        private static readonly string PICK_TESTPLAN_COMMAND_TAG            = nameof(PICK_TESTPLAN_COMMAND_TAG);
        private static readonly string GENERATE_COMMAND_TAG                 = nameof(GENERATE_COMMAND_TAG);
        private static readonly string SET_SCOPE_VERSION_COMMAND_TAG        = nameof(SET_SCOPE_VERSION_COMMAND_TAG);
        private static readonly string SET_FIX_VERSION_COMMAND_TAG          = nameof(SET_FIX_VERSION_COMMAND_TAG);
        private static readonly string SET_TEST_PLAN_COMMAND_TAG            = nameof(SET_TEST_PLAN_COMMAND_TAG);
        private static readonly string SET_REPORT_SCOPE_COMMAND_TAG         = nameof(SET_REPORT_SCOPE_COMMAND_TAG);
        private static readonly string SET_ENVIRONMENT_COMMAND_TAG          = nameof(SET_ENVIRONMENT_COMMAND_TAG);

        private static readonly string RESET_REPORT_PARAMETERS_COMMAND_TAG  = nameof(RESET_REPORT_PARAMETERS_COMMAND_TAG);

        /// <summary>
        /// The public command fields are assigned only in the constructor in this class, where each
        /// is also registered with its completion handler.
        /// </summary>
        public Command SyncDataCommand;
        
        public Command PickTestPlanCommand;
      
        public Command GenerateCommand;

        public Command ResetReportParametersCommand;

        public Command<ReportScopeElementViewModel> SetReportScopeCommand;

        public Command<ProjectVersionElementViewModel> SetScopeVersionCommand;

        public Command<ProjectVersionElementViewModel> SetFixVersionCommand;

        public Command<TestPlanElementViewModel> SetTestPlanCommand;

        public Command<ProjectEnvironmentElementViewModel> SetEnvironmentCommand;

        #endregion

        #region Public Properties

        private GenerateReportNavigation _context;
        /// <summary>
        /// Project and report type for this screen; set by AttachBundle, read null-safely by
        /// SyncData for the project, and read without null checks by OnGenerateCompleted for both
        /// project and report type.
        /// </summary>
        public GenerateReportNavigation Context {
            get => _context;
            internal set => this.UpdateValue(ref _context, value);
        }

        /// <summary>
        /// Fixed captions for the view; only ResetTitle goes through the localization service.
        /// </summary>
        public string ScopeTitle => "Report Analysis & Scope";

        public string FilterTitle => "Filter";

        public string ReportScopeTitle => "Report Scope";

        public string ScopeVersionTitle => "Version";

        public string FixVersionTitle => "Fix Version";

        public string TestPlanTitle => "Test Plan";

        /// <summary>
        /// Shows the chosen test plan's title, or a prompt when none is chosen; this getter has no
        /// notification of its own, so the SelectedTestPlan setter raises its change.
        /// </summary>
        public string TestPlanSelectedValueTitle => (SelectedTestPlan != null) ? SelectedTestPlan.Title : "Tap to edit";

        public string EnvironmentTitle => "Environment";

        public string GenerateReportTitle => "Generate Report";

        public string ResetTitle => _localizationService.GetTextFor(LC.Filter_List_Content_Reset);

        /// <summary>
        /// Each Selected...Index mirrors the position of the matching Selected... element in its
        /// list. SyncData, ResetReportParameters and the Set executes write both together, and the
        /// CanSet checks compare against the index to disable choosing the current entry again.
        /// </summary>
        private int _selectedReportScopeIndex;
        public int SelectedReportScopeIndex {
            get => _selectedReportScopeIndex;
            internal set => this.UpdateValue(ref _selectedReportScopeIndex, value);
        }

        private int _selectedScopeVersionIndex;
        public int SelectedScopeVersionIndex {
            get => _selectedScopeVersionIndex;
            internal set => this.UpdateValue(ref _selectedScopeVersionIndex, value);
        }

        private int _selectedFixVersionIndex;
        public int SelectedFixVersionIndex {
            get => _selectedFixVersionIndex;
            internal set => this.UpdateValue(ref _selectedFixVersionIndex, value);
        }

        private int _selectedEnvironmentIndex;
        public int SelectedEnvironmentIndex {
            get => _selectedEnvironmentIndex;
            internal set => this.UpdateValue(ref _selectedEnvironmentIndex, value);
        }

        private ReportScopeElementViewModel _selectedReportScope;
        public ReportScopeElementViewModel SelectedReportScope {
            get => _selectedReportScope;
            internal set {
                // UpdateValue returns true only when the value changed; IsTestPlanMode and
                // CanCreate are computed from this field, so their changes are raised here.
                if (this.UpdateValue(ref _selectedReportScope, value)) {
                    RaisePropertyChanged(nameof(IsTestPlanMode));
                    RaisePropertyChanged(nameof(CanCreate));
                }       
            }
        }

        private ProjectVersionElementViewModel _selectedScopeVersion;
        public ProjectVersionElementViewModel SelectedScopeVersion {
            get => _selectedScopeVersion;
            internal set => this.UpdateValue(ref _selectedScopeVersion, value);
        }

        private ProjectVersionElementViewModel _selectedFixVersion;
        public ProjectVersionElementViewModel SelectedFixVersion {
            get => _selectedFixVersion;
            internal set => this.UpdateValue(ref _selectedFixVersion, value);
        }

        private TestPlanElementViewModel _selectedTestPlan;
        public TestPlanElementViewModel SelectedTestPlan {
            get => _selectedTestPlan;
            internal set {
                // Raised only on a real change, because both the title text and CanCreate read
                // this field.
                if (this.UpdateValue(ref _selectedTestPlan, value)) {
                    RaisePropertyChanged(nameof(TestPlanSelectedValueTitle));
                    RaisePropertyChanged(nameof(CanCreate));
                }
            }
        }

        private ProjectEnvironmentElementViewModel _selectedEnvironment;
        public ProjectEnvironmentElementViewModel SelectedEnvironment {
            get => _selectedEnvironment;
            internal set => this.UpdateValue(ref _selectedEnvironment, value);
        }

        /// <summary>
        /// The option lists are plain fields with no change notification; SyncData replaces them
        /// and OnSyncCompleted raises their names. Each holds element instances that the Set
        /// commands look up by reference.
        /// </summary>
        public IReadOnlyList<ReportScopeElementViewModel> ReportScopes;

        public IReadOnlyList<ProjectVersionElementViewModel> ScopeVersions;

        public IReadOnlyList<ProjectVersionElementViewModel> FixVersions;

        public IReadOnlyList<ProjectEnvironmentElementViewModel> Environments;

        /// <summary>
        /// False when no scope is selected yet, since the null-conditional chain then yields null,
        /// which differs from TestPlan.
        /// </summary>
        public bool IsTestPlanMode => SelectedReportScope?.Content?.Type == ReportScopeElementViewModel.ReportScopeType.TestPlan;

        /// <summary>
        /// True unless the scope is TestPlan and no plan is chosen. Example: scope Version gives
        /// true; scope TestPlan with SelectedTestPlan null gives false; no scope at all gives true.
        /// CanGenerateReport adds the not-busy check.
        /// </summary>
        public bool CanCreate => SelectedReportScope?.Content?.Type != ReportScopeElementViewModel.ReportScopeType.TestPlan || SelectedTestPlan != null;

        /// <summary>
        /// Set true only in SyncData after the lists exist, so the reset command can't run before
        /// the lists it indexes are filled; nothing in this class sets it back to false.
        /// </summary>
        private bool _canReset;
        public bool CanReset {
            get => _canReset;
            internal set => this.UpdateValue(ref _canReset, value);
        }


        #endregion

        #region Repositories

        /// <summary>
        /// Resolved from the application container when each instance is constructed; SyncData is
        /// their only user here.
        /// </summary>
        private readonly IProjectVersionRepository versionRepo          = App.Container.Resolve<IProjectVersionRepository>();
        private readonly ITestEnvironmentsRepository environmentRepo    = App.Container.Resolve<ITestEnvironmentsRepository>();
        
        #endregion

        /// <summary>
        /// Each command pairs a can-execute predicate with an execute method; RegisterCommand
        /// attaches the completion handler, or null where the command needs no follow-up.
        /// </summary>
        public GenerateReportViewModel() {
            
            Title = "Generate Report";   

            SyncDataCommand                 = new Command(SYNC_DATA_COMMAND_TAG,                CanSyncData,                SyncData);
            PickTestPlanCommand             = new Command(PICK_TESTPLAN_COMMAND_TAG,            CanPickTestPlan,            PickTestPlan);
            GenerateCommand                 = new Command(GENERATE_COMMAND_TAG,                 CanGenerateReport,          GenerateReport);
            ResetReportParametersCommand    = new Command(RESET_REPORT_PARAMETERS_COMMAND_TAG,  CanResetReportParameters,   ResetReportParameters);
            SetScopeVersionCommand          = new Command<ProjectVersionElementViewModel>(SET_SCOPE_VERSION_COMMAND_TAG,    CanSetScopeVersion,         SetScopeVersion);
            SetFixVersionCommand            = new Command<ProjectVersionElementViewModel>(SET_FIX_VERSION_COMMAND_TAG,      CanSetFixVersion,           SetFixVersion);
            SetTestPlanCommand              = new Command<TestPlanElementViewModel>(SET_TEST_PLAN_COMMAND_TAG,              CanSetTestPlan,             SetTestPlan);
            SetReportScopeCommand           = new Command<ReportScopeElementViewModel>(SET_REPORT_SCOPE_COMMAND_TAG,        CanSetReportScope,          SetReportScope);
            SetEnvironmentCommand           = new Command<ProjectEnvironmentElementViewModel>(SET_ENVIRONMENT_COMMAND_TAG,  CanSetEnvironment,         SetEnvironment);

            RegisterCommand(SyncDataCommand,                OnSyncCompleted,            true);
            RegisterCommand(PickTestPlanCommand,            null,                       true);
            RegisterCommand(GenerateCommand,                OnGenerateCompleted,        true);
            RegisterCommand(ResetReportParametersCommand,   null,                       true);
            RegisterCommand(SetScopeVersionCommand,         OnSetScopeVersionCompleted, true);
            RegisterCommand(SetFixVersionCommand,           OnSetFixVersionCompleted,   true); 
            RegisterCommand(SetTestPlanCommand,             OnSetTestPlanCompleted,     true);   
            RegisterCommand(SetReportScopeCommand,          OnSetReportScopeCompleted,  true);
            RegisterCommand(SetEnvironmentCommand,          OnSetEnvironmentCompleted,  true);       
        }

        #region Event Handlers

        /// <summary>
        /// ShowPickTestPlan is raised from PickTestPlan; the three report events are raised from
        /// OnGenerateCompleted, one per report type, with ShowTestReport serving ReportType.Test.
        /// </summary>
        public event NavigationHandler<GenerateReportViewModel, PickTestPlanNavigation> ShowPickTestPlan;

        public event NavigationHandler<GenerateReportViewModel, CoverageReportNavigation> ShowCoverageReport;

        public event NavigationHandler<GenerateReportViewModel, ExecutionReportNavigation> ShowTestReport;

        public event NavigationHandler<GenerateReportViewModel, TraceabilityReportNavigation> ShowTraceabilityReport;

        #endregion

        #region BaseViewModel overrides
        /// <summary>
        /// Decides whether to reload. A null bundle clears Context and reloads; a
        /// GenerateReportNavigation that is not Equal to the current Context replaces it and
        /// reloads; the same context again, or any other bundle type, leaves the data as it is.
        /// </summary>
        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle) {

            base.AttachBundle(bundle);

            bool shouldSync = false;

            if (bundle == null) {
                Context = null;
                shouldSync = true;
            }

            if (bundle is GenerateReportNavigation context && !Equals(Context, context)) {
                Context = context;
                shouldSync = true;
            }

            if (shouldSync) {

                // Context is null when the bundle was null, so the report type is read null-safely
                // and the title is left as it was in that case.
                switch (Context?.Report.Type) {
                    case ReportType.Coverage:
                        Title = "Coverage Report";
                        break;
                    case ReportType.Test:
                        Title = "Executions Report";
                        break;
                    case ReportType.Traceability:
                        Title = "Traceability Report";
                        break;
                }

                // Runs the load through the command so that SyncData and OnSyncCompleted handle
                // the busy state and change notifications; the title has already been set above.
                SyncDataCommand.Execute(false);
            }
        }
        #endregion

        #region CanExecute methods
        /// <summary>
        /// Every can-execute check refuses while IsBusy, which SyncData sets and OnSyncCompleted
        /// clears, so nothing changes the selections during a load.
        /// </summary>
        private bool CanSyncData() => !IsBusy;
     
        /// <summary>
        /// Through CanCreate, this also blocks generating in test plan mode until a plan is picked.
        /// </summary>
        private bool CanGenerateReport() => !IsBusy && CanCreate;
       
        private bool CanPickTestPlan() => !IsBusy;

        private bool CanResetReportParameters() => !IsBusy && CanReset;

        /// <summary>
        /// Finds the element by reference: index &gt;= 0 rejects elements that are not in
        /// ScopeVersions, and comparing with SelectedScopeVersionIndex disables choosing the entry
        /// already selected. The other list-based checks below follow the same rule.
        /// </summary>
        private bool CanSetScopeVersion(ProjectVersionElementViewModel scopeVersion) {
            int index = ScopeVersions.IndexOf(element => scopeVersion == element);
            return !IsBusy && index >= 0  && index != SelectedScopeVersionIndex;
        }

        private bool CanSetFixVersion(ProjectVersionElementViewModel fixVersion) {
            int index = FixVersions.IndexOf(element => fixVersion == element);
            return !IsBusy && index >= 0  && index != SelectedFixVersionIndex;
        }

        /// <summary>
        /// Test plans come from outside the lists, so this check asks only for a plan with content
        /// rather than a list position.
        /// </summary>
        private bool CanSetTestPlan(TestPlanElementViewModel testPlan) {
            return !IsBusy && testPlan != null && testPlan.Content != null;
        }

        private bool CanSetReportScope(ReportScopeElementViewModel reportScope) {
            int index = ReportScopes.IndexOf(element => reportScope == element);
            return !IsBusy && index >= 0 && index != SelectedReportScopeIndex;
        }

        private bool CanSetEnvironment(ProjectEnvironmentElementViewModel environment) {
            int index = Environments.IndexOf(element => environment == element);
            return !IsBusy && index >= 0 && index != SelectedEnvironmentIndex;
        }

        #endregion

        #region Commands executes

        /// <summary>
        /// Loads the options for Context's project and rebuilds all four lists. Each await is
        /// followed by a cancellation check that returns Cancelled before any list or selection is
        /// touched, so a cancelled load leaves the previous options in place. SelectedTestPlan is
        /// not cleared here.
        /// </summary>
        private async Task<BaseCommand.CompletionStatus> SyncData(CancellationToken ct = default) {

            IsBusy = true;

            var versions = await versionRepo.VersionsOf(Context?.Project, ct);
            if (ct.IsCancellationRequested) {
                return BaseCommand.CompletionStatus.Cancelled;
            }
            // Versions are ordered by Name in descending order and each is wrapped once; the same
            // wrappers go into both FixVersions and ScopeVersions.
            List<ProjectVersionElementViewModel> versionElements = versions.OrderByDescending(i => i.Name).Select((Core.Domain.ProjectVersion version) => new ProjectVersionElementViewModel(version)).ToList();

            var environments = (await environmentRepo.GetAll(true, ct)).Response;
            if (ct.IsCancellationRequested) {
                return BaseCommand.CompletionStatus.Cancelled;
            }
            var environmentElements = environments.Select((string env) => new ProjectEnvironmentElementViewModel(env)).ToList();
            // Inserting at 0 twice puts All first and Empty second. Example: environments QA and
            // Prod give All, Empty, QA, Prod, and index 0 selects All.
            var allEnvironmentElement = new ProjectEnvironmentElementViewModel(ProjectEnvironmentElementViewModel.GroupType.All, null, null);
            var emptyEnvironmentElement = new ProjectEnvironmentElementViewModel(ProjectEnvironmentElementViewModel.GroupType.Empty, null, null);
            environmentElements.Insert(0, emptyEnvironmentElement);
            environmentElements.Insert(0, allEnvironmentElement);

            // The two scopes are fixed with Version first, so index 0 and the default selection
            // are the version scope.
            var versionScope = new ReportScopeElementViewModel.ReportScope(ReportScopeElementViewModel.ReportScopeType.Version, "Version");
            var testPlanScope = new ReportScopeElementViewModel.ReportScope(ReportScopeElementViewModel.ReportScopeType.TestPlan, "Test Plan");
            var reportScopeElements = new List<ReportScopeElementViewModel>() {
                new ReportScopeElementViewModel(versionScope),
                new ReportScopeElementViewModel(testPlanScope)
            };

            // Fix versions start with an All entry before the loaded versions.
            ProjectVersionElementViewModel allVersionsElement = new ProjectVersionElementViewModel(ProjectVersionElementViewModel.GroupType.None, "All", null);
            var fixVersionElements = new List<ProjectVersionElementViewModel>();
            fixVersionElements.Add(allVersionsElement);
            fixVersionElements.AddRange(versionElements);

            // Scope versions start with a latest-execution entry instead, so both version lists
            // put their special choice at index 0.
            ProjectVersionElementViewModel latestExecutionVersion = new ProjectVersionElementViewModel(ProjectVersionElementViewModel.GroupType.None, "None (latest execution)", null);
            var scopeVersionElements = new List<ProjectVersionElementViewModel>();
            scopeVersionElements.Add(latestExecutionVersion);
            scopeVersionElements.AddRange(versionElements);

            // Assigned only after every list is complete; the selection setters below raise their
            // own changes, while the lists themselves are announced by OnSyncCompleted.
            FixVersions             = fixVersionElements    .AsReadOnly();
            ScopeVersions           = scopeVersionElements  .AsReadOnly();
            ReportScopes            = reportScopeElements   .AsReadOnly();
            Environments            = environmentElements   .AsReadOnly();

            // Defaults each selection to its list's first entry, matching ResetReportParameters,
            // then enables reset, since ResetReportParameters indexes these lists.
            SelectedReportScope     = reportScopeElements[0];
            SelectedReportScopeIndex= 0;
            SelectedEnvironment     = environmentElements[0];
            SelectedEnvironmentIndex= 0;
            SelectedFixVersion      = fixVersionElements[0];
            SelectedFixVersionIndex = 0;
            SelectedScopeVersion    = scopeVersionElements[0];
            SelectedScopeVersionIndex = 0;
            CanReset                = true;

            return BaseCommand.CompletionStatus.Completed;
        }

        /// <summary>
        /// Restores the post-sync defaults and clears the test plan. Because the scope goes back to
        /// Version, CanCreate ends up true even though SelectedTestPlan is null. It needs lists
        /// from a completed sync, which CanReset ensures through CanResetReportParameters.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> ResetReportParameters(CancellationToken ct = default) {

            SelectedReportScope     = ReportScopes[0];
            SelectedReportScopeIndex= 0;
            SelectedEnvironment     = Environments[0];
            SelectedEnvironmentIndex= 0;
            SelectedFixVersion      = FixVersions[0];
            SelectedFixVersionIndex = 0;
            SelectedScopeVersion    = ScopeVersions[0];
            SelectedScopeVersionIndex = 0;
            SelectedTestPlan        = null;

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Completes at once; the report parameters are read and the navigation is raised in
        /// OnGenerateCompleted.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> GenerateReport(CancellationToken ct = default) {
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Raises ShowPickTestPlan on the main thread and reports completion without waiting for
        /// the navigation.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> PickTestPlan(CancellationToken ct = default) {

            MainThread.BeginInvokeOnMainThread(() => {
                PickTestPlanNavigation navigationBundle = new PickTestPlanNavigation();
                ShowPickTestPlan?.Invoke(this, navigationBundle);
            });

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }
  
        /// <summary>
        /// Writes the index first and reads the element back from the list, keeping the two in
        /// step. It depends on versionElement being in ScopeVersions, as CanSetScopeVersion checks;
        /// an index of -1 would make the indexer throw.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> SetScopeVersion(ProjectVersionElementViewModel versionElement, CancellationToken ct = default) {

            SelectedScopeVersionIndex = ScopeVersions.IndexOf(element => element == versionElement);
            SelectedScopeVersion = ScopeVersions[SelectedScopeVersionIndex];

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Same pattern as SetScopeVersion, applied to FixVersions.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> SetFixVersion(ProjectVersionElementViewModel versionElement, CancellationToken ct = default) {

            SelectedFixVersionIndex = FixVersions.IndexOf(element => element == versionElement);
            SelectedFixVersion = FixVersions[SelectedFixVersionIndex];

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Stores the plan as given; the setter raises TestPlanSelectedValueTitle and CanCreate
        /// when it changes.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> SetTestPlan(TestPlanElementViewModel testPlanElement, CancellationToken ct = default) {

            SelectedTestPlan = testPlanElement;

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        private Task<BaseCommand.CompletionStatus> SetReportScope(ReportScopeElementViewModel typeElement, CancellationToken ct = default) {

            SelectedReportScopeIndex = ReportScopes.IndexOf(element => element == typeElement);
            SelectedReportScope = ReportScopes[SelectedReportScopeIndex];

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Same pattern as SetScopeVersion, applied to Environments.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> SetEnvironment(ProjectEnvironmentElementViewModel priorityElement, CancellationToken ct = default) {

            SelectedEnvironmentIndex = Environments.IndexOf(element => element == priorityElement);
            SelectedEnvironment = Environments[SelectedEnvironmentIndex];

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }
        #endregion

        #region OnCompleted handlers
        /// <summary>
        /// Clears IsBusy whatever the outcome. On success each group raises its list before its
        /// selection and index, so a bound picker has its items before the selected value arrives.
        /// On failure, an Error built from the result, if any, goes to ErrorEvent through RunUI.
        /// </summary>
        private void OnSyncCompleted(object sender, BaseCommand.BaseCommandResult commandResult) {

            IsBusy = false;

            if (commandResult.Success) {
                
                RaisePropertyChanged(nameof(ReportScopes));
                RaisePropertyChanged(nameof(SelectedReportScope));
                RaisePropertyChanged(nameof(SelectedReportScopeIndex));

                RaisePropertyChanged(nameof(Environments));
                RaisePropertyChanged(nameof(SelectedEnvironment));
                RaisePropertyChanged(nameof(SelectedEnvironmentIndex));

                RaisePropertyChanged(nameof(FixVersions));
                RaisePropertyChanged(nameof(SelectedFixVersion));
                RaisePropertyChanged(nameof(SelectedFixVersionIndex));
                
                RaisePropertyChanged(nameof(ScopeVersions));
                RaisePropertyChanged(nameof(SelectedScopeVersion));
                RaisePropertyChanged(nameof(SelectedScopeVersionIndex));

                RaisePropertyChanged(nameof(CanReset));
            } else {
                Error error = Error.FromCommandResult(commandResult);

                if (error != null) {
                    this.RunUI(ErrorEvent, error);
                }
            }
        }

        /// <summary>
        /// Reads every selection, so it assumes a completed sync and a non-null Context. The scope
        /// version is passed only in Version scope and the test plan only in TestPlan scope, with
        /// the other left null. Example: scope TestPlan with plan P yields scopeVersion null and
        /// testPlan P.
        /// </summary>
        private void OnGenerateCompleted(object sender, BaseCommand.BaseCommandResult commandResult) {

            Core.Domain.Project project                  = Context.Project;
            Core.Domain.ProjectVersion scopeVersion      = SelectedReportScope.Content.Type == ReportScopeElementViewModel.ReportScopeType.Version ? SelectedScopeVersion.Content : null;
            Core.Domain.ProjectVersion fixVersion        = SelectedFixVersion.Content;
            // The as cast yields null if the element's content is not a TestPlan.
            Core.Domain.TestPlan testPlan                = SelectedReportScope.Content.Type == ReportScopeElementViewModel.ReportScopeType.TestPlan ? SelectedTestPlan.Content as Core.Domain.TestPlan : null;

            string environment                      = null;
            // All sends null, Specific sends the environment's own content, and Empty sends an
            // empty string, so the two special entries reach the bundle as different values.
            switch (SelectedEnvironment.ElementType) {
                case ProjectEnvironmentElementViewModel.GroupType.All:
                    environment = null;
                    break;
                case ProjectEnvironmentElementViewModel.GroupType.Specific:
                    environment = SelectedEnvironment.Content;
                    break;
                case ProjectEnvironmentElementViewModel.GroupType.Empty:
                    environment = "";
                    break;
            }

            // Coverage and traceability bundles take both the fix and scope versions, while the
            // execution bundle takes no fix version. An unmatched report type raises nothing.
            switch (Context.Report.Type) {

                case ReportType.Coverage:
                    var coverageReportNavigation = new CoverageReportNavigation(project, fixVersion, scopeVersion, testPlan, environment);
                    ShowCoverageReport?.Invoke(this, coverageReportNavigation);
                    break;

                case ReportType.Test:
                    var testReportNavigation = new ExecutionReportNavigation(project, scopeVersion, testPlan, environment);
                    ShowTestReport?.Invoke(this, testReportNavigation);
                    break;
                
                case ReportType.Traceability:
                    var traceabilityReportNavigation = new TraceabilityReportNavigation(project, fixVersion, scopeVersion, testPlan, environment);
                    ShowTraceabilityReport?.Invoke(this, traceabilityReportNavigation);
                    break;
                
            }
        }

        /// <summary>
        /// Re-announces CanCreate after a selection so that bound controls query it again.
        /// </summary>
        private void OnSetFixVersionCompleted(object sender, BaseCommand.BaseCommandResult commandResult) {
            RaisePropertyChanged(nameof(CanCreate));
        }

        private void OnSetScopeVersionCompleted(object sender, BaseCommand.BaseCommandResult commandResult) {
            RaisePropertyChanged(nameof(CanCreate));
        }

        private void OnSetTestPlanCompleted(object sender, BaseCommand.BaseCommandResult commandResult) {
            RaisePropertyChanged(nameof(CanCreate));
        }

        /// <summary>
        /// Raises the values derived from the report scope again once the command has finished.
        /// </summary>
        private void OnSetReportScopeCompleted(object sender, BaseCommand.BaseCommandResult commandResult) {
            RaisePropertyChanged(nameof(IsTestPlanMode));
            RaisePropertyChanged(nameof(CanCreate));
            
        }

        private void OnSetEnvironmentCompleted(object sender, BaseCommand.BaseCommandResult commandResult) {
            RaisePropertyChanged(nameof(CanCreate));
            
        }
        #endregion
    }
}
