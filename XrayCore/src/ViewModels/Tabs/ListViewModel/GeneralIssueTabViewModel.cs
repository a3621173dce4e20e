/*
 * Drives a paged, filterable list of a project's test plans and test executions and turns
 * selecting one into a navigation event. AttachBundle stores the project and version context and,
 * when it changes, resets filters, list and paging. SyncListAsync syncs filter values once,
 * translates the filters into an issue query, fetches up to 50 issues from the next offset and
 * keeps only plans and executions. ConvertToViewModel wraps each result, and ShowItem raises
 * ShowTestExecutions for a plan or ShowTestRuns for an execution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class GeneralIssueTabViewModel : BaseListTabFilteredViewModel<JiraIssue, BaseJiraStateElementViewModel<JiraIssue>, GeneralIssueFilterSetting>
    {
        public override string FilterOptionsTitle => _localizationService.GetTextFor(LC.Filter_Test_List_Content_Title);
        public override string FilterOptionsAccept => _localizationService.GetTextFor(LC.Filter_List_Content_Apply);
        public override string FilterOptionsClear => _localizationService.GetTextFor(LC.Filter_List_Content_Reset);
        public override string FilterOptionsCancel => _localizationService.GetTextFor(LC.Cancel);

        /// <summary>
        /// Raised by ShowItem for a selected test plan; the bundle carries the plan with the
        /// current project, version and assigned-to-me toggle.
        /// </summary>
        public event NavigationHandler<GeneralIssueTabViewModel, TestExecutionNavigation> ShowTestExecutions;

        public event NavigationHandler<GeneralIssueTabViewModel, TestRunNavigation> ShowTestRuns;

        readonly IIssueRepository issueRepository = App.Container.Resolve<IIssueRepository>();
        /// <summary>
        /// Null until AttachBundle receives a GeneralIssueNavigation, which is why every reader
        /// uses null-conditional access.
        /// </summary>
        private GeneralIssueNavigation Context;

        public GeneralIssueTabViewModel()
        {
            // Context is still null here, so the title is the localized project word followed by a
            // space; AttachBundle rebuilds it with the key.
            Title = _localizationService.GetTextFor(LC.Project) + " " + Context?.Project?.Key;
            EmptyNoContentMessage = _localizationService.GetTextFor(LC.Tab_Empty_Message_Tests);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_Tests);
        }

        /// <summary>
        /// A plan is matched first; anything but a plan or execution throws, which SyncListAsync
        /// avoids by keeping only those two types.
        /// </summary>
        protected override BaseJiraStateElementViewModel<JiraIssue> ConvertToViewModel(JiraIssue issue)
        {
            if (issue is TestPlan plan) return new TestPlanElementViewModel(plan);
            if (issue is TestExecution execution) return new TestExecutionElementViewModel(execution);

            throw new ArgumentException($"{nameof(GeneralIssueTabViewModel)} does not support Elements of type: {issue.GetType()}");
        }

        protected override GeneralIssueFilterSetting GenerateDefaultSettings() => new GeneralIssueFilterSetting(Context?.Project);

        protected override List<BaseJiraStateElementViewModel<JiraIssue>> LocalFilterList(string constraint, List<BaseJiraStateElementViewModel<JiraIssue>> original)
        {
            // Filters the already loaded elements in memory by the search text, with no request
            // made.
            return original.Where(element => element.Content.MatchString(constraint)).ToList();
        }

        protected override bool ShouldShowItem(BaseJiraStateElementViewModel<JiraIssue> item)
        {
            if (item.Content is TestPlan) return true;
            if (item.Content is TestExecution) return true;

            return false;
        }


        /// <summary>
        /// Project and version may be null if no context is attached; an execution bundle gets null
        /// for the plan argument.
        /// </summary>
        protected override void ShowItem(BaseJiraStateElementViewModel<JiraIssue> item)
        {
            var project = Context?.Project;
            var version = Context?.Version;
            var assignedToMe = FilterSettings.AssigneToMeSetting.IsToggled;

            TestExecutionNavigation execBundle;
            if (item.Content is TestPlan plan)
            {
                execBundle = new TestExecutionNavigation(project, version, plan, assignedToMe);

                ShowTestExecutions?.Invoke(this, execBundle);

                return;
            }

            if (item.Content is TestExecution execution)
            {
                var bundle = new TestRunNavigation(project, version, null, execution, assignedToMe);

                ShowTestRuns?.Invoke(this, bundle);

                return;
            }
            throw new NotImplementedException("No ViewModel is implemented to display Generic Jira Issues");
        }

        protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default)
        {
            var answer = new List<JiraIssue>();
            // Filter values sync only while the settings are unsynced, and the property-change
            // notice fires only when that sync succeeds.
            if (!filterSettings.IsSynced && await filterSettings.SyncFilters(ct))
            {
                RaisePropertyChanged(nameof(FilterSettings));
            }

            if (ct.IsCancellationRequested) return answer;

            // Asks for 50 issues from the paging status's next offset, e.g. 0 on the first load,
            // then 50 after a full page.
            var page = new RangeDetails(PagingStatus.NextPageToRequest, 50);
            JiraIssue[] issues = null;
            // Every criterion starts ignored; each block below switches one on only when its
            // filter asks for it.
            var context = new IssueQueryContext.Builder
            {
                Project = Context?.Project,
                IgnoreAssigneeKey = true,
                IgnoreIssueType = true,
                IgnoreResolution = true,
                IgnoreStatus = true,
                IgnoreVersion = true
            };

            // Applies only when toggled. A null selection or Any keeps the version ignored; None
            // queries with a null version instead of skipping the criterion, and Specific uses the
            // chosen one.
            if (filterSettings.FixVersionSetting.IsToggled)
            {
                var version = filterSettings.FixVersionSetting.SelectedValue;
                if (version == null)
                {
                    context.IgnoreVersion = true;
                }
                else
                {
                    switch (version.VersionElementType)
                    {
                        case ProjectVersionElementViewModel.GroupType.Any:
                            context.IgnoreVersion = true;
                            break;
                        case ProjectVersionElementViewModel.GroupType.None:
                            context.IgnoreVersion = false;
                            context.Version = null;
                            break;
                        case ProjectVersionElementViewModel.GroupType.Specific:
                            context.IgnoreVersion = false;
                            context.Version = version.Content;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Also toggle-gated. Any ignores resolution, Unresolved asks for unresolved issues,
            // and Specific asks for resolved ones with the chosen name, null if the element has no
            // content.
            if (filterSettings.ResolutionSetting.IsToggled)
            {
                var resolution = filterSettings.ResolutionSetting.SelectedValue;
                switch (resolution.ResolutionType)
                {
                    case IssueResolutionElementViewModel.GroupType.Any:
                        context.IgnoreResolution = true;
                        context.IsResolved = false;
                        context.ResolutionName = null;
                        break;
                    case IssueResolutionElementViewModel.GroupType.Unresolved:
                        context.IgnoreResolution = false;
                        context.IsResolved = false;
                        context.ResolutionName = null;
                        break;
                    case IssueResolutionElementViewModel.GroupType.Specific:
                        context.IgnoreResolution = false;
                        context.IsResolved = true;
                        context.ResolutionName = resolution.Content?.Name;
                        break;
                    default:
                        break;
                }
            }

            // Gated on the selection differing from its default rather than on the toggle; only a
            // Specific selection filters on a status.
            if (!filterSettings.IssueStatusSetting.IsDefaultSelected)
            {
                var status = filterSettings.IssueStatusSetting.SelectedValue;
                if (status == null)
                {
                    context.IgnoreStatus = true;
                }
                else
                {
                    switch (status.ContentType)
                    {
                        case IssueStatusElementViewModel.ElementType.Any:
                            context.IgnoreStatus = true;
                            break;
                        case IssueStatusElementViewModel.ElementType.Specific:
                            context.IgnoreStatus = false;
                            context.IssueStatus = status.Content;
                            break;
                        default:
                            break;
                    }
                }
            }

            // Read regardless of any toggle. Any still adds both type names, so the query asks
            // only for the two supported types; a single type narrows it, and a null selection
            // leaves types ignored.
            var issueType = filterSettings.IssueTypeSetting.SelectedValue;
            if (issueType == null)
            {
                context.IgnoreIssueType = true;
            }
            else
            {
                switch (issueType.ContentType)
                {
                    case IssueTypeElementViewModel.ElementType.Any:
                        context.IgnoreIssueType = false;
                        context.Add("Test Plan");
                        context.Add("Test Execution");
                        break;
                    case IssueTypeElementViewModel.ElementType.TestPlan:
                        context.IgnoreIssueType = false;
                        context.Add("Test Plan");
                        break;
                    case IssueTypeElementViewModel.ElementType.TestExecution:
                        context.IgnoreIssueType = false;
                        context.Add("Test Execution");
                        break;
                    default:
                        break;
                }
            }

            if (filterSettings.AssigneToMeSetting.IsToggled)
            {
                context.IgnoreAssigneeKey = false;
                context.AssigneeKey = userService.Key;
            }

            try
            {
                // A non-blank search text is escaped for JQL and sent through Search; otherwise
                // GetRange lists the page with the same query context.
                if (!string.IsNullOrWhiteSpace(SearchConstraint))
                {
                    issues = (await issueRepository.Search(SearchConstraint.JQLEscape(), context.Build(), page, true, ct)).Response;
                }
                else
                {
                    issues = (await issueRepository.GetRange(page, context.Build(), true, ct)).Response;
                }
            }
            catch (Exception ex)
            {
                // Errors that FromException maps to null are not shown; a 400 response gets a
                // permission message. Either way an empty list returns and paging stays unchanged.
                var error = Core.Error.Error.FromException(ex);
                if (error != null)
                {
                    if (ex is RequestFailedException restEx && restEx.Code == System.Net.HttpStatusCode.BadRequest)
                    {
                        error = new Core.Error.Error(ex, _localizationService.GetTextFor(LC.Error_HttpCode_400_Title), "Unable to get issues, please check your project permissions.");
                    }
                    RunUI(ErrorEvent, error);
                }

                return new List<JiraIssue>();
            }


            // A cancelled load drops the fetched page without advancing paging.
            if (ct.IsCancellationRequested) return answer;

            foreach (var issue in issues)
            {
                // Names must match those added to the query; other types and issues FromJiraIssue
                // cannot convert are dropped.
                if (issue.IssueTypeName == "Test Plan")
                {
                    var plan = TestPlan.FromJiraIssue(issue);
                    if (plan != null) answer.Add(plan);
                    continue;
                }

                if (issue.IssueTypeName == "Test Execution")
                {
                    var exec = TestExecution.FromJiraIssue(issue);
                    if (exec != null) answer.Add(exec);
                    continue;
                }
            }

            if (ct.IsCancellationRequested) return answer;

            // The offset advances by the raw count returned, not the kept count: from 50, with 50
            // returned and 3 dropped, the next request starts at 100.
            PagingStatus.UpdatePagination(issues, PagingStatus.NextPageToRequest + issues.Length, page.MaxResults);

            return answer;
        }

        /// <summary>
        /// The base runs first. A null bundle clears the context; a GeneralIssueNavigation unequal
        /// to the current one replaces it and sets the back text to its key; other bundle types
        /// change nothing.
        /// </summary>
        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);
            var hasChanged = false;
            if (bundle == null)
            {
                Context = null;
                hasChanged = true;
            }
            else if (bundle is GeneralIssueNavigation generalBundle && Context != generalBundle)
            {
                Context = generalBundle;
                BackActionText = generalBundle.Project.Key;
                hasChanged = true;
            }

            if (hasChanged)
            {
                // On a change, the title gets the new key, fresh filter settings are generated for
                // the new project, and the list and paging are reset so no items from the previous
                // context remain.
                Title = _localizationService.GetTextFor(LC.Project) + " " + Context?.Project?.Key;
                filterSettings = GenerateDefaultSettings();
                RawContentList.Clear();
                PagingStatus.Reset();
            }
        }
    }
}
