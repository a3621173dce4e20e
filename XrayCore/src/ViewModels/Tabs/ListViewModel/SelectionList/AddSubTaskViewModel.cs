/*
 * Lets the user pick existing defect issues and attach them as sub-tasks to a test run, or to one
 * step of it when the navigation context carries a step. AttachBundle stores the
 * AddSubTaskNavigation context and clears the list and paging whenever that context changes.
 * SyncListAsync then loads the project's defect issue types and a 50-issue page of defects,
 * searched by JQL when search text is set. PostSyncProcess disables rows that are already linked
 * or whose type is not among the loaded defect types. AcceptSelection sends the selection to the
 * run or step repository and tracks the event, and OnAcceptSelectionCompleted clears the busy
 * flag, then either navigates back or raises an error.
 */
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList.Base;
using XrayCore.Extensions;
using System.Threading;
using XrayCore.Core.Services.Interface.Repository.Base;
using System.Threading.Tasks;
using XrayCore.Core.Services.Interface.Repository;
using Autofac;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using XrayCore.Core.Command;
using static XrayCore.Core.Command.BaseCommand;
using Xamarin.Essentials;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Navigation;
using XrayCore.Core.Domain.TestRunModels;

namespace XrayCore.ViewModels.Tabs.ListViewModel.SelectionList
{
    public class AddSubTaskViewModel : BaseListSelectionViewModel<JiraIssue, JiraIssueElementViewModel>
    {
        private readonly IProjectRepository projRepo = App.Container.Resolve<IProjectRepository>();
        private readonly IIssueRepository issueRepo = App.Container.Resolve<IIssueRepository>();

        private readonly ITestRunRepository runRepo = App.Container.Resolve<ITestRunRepository>();
        private readonly IRunStepRepository stepRepo = App.Container.Resolve<IRunStepRepository>();

        private readonly ITrackingService trackingService = App.Container.Resolve<ITrackingService>();
        private readonly IIssueTypeRepository issueTypeRepository = App.Container.Resolve<IIssueTypeRepository>();

        /// <summary>
        /// Null until AttachBundle supplies a bundle, so every use goes through null-conditional
        /// access.
        /// </summary>
        private AddSubTaskNavigation Context;
        /// <summary>
        /// Filled by SyncListAsync and read by PostSyncProcess. While it is still empty, every row
        /// counts as an unsupported type and becomes unclickable.
        /// </summary>
        protected List<IssueType> DefectIssueTypes;
        public override string AdvanceText => _localizationService.GetTextFor(LC.Done);

        public override string ContentListTitle => _localizationService.GetTextFor(LC.AddSubTask_Content_Title);

        public override string SelectionListTitle
        {
            get
            {
                // For example, with 3 rows selected the title reads "3 - " followed by the
                // localized text.
                var total = string.Format("{0} - ", SelectionManager.TotalSelected);
                return total + _localizationService.GetTextFor(LC.AddSubTask_Selection_Title);
            }
        }

        public AddSubTaskViewModel()
        {
            Title = _localizationService.GetTextFor(LC.TestRun_CreateDefect_Title_AddSubTask);
            EmptyNoContentMessage = _localizationService.GetTextFor(LC.AddSubTask_Empty_Content_Message);
            DefectIssueTypes = new List<IssueType>();
        }

        protected override JiraIssueElementViewModel ConvertToViewModel(JiraIssue arg)
        {
            return new JiraIssueElementViewModel(arg);
        }

        protected override bool ShouldShowItem(JiraIssueElementViewModel item)
        {
            // No row opens a detail view, and ShowItem is left empty to match.
            return false;
        }

        protected override void ShowItem(JiraIssueElementViewModel item)
        {
        }

        protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default(CancellationToken))
        {
            // With no context, project and version are null and are passed into both queries as
            // they are.
            Core.Domain.Project project = Context?.Project;
            ProjectVersion version = Context?.Version;

            IssueQueryContext queryContext = new IssueQueryContext.Builder
            {
                Project = project,
                Version = version,
                IgnoreAssigneeKey = true,
                IgnoreIssueType = true,
                IgnoreResolution = true,
                IgnoreVersion = true,
                IssueTypeCategory = IssueQueryContext.IssueTypeGroup.Defect
            }.Build();

            IssueTypeQueryContext issueTypeQueryContext = new IssueTypeQueryContext
            {
                Project = project,
                Type = IssueTypeQueryContext.TypeFilter.Defect
            };
            // Defect types are reloaded on every sync, including later pages, and replace the
            // previous list.
            IssueType[] res = (await issueTypeRepository.GetAll(issueTypeQueryContext, forceRemote, ct)).Response;
            DefectIssueTypes = res.ToList();

            // Each page starts at the paging cursor and asks for at most 50 issues.
            RangeDetails page = new RangeDetails(PagingStatus.NextPageToRequest, 50);

            JiraIssue[] issues = null;
            // Whitespace-only search text counts as none. Real search text is JQL-escaped before
            // it is sent.
            if (!string.IsNullOrWhiteSpace(SearchConstraint))
            {
                var response = await issueRepo.Search(SearchConstraint.JQLEscape(), queryContext, page, true, ct);
                issues = response.Response;
            }
            else
            {
                issues = (await issueRepo.GetRange(page, queryContext, true, ct)).Response;
            }

            // The next start advances by the number of issues returned; for example, start 0 with
            // 50 returned moves the cursor to 50.
            PagingStatus.UpdatePagination(issues, PagingStatus.NextPageToRequest + issues.Length, page.MaxResults);
            return issues.ToList();
        }

