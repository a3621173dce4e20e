/*
 * Drives a report-parameter screen. When a navigation bundle arrives, it loads project versions
 * and test environments and puts an "All" entry at the head of each list. The user then picks a
 * fix version, an environment and an optional test plan. Each action is a tagged Command, and
 * every can-execute check here refuses while IsBusy is set; SyncData sets IsBusy and its
 * completion handler clears it. A chosen version or environment is held both as an element and as
 * an index, and the Set methods keep each pair in step. Generating hands the chosen values to
 * ShowTestReport from a completion handler, and picking a test plan raises ShowPickTestPlan on the
 * main thread.
 */
using Autofac;
using Xamarin.Essentials;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XrayCore.Core.Command;
using static XrayCore.Core.Command.BaseCommand;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using static XrayCore.ViewModels.Element.Report;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class GenerateExecutionsReportViewModel : BaseTabViewModel
    {
        public event NavigationHandler<GenerateReportViewModel, PickTestPlanNavigation> ShowPickTestPlan;
        public event NavigationHandler<GenerateReportViewModel, ExecutionReportNavigation> ShowTestReport;

        private GenerateReportNavigation context;
        private int selectedFixVersionIndex;
        private int selectedEnvironmentIndex;
        private ProjectVersionElementViewModel selectedFixVersion;
        private TestPlanElementViewModel selectedTestPlan;
        private ProjectEnvironmentElementViewModel selectedEnvironment;

        public IReadOnlyList<ProjectVersionElementViewModel> FixVersions;
        public IReadOnlyList<ProjectEnvironmentElementViewModel> Environments;

        public Command SyncDataCommand;
        public Command PickTestPlanCommand;
        public Command GenerateCommand;
        public Command ResetParametersCommand;

        public Command<ReportScopeElementViewModel> SetReportScopeCommand;
        public Command<ProjectVersionElementViewModel> SetFixVersionCommand;
        public Command<TestPlanElementViewModel> SetTestPlanCommand;
        public Command<ProjectEnvironmentElementViewModel> SetEnvironmentCommand;

        /// <summary>
        /// Each tag is built with nameof, so its value is its own field name.
        /// </summary>
        private static readonly string SYNC_DATA_COMMAND_TAG = nameof(SYNC_DATA_COMMAND_TAG);
        private static readonly string PICK_TESTPLAN_COMMAND_TAG = nameof(PICK_TESTPLAN_COMMAND_TAG);
        private static readonly string GENERATE_COMMAND_TAG = nameof(GENERATE_COMMAND_TAG);
        private static readonly string SET_FIX_VERSION_COMMAND_TAG = nameof(SET_FIX_VERSION_COMMAND_TAG);
        private static readonly string SET_TEST_PLAN_COMMAND_TAG = nameof(SET_TEST_PLAN_COMMAND_TAG);
        private static readonly string SET_ENVIRONMENT_COMMAND_TAG = nameof(SET_ENVIRONMENT_COMMAND_TAG);
        private static readonly string RESET_PARAMETERS_COMMAND_TAG = nameof(RESET_PARAMETERS_COMMAND_TAG);

        /// <summary>
        /// Supplies the project that versions are loaded for and the report type that sets the
        /// title and the navigation target; the setter only notifies when the new bundle is not
        /// Equals to the current one.
        /// </summary>
        public GenerateReportNavigation Context
        {
            get => context;
            internal set
            {
                if (Equals(context, value))
                {
                    return;
                }

                context = value;
                RaisePropertyChanged();
            }
        }

        public string FixVersionTitle => "Fix Version";
        public string TestPlanTitle => "Test Plan";

        /// <summary>
        /// Shows the placeholder until a test plan is chosen; the SelectedTestPlan setter raises
        /// the change for this derived value.
        /// </summary>
        public string TestPlanSelectedValueTitle => (SelectedTestPlan != null) ? SelectedTestPlan.Title : "Tap to edit";
        public string EnvironmentTitle => "Environment";

        public string GenerateReportTitle => "Generate Report";
        public string ResetTitle => _localizationService.GetTextFor(LC.Filter_List_Content_Reset);

        public int SelectedFixVersionIndex
        {
            get => selectedFixVersionIndex;
            internal set
            {
                if (selectedFixVersionIndex == value)
                {
                    return;
                }

                selectedFixVersionIndex = value;
                RaisePropertyChanged();
            }
        }

        public int SelectedEnvironmentIndex
        {
            get => selectedEnvironmentIndex;
            internal set
            {
                if (selectedEnvironmentIndex == value)
                {
                    return;
                }

                selectedEnvironmentIndex = value;
                RaisePropertyChanged();
            }
        }

        public ProjectVersionElementViewModel SelectedFixVersion
        {
            get => selectedFixVersion;
            internal set
            {
                if (Equals(selectedFixVersion, value))
                {
                    return;
                }

                selectedFixVersion = value;
                RaisePropertyChanged();
            }
        }

        public TestPlanElementViewModel SelectedTestPlan
        {
            get => selectedTestPlan;
            internal set
            {
                if (Equals(selectedTestPlan, value))
                {
                    return;
                }

                selectedTestPlan = value;
                // The derived display title is announced before the property itself, so the label
                // follows any change of test plan, including a reset to null.
                RaisePropertyChanged(nameof(TestPlanSelectedValueTitle));

                RaisePropertyChanged();
            }
        }

        public ProjectEnvironmentElementViewModel SelectedEnvironment
        {
            get => selectedEnvironment;
            internal set
            {
                if (Equals(selectedEnvironment, value))
                {
                    return;
                }

                selectedEnvironment = value;
                RaisePropertyChanged();
            }
        }
        public bool CanCreate => true;

        private bool canReset;

        public bool CanReset
        {
            get => canReset;
            internal set
            {
                if (canReset == value)
                {
                    return;
                }

                canReset = value;
                RaisePropertyChanged();
            }
        }


        /// <summary>
        /// Both repositories are resolved from the container during field initialization, before
        /// the constructor body runs.
        /// </summary>
        private readonly IProjectVersionRepository versionRepo = App.Container.Resolve<IProjectVersionRepository>();
        private readonly ITestEnvironmentsRepository environmentRepo = App.Container.Resolve<ITestEnvironmentsRepository>();
        public GenerateExecutionsReportViewModel()
        {
            Title = "Generate Report";

            SyncDataCommand = new Command(SYNC_DATA_COMMAND_TAG,
                () => CanSyncData(),
                ct => SyncData(ct));
            PickTestPlanCommand = new Command(PICK_TESTPLAN_COMMAND_TAG,
                () => CanPickTestPlan(),
                ct => PickTestPlan(ct));
            GenerateCommand = new Command(GENERATE_COMMAND_TAG,
                () => CanGenerateReport(),
                ct => GenerateReport(ct));
            ResetParametersCommand = new Command(RESET_PARAMETERS_COMMAND_TAG,
                () => CanResetParameters(),
                ct => ResetParameters(ct));
            SetFixVersionCommand = new Command<ProjectVersionElementViewModel>(SET_FIX_VERSION_COMMAND_TAG,
                (x) => CanSetFixVersion(x),
                (x, ct) => SetFixVersion(x, ct));
            SetTestPlanCommand = new Command<TestPlanElementViewModel>(SET_TEST_PLAN_COMMAND_TAG,
                x => CanSetTestPlan(x),
                (x, ct) => SetTestPlan(x, ct));
            SetEnvironmentCommand = new Command<ProjectEnvironmentElementViewModel>(SET_ENVIRONMENT_COMMAND_TAG,
                x => CanSetEnvironment(x),
                (x, ct) => SetEnvironment(x, ct));

            // The sync handler clears IsBusy and publishes the loaded lists, and the Set handlers
            // re-announce CanCreate; PickTestPlanCommand gets no handler because its work is
            // raising an event.
            RegisterCommand(SyncDataCommand, OnSyncCompleted);
            RegisterCommand(PickTestPlanCommand);
            RegisterCommand(GenerateCommand, OnGenerateCompleted);
            RegisterCommand(SetFixVersionCommand, OnSetFixVersionCompleted);
            RegisterCommand(SetTestPlanCommand, OnSetTestPlanCompleted);
            RegisterCommand(SetEnvironmentCommand, OnSetEnvironmentCompleted);


        }
        /// <summary>
        /// A null bundle clears Context and still forces a refresh, which then keeps the previous
        /// title. A bundle equal to the current Context
        /// leaves the loaded data as it is.
        /// </summary>
        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle(bundle);

            bool shouldRefresh = false;
            if (bundle == null)
            {
                Context = null;
                shouldRefresh = true;
            }

            // A bundle of another non-null type changes nothing here, so no refresh happens for
            // it.
            if (bundle is GenerateReportNavigation reportParameters &&
                !Equals(Context, reportParameters))
            {
                Context = reportParameters;
                shouldRefresh = true;
            }
            if (shouldRefresh)
            {
                // Only the Test report type renames the tab; any other type keeps the current
                // title.
                switch (Context?.Report.Type)
                {
                    case ReportType.Test:
                        Title = "Executions Report";
                        break;
                }

                // Any refresh reloads both lists, which also resets the version and environment
                // selections to their "All" entries.
                SyncDataCommand.Execute(false);

            }
        }
        private bool CanSyncData()
        {
            return !IsBusy;
        }

        private bool CanGenerateReport()
        {
            return !IsBusy && CanCreate;
        }

        private bool CanPickTestPlan()
        {
            return !IsBusy;
        }
        private bool CanResetParameters()
        {
            return !IsBusy;
        }

        /// <summary>
        /// An element whose index is negative is treated as absent from the list. For lists "All",
        /// "2.0", "1.0" with index 0 selected, picking "2.0" gives 1 and is allowed, while picking
        /// "All" again gives 0 and is refused.
        /// </summary>
        private bool CanSetFixVersion(ProjectVersionElementViewModel fixVersion)
        {
            int idx = FixVersions.IndexOf((element) => fixVersion == element);
            return !IsBusy && idx >= 0 && idx != SelectedFixVersionIndex;
        }
        private bool CanSetTestPlan(TestPlanElementViewModel testPlan)
        {
            // A test plan without Content is refused, so a selected plan always carries something
            // for OnGenerateCompleted to read.
            return !IsBusy && testPlan != null && testPlan.Content != null;
        }
        private bool CanSetEnvironment(ProjectEnvironmentElementViewModel environment)
        {
            int idx = Environments.IndexOf((element) => environment == element);
            return !IsBusy && idx >= 0 && idx != SelectedEnvironmentIndex;
        }

        private async Task<CompletionStatus> SyncData(System.Threading.CancellationToken ct = default)
        {
            IsBusy = true;
            // With no Context, a null project is passed on to the repository.
            var projectVersions = await versionRepo.VersionsOf(Context?.Project, ct);
            // Returning at either cancellation point leaves the previous lists and selections in
            // place, because nothing is assigned until both loads finish.
            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }
            // The ordering is by name as a string, not as a version number: "1.0", "2.0" and
            // "10.0" come out as "2.0", "10.0", "1.0".
            var versionElements = projectVersions
                .OrderByDescending(i => i.Name)
                .Select(version => new ProjectVersionElementViewModel(version))
                .ToList();

            // The "All" entry has a null version as content and sits at index 0, which is why
            // index 0 is the default selection and the reset target.
            var all = new ProjectVersionElementViewModel(ProjectVersionElementViewModel.GroupType.None, "All", null);
            versionElements.Insert(0, all);

            string[] rawContent = (await environmentRepo.GetAll(true, ct)).Response;
            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }

            var environmentElements = rawContent
                .Select(env => new ProjectEnvironmentElementViewModel(env))
                .ToList();

            // The leading environment entry uses GroupType.All with null content, and
            // OnGenerateCompleted turns that group into a null environment filter.
            var allEnvs = new ProjectEnvironmentElementViewModel(ProjectEnvironmentElementViewModel.GroupType.All, null, null);
            environmentElements.Insert(0, allEnvs);

            // These are plain public fields with no change notification, so OnSyncCompleted raises
            // their change by name.
            FixVersions = versionElements.AsReadOnly();
            Environments = environmentElements.AsReadOnly();

            // Each element and its index are set together so the pair stays consistent; the
            // selected test plan is not touched by a sync.
            SelectedEnvironment = environmentElements[0];
            SelectedEnvironmentIndex = 0;
            SelectedFixVersion = versionElements[0];
            SelectedFixVersionIndex = 0;

            CanReset = true;
            return CompletionStatus.Completed;
        }

        /// <summary>
        /// Relies on SyncData having filled FixVersions and Environments, since it reads index 0 of
        /// each list.
        /// </summary>
        private Task<CompletionStatus> ResetParameters(System.Threading.CancellationToken ct = default)
        {
            SelectedEnvironment = Environments[0];
            SelectedEnvironmentIndex = 0;
            SelectedFixVersion = FixVersions[0];
            SelectedFixVersionIndex = 0;
            SelectedTestPlan = null;


            return Task.FromResult(CompletionStatus.Completed);
        }



        /// <summary>
        /// Finishes at once; the report parameters are read and sent in OnGenerateCompleted.
        /// </summary>
        private Task<CompletionStatus> GenerateReport(System.Threading.CancellationToken ct = default)
        {
            return Task.FromResult(CompletionStatus.Completed);
        }

        private Task<CompletionStatus> PickTestPlan(System.Threading.CancellationToken ct = default)
        {
            // The event is queued to the main thread, so this command reports Completed before any
            // handler runs; the sender passed is null.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                var pickTestPlanNavigation = new PickTestPlanNavigation();

                ShowPickTestPlan?.Invoke(null, pickTestPlanNavigation);
            });

            return Task.FromResult(CompletionStatus.Completed);
        }

        private Task<CompletionStatus> SetFixVersion(ProjectVersionElementViewModel versionElement, System.Threading.CancellationToken ct = default)
        {
            // The index is stored first and the element is then read back through it;
            // CanSetFixVersion has already checked that the element is in the list.
            SelectedFixVersionIndex = FixVersions.IndexOf((element) => element == versionElement);
            SelectedFixVersion = FixVersions[SelectedFixVersionIndex];

            return Task.FromResult(CompletionStatus.Completed);
        }
        private Task<CompletionStatus> SetTestPlan(TestPlanElementViewModel testPlanElement, System.Threading.CancellationToken ct = default)
        {
            SelectedTestPlan = testPlanElement;

            return Task.FromResult(CompletionStatus.Completed);
        }
        private Task<CompletionStatus> SetEnvironment(ProjectEnvironmentElementViewModel priorityElement, System.Threading.CancellationToken ct = default)
        {
            SelectedEnvironmentIndex = Environments.IndexOf((element) => element == priorityElement);
            SelectedEnvironment = Environments[SelectedEnvironmentIndex];

            return Task.FromResult(CompletionStatus.Completed);
        }

        /// <summary>
        /// IsBusy is cleared on both the success and the failure path, which re-enables every
        /// command that checks it.
        /// </summary>
        private void OnSyncCompleted(object sender, BaseCommandResult commandResult)
        {
            IsBusy = false;
            if (commandResult.Success)
            {
                RaisePropertyChanged(nameof(FixVersions));
                RaisePropertyChanged(nameof(SelectedFixVersion));
                RaisePropertyChanged(nameof(SelectedFixVersionIndex));

                RaisePropertyChanged(nameof(Environments));
                RaisePropertyChanged(nameof(SelectedEnvironment));
                RaisePropertyChanged(nameof(SelectedEnvironmentIndex));

                RaisePropertyChanged(nameof(CanReset));

                return;
            }

            // Error.FromCommandResult may yield null, and only a non-null error is raised on the
            // UI.
            var error = Error.FromCommandResult(commandResult);
            if (error != null)
            {
                RunUI(ErrorEvent, error);
            }
        }

        /// <summary>
        /// The selections are read when the handler runs, and commandResult is not inspected.
        /// </summary>
        private void OnGenerateCompleted(object sender, BaseCommandResult commandResult)
        {
            var project = Context.Project;
            var fixVersion = SelectedFixVersion.Content;
            // This is null both when no test plan is chosen and when the chosen plan's content is
            // not a TestPlan.
            var testPlan = SelectedTestPlan?.Content as TestPlan;
            string environment = null;
            // All maps to a null environment, Specific to the element's own content, and Empty to
            // an empty string, so the report can tell those three cases apart.
            switch (SelectedEnvironment.ElementType)
            {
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

            // Only the Test report type navigates; any other type raises no event.
            switch (Context.Report.Type)
            {
                case ReportType.Test:
                    var executionReport = new ExecutionReportNavigation(project, fixVersion, testPlan, environment);
                    ShowTestReport?.Invoke(null, executionReport);
                    break;
            }
        }

        /// <summary>
        /// Each Set handler re-announces CanCreate, so bindings re-read it after a selection
        /// changes.
        /// </summary>
        private void OnSetFixVersionCompleted(object sender, BaseCommandResult commandResult)
        {
            RaisePropertyChanged(nameof(CanCreate));
        }
        private void OnSetTestPlanCompleted(object sender, BaseCommandResult commandResult)
        {
            RaisePropertyChanged(nameof(CanCreate));
        }
        private void OnSetEnvironmentCompleted(object sender, BaseCommandResult commandResult)
        {
            RaisePropertyChanged(nameof(CanCreate));
        }

    }
}
