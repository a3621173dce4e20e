/*
 * Shows a paged list of Jira issues for a report drill-down. ReportJiraIssuesNavigation comes in
 * two shapes: one carries coverage and requirement details, the other a status list and a
 * test-execution key. SyncListAsync turns whichever shape is attached into an IssueQueryContext.
 * It then requests pages of 50 from the current paging offset, searching when there is search text
 * and fetching a range otherwise. AttachBundle sets the title and back text from the bundle, and
 * on a change it clears the items and resets paging. Issues in this list cannot be opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element.Jira;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    /// <summary>
    /// Each constructor fills only its own group of fields, so either the coverage pair or the
    /// StatusList/TestExecutionKey pair stays null. Environment, unlike the others, can still be
    /// reassigned.
    /// </summary>
    public class ReportJiraIssuesNavigation : NavigationBundle
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;
        public readonly TestPlan TestPlan;
        public string Environment;
        public readonly CoverageDetail CoverageDetail;
        public readonly CoverageDetail.RequirementDetail RequirementDetail;
        public readonly List<TestStatus> StatusList;
        public readonly string TestExecutionKey;

        public ReportJiraIssuesNavigation(Project project, ProjectVersion version, TestPlan testPlan, string environment, CoverageDetail coverageDetail, CoverageDetail.RequirementDetail requirementDetail)
        {
            Project = project;
            Version = version;
            TestPlan = testPlan;
            Environment = environment;
            CoverageDetail = coverageDetail;
            RequirementDetail = requirementDetail;
        }
        public ReportJiraIssuesNavigation(Project project, ProjectVersion version, TestPlan testPlan, string environment, List<TestStatus> statusList, string testExecutionKey)
        {
            Project = project;
            Version = version;
            TestPlan = testPlan;
            Environment = environment;
            StatusList = statusList;
            TestExecutionKey = testExecutionKey;
        }
    }

    public class ReportJiraIssuesTabViewModel : BaseListTabViewModel<JiraIssue, JiraIssueElementViewModel>
    {
        private ReportJiraIssuesNavigation Context;
        private readonly IIssueRepository repo = App.Container.Resolve<IIssueRepository>();

        public ReportJiraIssuesTabViewModel() : base()
        {
            // Context is always null while the constructor runs, so Title starts out null;
            // AttachBundle sets the real title.
            this.Title = Context?.CoverageDetail?.Priority?.Name;
            this.SearchConstraintHint = string.Empty;
            this.EmptyNoContentMessage = string.Empty;
        }
        
        protected override List<JiraIssueElementViewModel> LocalFilterList(string constraint, List<JiraIssueElementViewModel> original)
        {
            return original.Where((JiraIssueElementViewModel element) =>
            {
                var answer = true;
                // Elements without Content are matched on Title or Description, the same way as in
                // the version list.
                if (element.Content != null)
                {
                    answer = element.Content.MatchString(constraint);
                }
                else
                {
                    answer = element.Title.KeepString(constraint) || element.Description.KeepString(constraint);
                }

                return answer;
            }).ToList();
        }

        protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote, CancellationToken ct = default)
        {
            var requirementDetail = Context?.RequirementDetail;
            var builder = new IssueQueryContext.Builder();
            (requirementDetail?.IssueKeys ?? new string[0]).ForEach(builder.AddKey);
            // Context is used here without a null check, so a bundle must be attached before the
            // first sync.
            builder.TestExecutionKey = Context.TestExecutionKey;
            builder.TestStatuses = Context.StatusList;
            // The page starts at the next offset and asks for at most 50 issues. For example, if
            // the offset is 50 and 20 issues come back, the offset passed on below becomes 70.
            var details = new RangeDetails(PagingStatus.NextPageToRequest, 50);
            JiraIssue[]? results = null;
            // Whitespace-only search text is treated as no search. Real text is escaped for JQL
            // before it is put into the query.
            if (!string.IsNullOrWhiteSpace(this.SearchConstraint))
            {
                results = (await repo.Search(SearchConstraint.JQLEscape(), builder.Build(), details, true, ct)).Response;
            }
            else
            {
                results = (await repo.GetRange(details, builder.Build(), true, ct)).Response;
            }
            // A null Response counts as zero items when moving the next offset.
            PagingStatus.UpdatePagination(results, PagingStatus.NextPageToRequest + (results?.Length ?? 0), details.MaxResults);

            // A null response becomes an empty list, so callers always get a list.
            return results?.ToList() ?? new List<JiraIssue>(0);
        }

        protected override List<JiraIssueElementViewModel> PostSyncProcess(List<JiraIssueElementViewModel> rawContentList)
        {
            return base.PostSyncProcess(rawContentList);
        }

        protected override JiraIssueElementViewModel ConvertToViewModel(JiraIssue arg)
        {
            return new JiraIssueElementViewModel(arg);
        }

        protected override bool ShouldShowItem(JiraIssueElementViewModel item)
        {
            // Returning false here, together with the empty ShowItem, means tapping an issue does
            // nothing.
            return false;
        }

        protected override void ShowItem(JiraIssueElementViewModel item)
        {
        }

        public override void AttachBundle<T>(T bundle)
        {
            base.AttachBundle(bundle);
            var requiresSync = false;
            if (bundle == null)
            {
                Context = null;
                requiresSync = true;
            }
            else
            {
                // The class does not overload != for this type, so this compares references:
                // attaching the same bundle instance again changes nothing, while a new instance
                // always reloads.
                if (bundle is ReportJiraIssuesNavigation context && (Context is null || Context != context))
                {
                    Context = context;
                    // The coverage shape uses the priority name and the requirement status, while
                    // the executions shape uses the execution key and the first status. A
                    // StatusList that is present must therefore not be empty, because First()
                    // throws on an empty list.
                    var title = context.CoverageDetail?.Priority?.Name ?? context.TestExecutionKey;
                    var status = context.RequirementDetail?.RequirementStatus?.Name ?? context.StatusList?.First()?.Name;
                    // For example, "High" and "Passed" give "High - Passed", and with no status
                    // the title is "High" alone.
                    this.Title = title != null && status != null ? $"{title} - {status}" : title;
                    // When no version is set, a localized no-selection text is used instead.
                    this.BackActionText = context.Version?.Name ?? _localizationService.GetTextFor(Core.Services.Implementations.Localization.LC.Listing_Version_No_Selection);
                    requiresSync = true;
                }
            }
            if (requiresSync)
            {
                // Dropping the old items and resetting paging makes the next sync start from the
                // first page for the new query.
                RawContentList.Clear();
                PagingStatus.Reset();
            }
        }
    }
}
