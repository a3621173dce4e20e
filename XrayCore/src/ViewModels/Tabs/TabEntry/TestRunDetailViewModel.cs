/*
 * Shows one test run and lets the user change the run's status or a step's status, or open a step,
 * pre-condition or defect. Navigation attaches a TestRunDetailNavigation bundle as the context. A
 * different bundle clears what was shown. LoadData then fetches the run and its related data in
 * parallel, fills the base class's Run, Test and Project and this class's display properties, and
 * RaiseDataChanged tells the view. Both status commands call the run repository, track the change
 * and load everything again, keeping IsBusy set so the other commands stay disabled. The show
 * commands only build a navigation bundle from the loaded data and raise the matching event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Command;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Tabs.Holder;
using TestType = XrayCore.Core.Domain.Test.Test.TestType;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// One test run: its status, the test's description, definition, pre-conditions and steps, and
    /// the run's comment, evidence and defects (see the base class). A run assigned to someone else
    /// is shown read-only, with a warning.
    /// </summary>
    public class TestRunDetailViewModel : BaseRunDetailViewModel<TestRunDetailViewModel>
    {
        /// <summary>
        /// Each tag is the name of its own field, through nameof, so every command gets a distinct
        /// string.
        /// </summary>
        private static readonly string UPDATE_RUN_STATUS_COMMAND_TAG = nameof(UPDATE_RUN_STATUS_COMMAND_TAG);
        private static readonly string UPDATE_STEP_STATUS_COMMAND_TAG = nameof(UPDATE_STEP_STATUS_COMMAND_TAG);
        private static readonly string SHOW_STEP_COMMAND_TAG = nameof(SHOW_STEP_COMMAND_TAG);
        private static readonly string SHOW_PRECONDITION_COMMAND_TAG = nameof(SHOW_PRECONDITION_COMMAND_TAG);
        private static readonly string SHOW_DEFECT_COMMAND_TAG = nameof(SHOW_DEFECT_COMMAND_TAG);

        /// <summary>
        /// The repositories are resolved from the application container when the view model is
        /// constructed.
        /// </summary>
        private readonly ITestRepository testRepository = App.Container.Resolve<ITestRepository>();
        private readonly IIssueRepository issueRepository = App.Container.Resolve<IIssueRepository>();
        private readonly ITestStatusRepository statusRepository = App.Container.Resolve<ITestStatusRepository>();
        private readonly IProjectRepository projectRepository = App.Container.Resolve<IProjectRepository>();

        /// <summary>
        /// AttachBundle sets this. It is null before any bundle and after a null one, and
        /// HasContext also needs its TestRun.
        /// </summary>
        private TestRunDetailNavigation Context;

        #region Navigation
        public event NavigationHandler<TestRunDetailViewModel, StepsHolderViewModelNavigation> ShowStepsDetailed;
        public event NavigationHandler<TestRunDetailViewModel, PreConditionNavigation> ShowPreCondition;
        public event NavigationHandler<TestRunDetailViewModel, DefectNavigation> ShowDefect;
        #endregion

        #region Texts
        public string SummaryTitle => _localizationService.GetTextFor(LC.TestRunDetails_Summary_Title);
        public string DescriptionTitle => _localizationService.GetTextFor(LC.TestRunDetails_Description_Title);
        public string DefinitionTitle => _localizationService.GetTextFor(LC.TestRunDetails_Definition_Title);
        public string PreConditionsTitle => _localizationService.GetTextFor(LC.TestRunDetails_PreConditions_Title);
        public string StepsTitle => _localizationService.GetTextFor(LC.TestRunDetails_TestSteps_Title);
        public string RunStatusHeader => _localizationService.GetTextFor(LC.TestRunDetails_Status_Header);
        public string NoPreConditionsMessage => _localizationService.GetTextFor(LC.TestRunDetails_No_PreConditions_Message);
        public string NoStepsMessage => _localizationService.GetTextFor(LC.TestRunDetails_No_Steps_Message);
        public string WarningMessage => _localizationService.GetTextFor(LC.TestRunDetails_Display_Only_Warning);
        public string ChangeRunStatusMenuTitle => _localizationService.GetTextFor(LC.TestRunDetails_Change_Run_Status_Tile);
        public string ChangeStepStatusMenuTitle => _localizationService.GetTextFor(LC.TestRunDetails_Change_Step_Status_Tile);
        #endregion

        #region Data
        /// <summary>
        /// Test key and summary, e.g. "CALC-12: Sum two numbers".
        /// </summary>
        public string FullTitle { get; private set; }
        public string Summary { get; private set; }
        public string RunStatus { get; private set; }
        public string RunStatusColorHex { get; private set; }
        public string Description { get; private set; }
        public string Definition { get; private set; }
        public bool DisplayDescriptionSection { get; private set; }
        public bool DisplayDefinitionSection { get; private set; }
        public bool DisplayStepSection { get; private set; }
        public bool DisplayWarning { get; private set; }
        /// <summary>
        /// These lists start as empty arrays so the view can bind before any load, and ClearData
        /// restores the same empty state.
        /// </summary>
        public IReadOnlyList<PreConditionElementViewModel> PreConditions { get; private set; } = new PreConditionElementViewModel[0];
        public IReadOnlyList<TestStepElementViewModel> Steps { get; private set; } = new TestStepElementViewModel[0];
        public IReadOnlyList<TestStatusElementViewModel> TestStepStatusList { get; private set; } = new TestStatusElementViewModel[0];

        /// <summary>
        /// A run assigned to another user is read-only, and both status commands check this.
        /// </summary>
        protected override bool IsReadOnly => DisplayWarning;
        #endregion

        #region Commands
        public Command<TestStatusElementViewModel> UpdateRunStatusCommand;
        public Command<TestStepElementViewModel, TestStatusElementViewModel> UpdateStepStatusCommand;
        public Command<TestStepElementViewModel> ShowStepCommand;
        public Command<PreConditionElementViewModel> ShowPreconditionCommand;
        public Command<DefectElementViewModel> ShowDefectCommand;
        #endregion

        public TestRunDetailViewModel()
        {
            // The title starts generic. AttachBundle and LoadData replace it with the test key.
            Title = _localizationService.GetTextFor(LC.TestRunDetails_Title_Header);

            UpdateRunStatusCommand = new Command<TestStatusElementViewModel>(UPDATE_RUN_STATUS_COMMAND_TAG, CanUpdateRunStatus, UpdateRunStatus);
            UpdateStepStatusCommand = new Command<TestStepElementViewModel, TestStatusElementViewModel>(UPDATE_STEP_STATUS_COMMAND_TAG, CanUpdateStepStatus, UpdateStepStatus);
            ShowStepCommand = new Command<TestStepElementViewModel>(SHOW_STEP_COMMAND_TAG, CanShowStep, ShowStep);
            ShowPreconditionCommand = new Command<PreConditionElementViewModel>(SHOW_PRECONDITION_COMMAND_TAG, CanShowPrecondition, ShowPrecondition);
            ShowDefectCommand = new Command<DefectElementViewModel>(SHOW_DEFECT_COMMAND_TAG, CanShowDefect, ShowDefectScreen);

            // Both status commands share OnUpdateStatusCompleted, which reports a failed result
            // with the generic error texts.
            RegisterCommand(UpdateRunStatusCommand, OnUpdateStatusCompleted, false);
            RegisterCommand(UpdateStepStatusCommand, OnUpdateStatusCompleted, false);
            RegisterCommand(ShowStepCommand);
            RegisterCommand(ShowPreconditionCommand);
            RegisterCommand(ShowDefectCommand);
        }

        /// <summary>
        /// A different run drops what was shown; the screen loads the new one when it opens. A null
        /// bundle only forgets the context.
        /// </summary>
        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);

            if (bundle == null)
            {
                Context = null;
            }
            else if (bundle is TestRunDetailNavigation navigation && Context != navigation)
            {
                Context = navigation;
                ClearData();
                // A bundle without a run keeps the generic title.
                Title = navigation.TestRun?.TestKey ?? _localizationService.GetTextFor(LC.TestRunDetails_Title_Header);
            }
        }

        protected override bool HasContext => Context?.TestRun != null;

        protected override void ClearData()
        {
            base.ClearData();
            // Everything goes back to the unloaded state, so a new run never shows the previous
            // run's text or sections.
            FullTitle = Summary = RunStatus = RunStatusColorHex = Description = Definition = null;
            DisplayDescriptionSection = DisplayDefinitionSection = DisplayStepSection = DisplayWarning = false;
            PreConditions = new PreConditionElementViewModel[0];
            Steps = new TestStepElementViewModel[0];
            TestStepStatusList = new TestStatusElementViewModel[0];
        }

        /// <summary>
        /// The run is fetched again, then its test, the test issue, the run's comment, steps,
        /// defects and evidence and both status lists side by side, then the test's pre-conditions.
        /// Without a project in the context the run's project is looked up by key, so the defect
        /// screens get one.
        /// </summary>
        protected override async Task<bool> LoadData(CancellationToken ct)
        {
            // The run is fetched again by the context run's Id, so the screen shows the
            // repository's current copy rather than the one carried in the bundle.
            var run = (await runRepository.Get(Context.TestRun.Id.ToString(), true, ct))?.Response;
            // A missing run or a cancellation returns false, which Reload turns into Failed or
            // Cancelled.
            if (run == null || ct.IsCancellationRequested)
                return false;

            // All eight requests start before any is awaited, so they run concurrently. Each needs
            // only the run fetched above.
            var testTask = testRepository.Get(run.TestKey, false, ct);
            var issueTask = issueRepository.Get(run.TestKey, true, ct);
            var commentTask = runRepository.CommentOf(run);
            var stepsTask = runRepository.StepsOf(run);
            var defectsTask = runRepository.DefectsOf(run);
            var evidencesTask = runRepository.EvidencesOf(run);
            var runStatusesTask = statusRepository.GetAll(false, ct);
            var stepStatusesTask = stepStatusRepository.GetAll(false, ct);
            await Task.WhenAll(testTask, issueTask, commentTask, stepsTask, defectsTask, evidencesTask, runStatusesTask, stepStatusesTask);
            if (ct.IsCancellationRequested)
                return false;

            var test = testTask.Result?.Response;
            // Pre-conditions need the test object, so they wait for testTask. Without a test the
            // list is empty.
            var preConditions = test != null ? await testRepository.PreconditionsOf(test, ct) : new PreCondition[0];
            var project = Context.Project;
            if (project == null && run.ProjectKey != null)
            {
                // The first project whose Key equals the run's ProjectKey is taken. If none
                // matches, project stays null.
                project = (await projectRepository.GetAll(false, ct))?.Response?.FirstOrDefault(candidate => candidate.Key == run.ProjectKey);
            }
            if (ct.IsCancellationRequested)
                return false;

            // The run carries what was just fetched, so the step and defect screens get it too.
            run.Steps = (stepsTask.Result ?? new RunStep[0]).OrderBy(step => step.Index).ToArray();
            run.Defects = defectsTask.Result ?? new RunDefect[0];
            run.Evidences = evidencesTask.Result ?? new RunFileAttachment[0];
            run.Comment = commentTask.Result?.Text;

            // These are the values that the step, pre-condition and defect navigations are built
            // from.
            Run = run;
            Test = test;
            Project = project;
            Version = Context.Version;
            TestPlan = Context.TestPlan;
            TestExecution = Context.TestExecution;

            // Both status lists are ordered by Rank, and a failed fetch gives an empty list.
            TestStatusList = ToElements(runStatusesTask.Result?.Response);
            TestStepStatusList = ToElements(stepStatusesTask.Result?.Response);

            Title = run.TestKey;
            // The run's own summary is used when the test could not be fetched. For example, key
            // CALC-12 with summary "Sum two numbers" gives the FullTitle "CALC-12: Sum two
            // numbers".
            Summary = test?.Summary ?? run.TestSummary;
            FullTitle = $"{run.TestKey}: {Summary}";
            RunStatus = run.Status;
            // The run's own color wins. Otherwise the color is looked up by status name, and it
            // stays null if neither has one.
            RunStatusColorHex = run.ColorHex ?? statusRepository.Get(run.Status)?.ColorHexCode;

            var description = issueTask.Result?.Response?.Description;
            // The description section is always shown, and a blank description is replaced by the
            // localized placeholder.
            Description = string.IsNullOrWhiteSpace(description) ? _localizationService.GetTextFor(LC.TestRunDetails_No_Description_Message) : description;
            DisplayDescriptionSection = true;
            Definition = test?.Definition;
            // The test's type is preferred, with the run's type as the fallback when the test is
            // missing.
            var testType = test?.Type ?? run.TestType;
            // A definition is shown only for non-manual tests, and only when it is not blank.
            DisplayDefinitionSection = testType != TestType.Manual && !string.IsNullOrWhiteSpace(Definition);
            // Manual tests always show the step section, even with zero steps. Other tests show it
            // only when the run has steps.
            DisplayStepSection = testType == TestType.Manual || run.Steps.Length > 0;
            // The comparison is ordinal, so case matters. For example, assignee "qa1" against user
            // key "QA1" shows the warning and makes the run read-only, while an unassigned run
            // stays editable.
            DisplayWarning = !string.IsNullOrEmpty(run.Assignee) && !string.Equals(run.Assignee, userService.Key, StringComparison.Ordinal);

            // A new read-only list is built on every load, so the property change raised
            // afterwards points the view at a fresh instance.
            PreConditions = preConditions.Select(preCondition => new PreConditionElementViewModel(preCondition)).ToList().AsReadOnly();
            // Each step element receives the step-status entry found by the step's status name.
            Steps = run.Steps.Select(step => new TestStepElementViewModel(step, stepStatusRepository.Get(step.Status))).ToList().AsReadOnly();
            SetDefects(run.Defects);
            SetEvidences(run.Evidences);
            SetComment(run.Comment);

            return true;
        }

        private static IReadOnlyList<TestStatusElementViewModel> ToElements(TestStatus[] statuses)
        {
            // A null array becomes an empty list. Statuses are sorted by ascending Rank before
            // they are wrapped.
            return (statuses ?? new TestStatus[0]).OrderBy(status => status.Rank).Select(status => new TestStatusElementViewModel(status)).ToList().AsReadOnly();
        }

        /// <summary>
        /// DisplayWarning goes before the base properties: the screen enables the comment field by
        /// both, and CanUploadComment must win.
        /// </summary>
        protected override void RaiseDataChanged()
        {
            RaisePropertyChanged(nameof(FullTitle));
            RaisePropertyChanged(nameof(Summary));
            RaisePropertyChanged(nameof(RunStatus));
            RaisePropertyChanged(nameof(RunStatusColorHex));
            RaisePropertyChanged(nameof(Description));
            RaisePropertyChanged(nameof(Definition));
            RaisePropertyChanged(nameof(DisplayDescriptionSection));
            RaisePropertyChanged(nameof(DisplayDefinitionSection));
            RaisePropertyChanged(nameof(DisplayStepSection));
            RaisePropertyChanged(nameof(DisplayWarning));
            RaisePropertyChanged(nameof(PreConditions));
            RaisePropertyChanged(nameof(Steps));
            RaisePropertyChanged(nameof(TestStepStatusList));
            base.RaiseDataChanged();
        }

        #region UpdateStatus
        private bool CanUpdateRunStatus(TestStatusElementViewModel status)
        {
            // This is disabled while busy, before a run is loaded, for read-only runs, and when
            // the chosen status has the same name as the run's current status.
            return !IsBusy && Run != null && !IsReadOnly && status?.Content != null && status.Content.Name != Run.Status;
        }

        private bool CanUpdateStepStatus(TestStepElementViewModel step, TestStatusElementViewModel status)
        {
            // The same rules apply as for the run, except the chosen status is compared with this
            // step's current status.
            return !IsBusy && Run != null && !IsReadOnly && step?.Content != null && status?.Content != null && status.Content.Name != step.Content.Status;
        }

        /// <summary>
        /// The server may change step statuses along with the run's, so everything is loaded again
        /// after the change.
        /// </summary>
        private async Task<BaseCommand.CompletionStatus> UpdateRunStatus(TestStatusElementViewModel status, CancellationToken ct)
        {
            // IsBusy stays set across the update and the reload, which disables every command's
            // Can check. The finally block clears it even if an exception is thrown.
            IsBusy = true;
            try
            {
                // A false result becomes Cancelled if the token was cancelled and Failed
                // otherwise. Tracking and reloading are then skipped.
                if (!await runRepository.UpdateRunStatus(Run, status.Content, ct))
                    return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;

                // The change is tracked only after the repository accepted it, and before the
                // reload starts.
                await trackingService.TrackUpdateTestStatusChangeEvent(Run, status.Content);
                return await Reload(ct);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// A step's status decides the run's, so everything is loaded again after the change.
        /// </summary>
        private async Task<BaseCommand.CompletionStatus> UpdateStepStatus(TestStepElementViewModel step, TestStatusElementViewModel status, CancellationToken ct)
        {
            IsBusy = true;
            try
            {
                // If the step update is refused, the run is not tracked or reloaded, and the
                // result is classified the same way as for the run status.
                if (!await runRepository.UpdateStepStatus(Run, step.Content, status.Content, ct))
                    return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;

                await trackingService.TrackUpdateTestStatusChangeEvent(step.Content, status.Content);
                return await Reload(ct);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task<BaseCommand.CompletionStatus> Reload(CancellationToken ct)
        {
            // Completed is returned only after LoadData succeeded and the view has been told about
            // the new values.
            if (!await LoadData(ct))
                return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;

            // LoadData assigns the properties without notification, so this call is what refreshes
            // the view.
            RaiseDataChanged();
            return BaseCommand.CompletionStatus.Completed;
        }

        private void OnUpdateStatusCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            // The generic error title and message are shown for a failed status update.
            ReportFailure(result, LC.Error_Generic_Title, LC.Error_Generic_Message);
        }
        #endregion

        #region Show
        /// <summary>
        /// Run is required because ShowStep searches Run.Steps.
        /// </summary>
        private bool CanShowStep(TestStepElementViewModel step) => !IsBusy && step?.Content != null && Run != null;

        /// <summary>
        /// Opens the step pager on the tapped step.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> ShowStep(TestStepElementViewModel step, CancellationToken ct)
        {
            // The step is found by Id in Run.Steps, which has the same order as the Steps list,
            // and its position becomes the pager's start. A step that is not in the run gives
            // Failed and no navigation.
            var index = Array.FindIndex(Run.Steps, candidate => candidate.Id == step.Content.Id);
            if (index < 0)
                return Task.FromResult(BaseCommand.CompletionStatus.Failed);

            // The pager receives the whole loaded context, so it can show and change every step of
            // the run.
            Navigate(ShowStepsDetailed, new StepsHolderViewModelNavigation(Project, Version, TestPlan, TestExecution, Run, Test, index));
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        private bool CanShowPrecondition(PreConditionElementViewModel preCondition) => !IsBusy && preCondition?.Content != null;

        private Task<BaseCommand.CompletionStatus> ShowPrecondition(PreConditionElementViewModel preCondition, CancellationToken ct)
        {
            // The pre-condition screen receives only the pre-condition itself.
            Navigate(ShowPreCondition, new PreConditionNavigation(preCondition.Content));
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        private bool CanShowDefect(DefectElementViewModel defect) => !IsBusy && defect?.Content != null;

        private Task<BaseCommand.CompletionStatus> ShowDefectScreen(DefectElementViewModel defect, CancellationToken ct)
        {
            // The defect screen receives only the tapped defect's content.
            Navigate(ShowDefect, new DefectNavigation(defect.Content));
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }
        #endregion
    }
}
