/*
 * Lets the user pick one Jira test plan and reports it through SelectedTestPlan as a
 * TestPlanElementViewModel. SyncListAsync queries issues by escaped search text or by range, turns
 * each returned issue into a domain object by its type name and advances paging by the raw page
 * size. AttachBundle clears the list and paging whenever a different bundle instance arrives.
 * Selection is single-choice and accepting needs exactly one selected item.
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
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList.Base;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace XrayCore.ViewModels.Tabs.ListViewModel.SelectionList
{
    public class PickTestPlanViewModel : BaseListSelectionViewModel
        <JiraIssue, BaseJiraStateElementViewModel<JiraIssue>>
    {
        /// <summary>
        /// Kept only for change detection in AttachBundle; its data is never read here.
        /// </summary>
        private PickTestPlanNavigation Context;
        public override string AdvanceText =>
            _localizationService.GetTextFor(LC.Done);

        public override string ContentListTitle => null;
        public override string SelectionListTitle => null;

        private readonly IIssueRepository issueRepo = App.Container.Resolve<IIssueRepository>();

        public event EventHandler<TestPlanElementViewModel> SelectedTestPlan;

        public PickTestPlanViewModel()
        {
            Title = "Select Test Plan";
            EmptyNoContentMessage = "No Test Plan found.";
        }

        /// <summary>
        /// Only TestPlan issues become element view models; an issue of any other type throws
        /// ArgumentException.
        /// </summary>
        protected override BaseJiraStateElementViewModel<JiraIssue> ConvertToViewModel(
            JiraIssue issue)
            => (issue as TestPlan) switch
                {
                    TestPlan plan => new TestPlanElementViewModel(plan),
                    _ => throw new ArgumentException
                        ($"PickTestPlanViewModel does not support Elements of type: {issue.GetType()}")
                };

        protected override bool ShouldShowItem(BaseJiraStateElementViewModel<JiraIssue> item)
            => false;

        protected override void ShowItem(BaseJiraStateElementViewModel<JiraIssue> item)
        {
        }

        protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default)
        {
            var answer = new List<JiraIssue>();
            var page = new Core.Services.Interface.Repository.Base.RangeDetails
                    (PagingStatus.NextPageToRequest, 50);
            JiraIssue[] jiraIssues = null;
            // IgnoreIssueType stays false here, unlike the other ignore flags, and the builder is
            // given the type name "Test Plan" before Build.
            var queryBuilder = new IssueQueryContext.Builder
            {
                IgnoreAssigneeKey = true,
                IgnoreIssueType = false,
                IgnoreResolution = true,
                IgnoreVersion = true,
            };
            queryBuilder.Add("Test Plan");
            if (!string.IsNullOrWhiteSpace(SearchConstraint))
            {
                var searchResult = await issueRepo
                    .Search(SearchConstraint.JQLEscape(), queryBuilder.Build(), page, true, ct);
                jiraIssues = searchResult.Response;
            }
            else
                jiraIssues = (await issueRepo.GetRange(page, queryBuilder.Build(), true, ct)).Response;

            // A cancelled request returns an empty list before any conversion or paging update.
            if (ct.IsCancellationRequested)
                return answer;
            // Each issue is converted by its type name; the issue is dropped when FromJiraIssue
            // returns null or the type name matches neither branch.
            foreach (var issue in jiraIssues)
            {
                if (issue.IssueTypeName == "Test Plan")
                {
                    var temp = TestPlan.FromJiraIssue(issue);
                    if (temp != null)
                        answer.Add(temp);
                }
                else if (issue.IssueTypeName == "Test Execution")
                {
                    var temp = TestExecution.FromJiraIssue(issue);
                    if (temp != null)
                        answer.Add(temp);
                }
            }
            // Cancellation during conversion returns what was converted so far and leaves paging
            // untouched.
            if (ct.IsCancellationRequested)
                return answer;

            // Paging advances by the raw page length, not by the kept items: 50 issues returned
            // with 48 converted still moves the offset from 0 to 50.
            PagingStatus.UpdatePagination(jiraIssues, PagingStatus.NextPageToRequest + jiraIssues.Length,
                page.MaxResults);
            return answer;
        }

        protected override List<BaseJiraStateElementViewModel<JiraIssue>> LocalFilterList(string constraint, List<BaseJiraStateElementViewModel<JiraIssue>> original)
            => original.Where(element => element.Content.MatchString(constraint)).ToList();

        /// <summary>
        /// After the base attach, a null bundle or a different PickTestPlanNavigation instance
        /// clears the list and paging so stale issues are not kept.
        /// </summary>
        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle<TNavigationBundle>(bundle);

            var resetNeeded = false;
            switch (bundle)
            {
                case null:
                    Context = null;
                    resetNeeded = true;
                    break;
                // PickTestPlanNavigation equality is by reference, so any other instance counts as
                // a change, even one built the same way.
                case PickTestPlanNavigation context when Context != context:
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

        protected override Task<CompletionStatus> SetSelectionState(BaseJiraStateElementViewModel<JiraIssue> targetElement, CancellationToken ct = default)
        {
            // Choosing an unselected item clears the others first, which keeps the list
            // single-select.
            if (!SelectionManager.Contains(targetElement))
                SelectionManager.ClearSelection();
            return base.SetSelectionState(targetElement, ct);
        }

        protected override bool CanAcceptSelection()
            => !IsBusy && SelectionManager.CurrentSelection.Count == 1;

        protected override Task<CompletionStatus> AcceptSelection(CancellationToken ct = default)
        {
            IsBusy = true;
            // First has an element here because CanAcceptSelection demands exactly one selected
            // item; content that is not a TestPlan yields null and a Failed status.
            var currentSelecteeIssue = SelectionManager.CurrentSelection
                .First()?.Content as TestPlan;
            if (currentSelecteeIssue == null)
                return Task.FromResult(CompletionStatus.Failed);
            var viewModel = new TestPlanElementViewModel(currentSelecteeIssue);

            // The event is raised through the main thread so that subscribers updating the UI run
            // there.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                SelectedTestPlan?.Invoke(this, viewModel);
            });

            IsBusy = false;
            return Task.FromResult(CompletionStatus.Completed);
        }

        /// <summary>
        /// Does nothing after acceptance; the result reaches subscribers through the
        /// SelectedTestPlan event raised in AcceptSelection.
        /// </summary>
        protected override void OnAcceptSelectionCompleted(object sender, BaseCommandResult commandResult)
        {
            return;
        }
    }
}
