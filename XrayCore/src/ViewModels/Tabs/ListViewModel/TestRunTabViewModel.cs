/*
 * Drives the test run tab. It pages test runs either across the context's project or from one test
 * execution, and applies the fix version and assignee filters. Each sync syncs the filters on
 * first use, builds the query, fetches one page of 50, and returns that page sorted by test key.
 * Attaching a different bundle replaces the context, rebuilds the filter settings from it, and
 * clears loaded items and paging. Choosing a clickable item raises ShowSingleTestRun with a bundle
 * built from the context and the chosen run.
 */
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Extensions;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;
using XrayCore.ViewModels.Tabs.TabEntry;
using System.Threading.Tasks;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class TestRunTabViewModel : BaseListTabFilteredViewModel<TestRun, TestRunElementViewModel, TestRunFilterSettings>
    {
        public override string FilterOptionsTitle => _localizationService.GetTextFor(LC.ListFilter_Title_Runs);

        public override string FilterOptionsAccept => _localizationService.GetTextFor(LC.Done);

        public override string FilterOptionsClear => _localizationService.GetTextFor(LC.Clear);

        public override string FilterOptionsCancel => _localizationService.GetTextFor(LC.Cancel);

        private readonly ITestRunRepository repo = App.Container.Resolve<ITestRunRepository>();

        /// <summary>
        /// Null when no bundle is attached. The tab then lists runs without project, plan or
        /// execution limits.
        /// </summary>
        private TestRunNavigation Context;

        public TestRunTabViewModel()
        {
            Title = _localizationService.GetTextFor(LC.Tab_Title_User_TestRuns);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_TestRuns);
            EmptyNoContentMessage = _localizationService.GetTextFor(LC.Tab_Empty_Message_TestRuns);
        }

        public event NavigationHandler<TestRunTabViewModel, TestRunDetailNavigation> ShowSingleTestRun;

        protected override bool ShouldShowItem(TestRunElementViewModel item)
        {
            return item.IsClickable;
        }

        protected override void ShowItem(TestRunElementViewModel item)
        {
            // Each context part becomes null when no context is attached.
            TestRunDetailNavigation nav = new TestRunDetailNavigation(Context?.Project, Context?.Version, Context?.TestPlan, Context?.TestExecution, item.Content);
            ShowSingleTestRun?.Invoke(this, nav);
        }

        protected override List<TestRunElementViewModel> LocalFilterList(string constraint, List<TestRunElementViewModel> original)
        {
            return original.Where(element =>
            {
                // Content is dereferenced directly, so every element here is expected to carry a
                // run.
                return element.Content.MatchString(constraint);
            }).ToList();
        }

        protected override async Task<List<TestRun>> SyncListAsync(bool forceRemote, CancellationToken ct = default)
        {
            Project contextProject = Context?.Project;
            ProjectVersion contextVersion = Context?.Version;
            TestPlan contextPlan = Context?.TestPlan;
            TestExecution contextExecution = Context?.TestExecution;

            if(!filterSettings.IsSynced)
            {
                // Filters are synced on first use. The FilterSettings change is raised only when
                // the sync succeeds.
                if(await filterSettings.SyncFilters(ct)) RaisePropertyChanged(nameof(FilterSettings));
            }

            // The version filter is ignored when it is toggled off or its selected entry is of
            // type Any. No selection counts as Any. For example, toggled on with a specific
            // version selected, that version limits the query.
            TestRunQueryContext queryFilter = new TestRunQueryContext.Builder(userService.Key)
            {
                Project = contextProject,
                Version = filterSettings.FixVersionSetting.SelectedValue?.Content,
                Execution = contextExecution,
                IgnoreProjectVersion = !filterSettings.FixVersionSetting.IsToggled || (filterSettings.FixVersionSetting.SelectedValue?.VersionElementType ?? ProjectVersionElementViewModel.GroupType.Any) == ProjectVersionElementViewModel.GroupType.Any,
                IgnoreAssigneeKey = !filterSettings.AssigneToMeSetting.IsToggled || !filterSettings.AssigneToMeSetting.Value,
            }.Build();

            // A NextPageToRequest of 0 is raised to 1 before building the page.
            if(PagingStatus.NextPageToRequest == 0)
            {
                PagingStatus.NextPageToRequest = 1;
            }

            TestRun[] result = null;
            // Without an execution, runs come from a general range query. With one, only that
            // execution's runs are fetched.
            if (contextExecution is null)
            {
                RangeDetails page = new RangeDetails(PagingStatus.NextPageToRequest, 50);
                result = (await repo.GetRange(page, queryFilter, true, ct)).Response;
            }
            else
            {
                RangeDetails page = new RangeDetails(PagingStatus.NextPageToRequest, 50);
                result = await repo.RunsOf(contextExecution, page, queryFilter, false, ct);
            }

            // The next page moves forward by one per request, with a page size of 50.
            PagingStatus.UpdatePagination(result, PagingStatus.NextPageToRequest + 1, 50);

            
            // Sorting covers only the runs of this page, not runs loaded earlier.
            List<TestRun> all = result.OrderBy(run => run.TestKey).ToList();
            return all;
        }

        protected override TestRunElementViewModel ConvertToViewModel(TestRun arg)
        {
            return new TestRunElementViewModel(arg);
        }

        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle(bundle);

            bool shouldReset = false;

            if (bundle == null)
            {
                Context = null;
                // Resets the title to the user's-runs title, matching the constructor.
                Title = _localizationService.GetTextFor(LC.Tab_Title_User_TestRuns);
                shouldReset = true;
            }
            else if (bundle is TestRunNavigation c && Context != c)
            {
                Context = c;
                // The back action shows the execution key, or null when the bundle has no
                // execution.
                BackActionText = c.TestExecution?.Key;
                Title = Context.TestExecution != null ? Context.TestExecution.Key : _localizationService.GetTextFor(LC.Tab_Title_TestRuns);
                // Context is assigned first because GenerateDefaultSettings reads it. Earlier
                // filter choices are dropped for the new context.
                filterSettings = GenerateDefaultSettings();
                shouldReset = true;
            }

            if (shouldReset)
            {
                RawContentList.Clear();
                PagingStatus.Reset();
            }
        }

        protected override TestRunFilterSettings GenerateDefaultSettings()
        {
            TestRunFilterSettings settings = null;

            if (Context != null)
            {
                // The project-based settings start with the assignee toggle from the bundle's
                // ShowAssignedToMe.
                settings = new TestRunFilterSettings(Context?.Project);
                settings.AssigneToMeSetting.IsToggled = Context.ShowAssignedToMe;
            }
            else
            {
                // Without a context, the settings start with no version choices and a default
                // index of -1.
                settings = new TestRunFilterSettings(null, -1);
            }

            return settings;
        }
    }
}
