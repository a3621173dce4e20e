/*
 * Lets the user pick one Jira issue as the parent of a new sub-task defect, then raises
 * ShowCreateDefect with a CreateDefectNavigation built from the attached
 * PickParentIssueNavigation. AttachBundle stores that context and clears the list and paging when
 * it changes. SyncListAsync loads issues page by page, by JQL-escaped search text or by plain
 * range, and PostSyncProcess disables issues already recorded as defects on the run. Selection is
 * single-choice, and accepting needs exactly one selected issue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Essentials;
using static XrayCore.Core.Command.BaseCommand;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList.Base;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace XrayCore.ViewModels.Tabs.ListViewModel.SelectionList
{
    public class PickParentIssueViewModel : BaseListSelectionViewModel
        <JiraIssue, JiraIssueElementViewModel>
    {
        /// <summary>
        /// Set only through AttachBundle; while it is null, queries run with a null version and no
        /// issue is disabled.
        /// </summary>
        private PickParentIssueNavigation Context;
        public override string AdvanceText =>
            _localizationService.GetTextFor(LC.Next);

        public override string ContentListTitle => 
            _localizationService.GetTextFor(LC.PickIssue_Parent_Content_Title);
        public override string SelectionListTitle =>
            _localizationService.GetTextFor(LC.PickIssue_Parent_Selection_Title);

        private readonly IProjectRepository projRepo = App.Container.Resolve<IProjectRepository>();
        private readonly IIssueRepository issueRepo = App.Container.Resolve<IIssueRepository>();

        public event NavigationHandler<PickParentIssueViewModel, CreateDefectNavigation> ShowCreateDefect;

        public PickParentIssueViewModel()
        {
            Title = _localizationService.GetTextFor(LC.TestRun_CreateDefect_Title_SubTask);
            EmptyNoContentMessage = _localizationService.GetTextFor(LC.PickIssue_Parent_Empty_Content_Message);
        }

        protected override JiraIssueElementViewModel ConvertToViewModel(JiraIssue arg)
            => new JiraIssueElementViewModel(arg);

        protected override bool ShouldShowItem(JiraIssueElementViewModel item)
            => false;

        protected override void ShowItem(JiraIssueElementViewModel item)
        {
        }

        protected async override Task<List<JiraIssue>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default)
        {
            var version = Context?.Version;

            // Sub-tasks are left out of the results, and the context's version, possibly null, is
            // passed to the query.
            var queryContext = new IssueQueryContext.Builder
            {
                IgnoreAssigneeKey = true,
                IgnoreIssueType = true,
                IgnoreResolution = true,
                IgnoreVersion = true,
                IncludeSubTasks = false,
                Project = null, // may not belong to target project.
                Version = version,
            }.Build();
            var page = new Core.Services.Interface.Repository.Base.RangeDetails
                    (PagingStatus.NextPageToRequest, 50);

            JiraIssue[] answer = null;
            // Non-blank search text is JQL-escaped and sent as a search; blank or whitespace-only
            // text fetches the range with no text filter.
            if (!string.IsNullOrWhiteSpace(SearchConstraint))
            {
                var searchResult = await issueRepo
                    .Search(SearchConstraint.JQLEscape(), queryContext, page, true, ct);
                answer = searchResult.Response;
            }
            else
                answer = (await issueRepo.GetRange(page, queryContext, true, ct)).Response;

            // The second argument is the offset after this page: starting at 0 with 50 issues
            // returned gives 50, and a short page of 12 gives 12.
            PagingStatus.UpdatePagination(answer, PagingStatus.NextPageToRequest + answer.Length,
                page.MaxResults);
            return answer.ToList();
        }    

        protected override List<JiraIssueElementViewModel> LocalFilterList(string constraint, List<JiraIssueElementViewModel> original)
            => original.Where(element => element.Content.MatchString(constraint)).ToList();

        /// <summary>
        /// The base attach runs first; the list is cleared only when the context changes, so
        /// re-attaching an equal bundle keeps the loaded issues and paging.
        /// </summary>
        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);
            var resetNeeded = false;
            switch (bundle)
            {
                case null:
                    Context = null;
                    resetNeeded = true;
                    break;
                // Context != context uses PickParentIssueNavigation's value comparison, so a new
                // instance with the same fields is not a change.
                case PickParentIssueNavigation context when Context != context:
                    Context = context;
                    resetNeeded = true;
                    break;
                default:
                    break;
            }
            if (resetNeeded)
            {
                RawContentList.Clear();
                PagingStatus.Reset();
            }
        }

        protected override List<JiraIssueElementViewModel> PostSyncProcess(List<JiraIssueElementViewModel> rawContentList)
        {
            var answer = base.PostSyncProcess(rawContentList);
            // Null when there is no context or no defect array, in which case every issue stays
            // clickable.
            string[] existingDefectsKeys =
                Context?.ExistingDefects?
                .Select(defect => defect.IssueKey)
                .ToArray();

            return answer.ForEachReturn(element =>
            {
                // An issue whose key already appears among the run's defects cannot be clicked, so
                // it cannot be picked as parent.
                if (existingDefectsKeys?.Contains(element.Content.Key) ?? false)
                {
                    element.IsClickable = false;
                }
            });
        }

        protected override Task<CompletionStatus> SetSelectionState(JiraIssueElementViewModel targetElement, CancellationToken ct = default)
        {
            // Tapping an issue that is not selected first clears the selection, making the list
            // single-select; tapping the selected issue reaches the base with the selection
            // intact.
            if (!SelectionManager.Contains(targetElement))
                SelectionManager.ClearSelection();
            return base.SetSelectionState(targetElement, ct);
        }

        /// <summary>
        /// AcceptSelection relies on this to hand over a single parent.
        /// </summary>
        protected override bool CanAcceptSelection()
            => !IsBusy && SelectionManager.CurrentSelection.Count == 1;

        protected override Task<CompletionStatus> AcceptSelection(CancellationToken ct = default)
        {
            IsBusy = true;
            var parentIssue = SelectionManager
                .CurrentSelection
                .Select(element => element.Content)
                .ToArray();

            // Arguments follow the CreateDefectNavigation constructor order; the selected issues
            // go last as the parent array, holding one issue because of CanAcceptSelection.
            var navBundle = new CreateDefectNavigation(
                CreateDefectNavigation.DefectType.SubTask,
                Context?.Project,
                Context?.Version,
                Context?.TestPlan,
                Context?.TestRun,
                Context?.Test,
                Context?.RunStep,
                parentIssue);

            // The event is raised through the main thread so handlers that navigate run on the UI
            // thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ShowCreateDefect?.Invoke(this, navBundle);
            });

            IsBusy = false;
            return Task.FromResult(CompletionStatus.Completed);
        }

        /// <summary>
        /// Overridden to do nothing after acceptance; the follow-up is the ShowCreateDefect event
        /// raised in AcceptSelection.
        /// </summary>
        protected override void OnAcceptSelectionCompleted(object sender, BaseCommandResult commandResult)
        {
            return;
        }
    }
}
