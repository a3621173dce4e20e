/*
 * Drives the test plan tab. It pages test plans from the repository, limited by the project and
 * version of the attached navigation bundle and by the assignee filter, and wraps each plan in an
 * element view model. When a search constraint is set, a JQL-escaped search replaces the plain
 * range query. Attaching a bundle that differs from the current one replaces the context and
 * clears loaded items and paging, so the next sync starts over. Choosing a clickable item raises
 * ShowTestExecution with a bundle built from the context and the chosen plan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using static XrayCore.ViewModels.Tabs.ListViewModel.BaseFilterSettings;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class TestPlanTabViewModel : BaseListTabFilteredViewModel<JiraIssue, TestPlanElementViewModel, TestPlanFilterSetting>
    {
        

        /// <summary>
        /// Null when no bundle is attached. Queries then ignore project and version.
        /// </summary>
        private TestPlanNavigation Context;

        public override string FilterOptionsTitle => _localizationService.GetTextFor(LC.ListFilter_Title_Plans);
        public override string FilterOptionsAccept => _localizationService.GetTextFor(LC.Done);
        public override string FilterOptionsClear => _localizationService.GetTextFor(LC.Clear);
        public override string FilterOptionsCancel => _localizationService.GetTextFor(LC.Cancel);

        private readonly ITestPlanRepository repo = App.Container.Resolve<ITestPlanRepository>();
        public TestPlanTabViewModel()
        {
            Title = _localizationService.GetTextFor(LC.Tab_Title_TestPlans);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_TestPlans);
            EmptyNoContentMessage = _localizationService.GetTextFor(LC.Tab_Empty_Message_TestPlans);
        }

        public event NavigationHandler<TestPlanTabViewModel, TestExecutionNavigation> ShowTestExecution;

        protected override List<TestPlanElementViewModel> LocalFilterList(string constraint, List<TestPlanElementViewModel> original)
        {
            return original.Where(element =>
            {
                bool accept = true;

                // Elements with content are matched on it. An element without content, such as the
                // entry PostSyncProcess inserts, is matched on its title or description.
                if(element.Content != null)
                {
                    accept = element.Content.MatchString(constraint);
                }
                else
                {
                    accept = element.Title.KeepString(constraint) || element.Description.KeepString(constraint);
                }

                return accept;
            }).ToList();
        }

        protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote, CancellationToken ct = default)
        {
            Project contextProject = Context?.Project;
            ProjectVersion contextVersion = Context?.Version;

            // Filters are synced on first use. The FilterSettings change is raised only when the
            // sync succeeds, so the view refreshes the filter options only then.
            if(!filterSettings.IsSynced)
            {
                if (await filterSettings.SyncFilters(ct)) RaisePropertyChanged(nameof(FilterSettings));
            }

            // IgnoreUserKey is false only when the assignee filter is toggled on and its value is
            // true. For example, toggled on with Value false still ignores the user key. The fix
            // version filter does not feed this query.
            TestPlanQueryContext testPlanContext = new TestPlanQueryContext.Builder
            {
                Project = contextProject,
                Version = contextVersion,
                IgnoreProjectVersion = Context == null,
                UserKey = userService.Key,
                IgnoreUserKey = !filterSettings.AssigneToMeSetting.IsToggled || !filterSettings.AssigneToMeSetting.Value,
            }.Build();


            // Requests up to 50 plans, starting at NextPageToRequest.
            RangeDetails page = new RangeDetails(PagingStatus.NextPageToRequest, 50);
            TestPlan[] result = null;
            if (!string.IsNullOrWhiteSpace(SearchConstraint))
            {
                result = (await repo.Search(SearchConstraint.JQLEscape(), testPlanContext, page, true, ct)).Response;
            }
            else
            {
                result = (await repo.GetRange(page, testPlanContext, true, ct)).Response;
            }

            // The next request point moves forward by the number of plans returned. For example,
            // starting at 0 with 50 results, the next request starts at 50.
            PagingStatus.UpdatePagination(result, PagingStatus.NextPageToRequest + result.Length, page.MaxResults);

            List<JiraIssue> all = new List<JiraIssue>(result.Length);
            all.AddRange(result);

            return all;
        }

        protected override List<TestPlanElementViewModel> PostSyncProcess(List<TestPlanElementViewModel> rawContentList)
        {
            base.PostSyncProcess(rawContentList);

            // While ContentList is still null, an entry built from the no-selection texts is
            // placed at index 0, ahead of the loaded plans.
            if (ContentList == null)
            {
                TestPlanElementViewModel nullVM = new TestPlanElementViewModel(_localizationService.GetTextFor(LC.Listing_Plan_No_Selection)
                    , _localizationService.GetTextFor(LC.Listing_Plan_No_Selection_Description));
                rawContentList.Insert(0, nullVM);
            }

            return rawContentList;
        }

        protected override TestPlanElementViewModel ConvertToViewModel(JiraIssue testPlan)
        {
            // The as cast yields null for an issue that is not a TestPlan.
            return new TestPlanElementViewModel(testPlan as TestPlan);
        }

        protected override bool ShouldShowItem(TestPlanElementViewModel item)
        {
            // Only clickable items lead to navigation.
            return item.IsClickable;
        }

        protected override void ShowItem(TestPlanElementViewModel item)
        {
            // Project and version are null when no context is attached, and the plan is null when
            // the item's content is not a TestPlan.
            TestExecutionNavigation nav = new TestExecutionNavigation(Context?.Project, Context?.Version, item.Content as TestPlan, true);
            ShowTestExecution?.Invoke(this, nav);
        }

        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle(bundle);

            var shouldReset = false;

            if(bundle == null)
            {
                Context = null;
                shouldReset = true;
            }
            else if(bundle is TestPlanNavigation c && Context != c)
            {
                Context = c;
                // With no version in the bundle, the back action shows the no-version text.
                BackActionText = c.Version?.Name ?? _localizationService.GetTextFor(LC.Listing_Version_No_Selection);

                shouldReset = true;
            }


            if(shouldReset)
            {
                // Clearing items and paging after a context change keeps results of the previous
                // context out of the list, and the next sync starts from the first page.
                RawContentList.Clear();
                PagingStatus.Reset();
            }
            
        }

        protected override TestPlanFilterSetting GenerateDefaultSettings()
        {
            // The defaults start with no versions and a default index of -1, and the fix version
            // options come from the later sync.
            return new TestPlanFilterSetting(null, -1);
        }
    }
}