        protected override List<JiraIssueElementViewModel> LocalFilterList(string constraint, List<JiraIssueElementViewModel> original)
        {
            return original.Where(element => element.Content.MatchString(constraint)).ToList();
        }

        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle<TNavigtionBundle>(bundle);

            bool dataChanges = false;
            // A null bundle clears the context and counts as a data change.
            if (bundle == null)
            {
                Context = null;
                dataChanges = true;
            }
            else if (bundle is AddSubTaskNavigation navigation && Context != navigation)
            {
                Context = navigation;
                dataChanges = true;
            }

            if (dataChanges)
            {
                // Clearing prevents rows and page offsets from an old context from mixing with the
                // new query.
                RawContentList.Clear();
                PagingStatus.Reset();
            }
        }

        protected override List<JiraIssueElementViewModel> PostSyncProcess(List<JiraIssueElementViewModel> rawContentList)
        {
            List<JiraIssueElementViewModel> elements = base.PostSyncProcess(rawContentList);
            // Null when there is no context or no existing defects; isAlreadyAdded is then false
            // for every row.
            string[] existingDefectsKeys = Context?.ExistingDefects?.Select(defect => defect.IssueKey).ToArray();
            return elements.ForEachReturn(element =>
            {
                // Comparing with true turns the null result of a missing key list into false.
                bool isAlreadyAdded = existingDefectsKeys?.Contains(element.Content.Key) == true; 
                // Supported types are matched by name against the types loaded in the last sync.
                bool issueTypeUnsupported = !DefectIssueTypes.Select(issueType => issueType.Name).Contains(element.Content.IssueTypeName);
                if (isAlreadyAdded || issueTypeUnsupported)
                {
                    // Rows are only disabled here and never re-enabled.
                    element.IsClickable = false;
                }
            });
        }

        protected override bool CanAcceptSelection()
        {
            // Accepting requires at least one selected row and no operation already in progress.
            return !IsBusy && SelectionManager.CurrentSelection.Count > 0;
        }

        protected override async Task<CompletionStatus> AcceptSelection(CancellationToken ct = default(CancellationToken))
        {
            // Cleared in OnAcceptSelectionCompleted, not in this method.
            IsBusy = true;
            bool success = false;
            JiraIssue[] jiraIssues = SelectionManager.CurrentSelection.Select(element => element.Content).ToArray();
            // A cancellation found here returns before any repository call.
            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }

            // Without a step, the issues attach to the run; with one, they attach to that step
            // within the run.
            if (Context?.RunStep == null)
            {
                success = await runRepo.AddSubTask(Context?.TestRun, jiraIssues, ct);
            }
            else
            {
                success = await stepRepo.AddSubTask(Context?.TestRun, Context?.RunStep, jiraIssues, ct);
            }
           
            // On success with a step, two events are tracked, the step first and then the run.
            if (success)
            {
                if(Context?.RunStep != null)
                {
                    await trackingService.TrackCreateDefectEvent(DefectEventType.AddSubTask, Context.RunStep, null, null);
                }
            }

            if (success)
            {
                if (Context?.TestRun != null)
                {
                    await trackingService.TrackCreateDefectEvent(DefectEventType.AddSubTask, Context.TestRun, null, null);
                }
            }

            // A cancellation that arrives after the repository call still reports Cancelled, even
            // if the call succeeded.
            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }

            return success ? CompletionStatus.Completed : CompletionStatus.Failed;
        }

        protected override void OnAcceptSelectionCompleted(object sender, BaseCommandResult commandResult)
        {
            IsBusy = false;

            if (commandResult.Success)
            {
                // Navigation back runs on the main thread with a null bundle.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ShowPrevious?.Invoke(this, null);
                });
                return;
            }

            // If no error can be derived from the result, nothing is shown.
            Core.Error.Error error = Core.Error.Error.FromCommandResult(commandResult);
            if (error != null)
            {
                RunUI(ErrorEvent, error);
            }
        }

        protected override void OnSelectionChanged(object sender, int totalSelected)
        {
            base.OnSelectionChanged(sender, totalSelected);
            // The selection title includes the selected count, so it has to be refreshed on every
            // change.
            RaisePropertyChanged(nameof(SelectionListTitle));
        }
    }
}
