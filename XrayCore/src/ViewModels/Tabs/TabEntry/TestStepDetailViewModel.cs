/*
 * Presents one run step's action, data, expected result, status, comment, evidence and defects,
 * and lets the user give the step a new status. AttachBundle stores the navigation context, fills
 * the page at once from the bundle's step, and then starts SyncDataCommand. LoadData fetches the
 * step, its evidence and the status list in parallel and hands the step to ShowStep, which copies
 * context and step into the bound properties. UpdateStepStatusCommand sends the chosen status,
 * then calls LoadData again and raises change notifications. IsBusy is held during the update, so
 * CanUpdateStepStatus refuses a second update while the first is running.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Command;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// One step of a test run, as a page of the step pager: its action, data and expected result,
    /// its status, and its comment, evidence and defects (see the base class). The pager attaches
    /// the step's bundle when the page is selected, and that loads the step.
    /// </summary>
    public class TestStepDetailViewModel : BaseRunDetailViewModel<TestStepDetailViewModel>
    {
        private static readonly string UPDATE_STEP_STATUS_COMMAND_TAG = nameof(UPDATE_STEP_STATUS_COMMAND_TAG);

        /// <summary>
        /// Bundle of the shown step. It is null until a bundle is attached, and again after a null
        /// bundle, and in both cases HasContext is false.
        /// </summary>
        private TestStepDetailNavigation Context;

        #region Texts
        public string StepTitle => _localizationService.GetTextFor(LC.TestStep_Title_Step);
        public string DataTitle => _localizationService.GetTextFor(LC.TestStep_Title_Data);
        public string ExpectedResultsTitle => _localizationService.GetTextFor(LC.TestStep_Title_Expected_Results);
        public string ChangeRunStatusMenuTitle => _localizationService.GetTextFor(LC.TestRunDetails_Change_Step_Status_Tile);
        #endregion

        #region Data
        public string Step { get; private set; }
        public string Data { get; private set; }
        public string ExpectedResults { get; private set; }
        public string RunStatus { get; private set; }
        public string RunStatusHexColor { get; private set; }
        #endregion

        public Command<TestStatusElementViewModel> UpdateStepStatusCommand;

        public TestStepDetailViewModel()
        {
            // Title starts as the bare prefix; ShowStep later appends the step index.
            Title = _localizationService.GetTextFor(LC.TestStep_Title_PreFix);

            UpdateStepStatusCommand = new Command<TestStatusElementViewModel>(UPDATE_STEP_STATUS_COMMAND_TAG, CanUpdateStepStatus, UpdateStepStatus);
            RegisterCommand(UpdateStepStatusCommand, OnUpdateStepStatusCompleted, false);
        }

        /// <summary>
        /// A different step shows what its bundle carries at once and then loads it, because the
        /// page may already be on screen when the pager selects it. A null bundle only forgets the
        /// context.
        /// </summary>
        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);

            if (bundle == null)
            {
                Context = null;
            }
            else if (bundle is TestStepDetailNavigation navigation && Context != navigation)
            {
                Context = navigation;
                // Clearing first ensures that a bundle without a Step never shows the texts of the
                // previous step.
                ClearData();
                if (navigation.Step != null)
                {
                    ShowStep(navigation.Step);
                    RaiseDataChanged();
                }
                // The load is started even when the bundle carried no step.
                SyncDataCommand.Execute(false);
            }
        }

        /// <summary>
        /// Both values are required because LoadData dereferences Context.TestRun and Context.Step
        /// without checks.
        /// </summary>
        protected override bool HasContext => Context?.TestRun != null && Context.Step != null;

        protected override void ClearData()
        {
            base.ClearData();
            Step = Data = ExpectedResults = RunStatus = RunStatusHexColor = null;
        }

        /// <summary>
        /// Fetches the step, its evidence and the step statuses.
        /// </summary>
        protected override async Task<bool> LoadData(CancellationToken ct)
        {
            var run = Context.TestRun;
            // The three requests run concurrently. EvidencesOf receives no token, so cancelling
            // does not stop that request, but its result is dropped by the check after WhenAll.
            var stepTask = stepRepository.Get(run, Context.Step, ct);
            var evidencesTask = stepRepository.EvidencesOf(run, Context.Step);
            var statusesTask = stepStatusRepository.GetAll(false, ct);
            await Task.WhenAll(stepTask, evidencesTask, statusesTask);
            // Returning false leaves the values that are already shown unchanged.
            if (ct.IsCancellationRequested || stepTask.Result == null)
                return false;

            var step = stepTask.Result;
            // A null evidence result becomes an empty array, so SetEvidences never receives null
            // from this path.
            step.Evidences = evidencesTask.Result ?? new RunFileAttachment[0];

            // Statuses are ordered by ascending Rank, so ranks 3, 1, 2 are listed as 1, 2, 3. A
            // null response gives an empty list.
            TestStatusList = (statusesTask.Result?.Response ?? new TestStatus[0])
                .OrderBy(status => status.Rank)
                .Select(status => new TestStatusElementViewModel(status))
                .ToList().AsReadOnly();
            ShowStep(step);
            return true;
        }

        private void ShowStep(RunStep step)
        {
            Project = Context.Project;
            Version = Context.Version;
            TestPlan = Context.TestPlan;
            TestExecution = Context.TestExecution;
            Run = Context.TestRun;
            Test = Context.Test;
            CurrentStep = step;

            // For a step with Index 3, the title becomes the prefix followed by " 3".
            Title = $"{_localizationService.GetTextFor(LC.TestStep_Title_PreFix)} {step.Index}";
            Step = step.StepText;
            Data = step.DataText;
            ExpectedResults = step.ExpectedResultText;
            RunStatus = step.Status;
            // The colour is looked up by the status name. A status the repository does not know
            // gives a null colour.
            RunStatusHexColor = stepStatusRepository.Get(step.Status)?.ColorHexCode;
            SetComment(step.Comment);
            SetEvidences(step.Evidences);
            SetDefects(step.Defects);
        }

        protected override void RaiseDataChanged()
        {
            RaisePropertyChanged(nameof(Step));
            RaisePropertyChanged(nameof(Data));
            RaisePropertyChanged(nameof(ExpectedResults));
            RaisePropertyChanged(nameof(RunStatus));
            RaisePropertyChanged(nameof(RunStatusHexColor));
            base.RaiseDataChanged();
        }

        #region UpdateStepStatus
        private bool CanUpdateStepStatus(TestStatusElementViewModel status)
        {
            // The chosen status must differ by name from the step's current one. For example,
            // picking the status the step already has keeps the command disabled.
            return !IsBusy && CurrentStep != null && status?.Content != null && status.Content.Name != CurrentStep.Status;
        }

        /// <summary>
        /// The step is loaded again afterwards, so the page shows the server's state.
        /// </summary>
        private async Task<BaseCommand.CompletionStatus> UpdateStepStatus(TestStatusElementViewModel status, CancellationToken ct)
        {
            IsBusy = true;
            try
            {
                // Each failure is reported as Cancelled if the token was cancelled by then, and as
                // Failed otherwise.
                if (!await stepRepository.UpdateStepStatus(Run, CurrentStep, status.Content, ct))
                    return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;

                await trackingService.TrackUpdateTestStatusChangeEvent(CurrentStep, status.Content);

                // Reloading replaces CurrentStep and the texts with what the repository now
                // returns, so the page shows the stored status rather than the one that was
                // picked.
                if (!await LoadData(ct))
                    return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;

                RaiseDataChanged();
                return BaseCommand.CompletionStatus.Completed;
            }
            finally
            {
                // IsBusy is reset even when a call throws; otherwise CanUpdateStepStatus would
                // stay false.
                IsBusy = false;
            }
        }

        private void OnUpdateStepStatusCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            ReportFailure(result, LC.Error_Generic_Title, LC.Error_Generic_Message);
        }
        #endregion
    }
}
