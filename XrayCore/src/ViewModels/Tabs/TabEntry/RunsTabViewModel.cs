using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// The "my runs" tab: the test runs assigned to the signed-in user, 50 to a page, narrowed by
    /// the chosen project, fix version and run status (all, pending or resolved).
    /// </summary>
    public class RunsTabViewModel : BaseListTabFilteredViewModel<TestRun, TestRunElementViewModel, RunsFilterSetting>
    {
        private const int PAGE_SIZE = 50;

        public override string FilterOptionsTitle => _localizationService.GetTextFor(LC.ListFilter_Title_Runs);

        public override string FilterOptionsAccept => _localizationService.GetTextFor(LC.Done);

        public override string FilterOptionsClear => _localizationService.GetTextFor(LC.Clear);

        public override string FilterOptionsCancel => _localizationService.GetTextFor(LC.Cancel);

        private readonly ITestRunRepository repo = App.Container.Resolve<ITestRunRepository>();

        public event NavigationHandler<RunsTabViewModel, TestRunDetailNavigation> ShowTestRun;

        public RunsTabViewModel()
        {
            Title = _localizationService.GetTextFor(LC.Tab_Title_User_TestRuns);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_TestRuns);
            EmptyNoContentMessage = _localizationService.GetTextFor(LC.Tab_Empty_Message_TestRuns);
        }

        protected override bool ShouldShowItem(TestRunElementViewModel item)
        {
            return item.IsClickable;
        }

        /// <summary>
        /// The run opens with the filter's project and version as its context; either may be null.
        /// </summary>
        protected override void ShowItem(TestRunElementViewModel item)
        {
            var navigation = new TestRunDetailNavigation(filterSettings.ProjectSetting.SelectedValue?.Content,
                                                         filterSettings.FixVersionSetting.SelectedValue?.Content,
                                                         null, null, item.Content);
            ShowTestRun?.Invoke(this, navigation);
        }

        protected override List<TestRunElementViewModel> LocalFilterList(string constraint, List<TestRunElementViewModel> original)
        {
            return original.Where(element => element.Content.MatchString(constraint)).ToList();
        }

        /// <summary>
        /// Fetches the next page. Pages are numbered from 1. The filters are loaded (and restored
        /// from storage) before the first page; "pending" asks for runs not final yet, "resolved"
        /// for final ones.
        /// </summary>
        protected override async Task<List<TestRun>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default)
        {
            if (!filterSettings.IsSynced)
            {
                if (await filterSettings.SyncFilters(ct)) RaisePropertyChanged(nameof(FilterSettings));
            }

            var version = filterSettings.FixVersionSetting.SelectedValue?.Content;
            bool? isFinal = null;
            switch (filterSettings.RunStatusSetting.SelectedValue?.RunStatusType)
            {
                case RunStatusElementViewModel.GroupType.Pending:
                    isFinal = false;
                    break;
                case RunStatusElementViewModel.GroupType.Resolved:
                    isFinal = true;
                    break;
            }

            var query = new TestRunQueryContext.Builder(userService.Key)
            {
                Project = filterSettings.ProjectSetting.SelectedValue?.Content,
                Version = version,
                IgnoreProjectVersion = version == null,
                IgnoreAssigneeKey = false,
                IsFinal = isFinal
            }.Build();

            if (PagingStatus.NextPageToRequest == 0)
            {
                PagingStatus.NextPageToRequest = 1;
            }

            var page = PagingStatus.NextPageToRequest;
            var runs = (await repo.GetRange(new RangeDetails(page, PAGE_SIZE), query, forceRemote, ct))?.Response ?? new TestRun[0];

            PagingStatus.UpdatePagination(runs, page + 1, PAGE_SIZE);

            return runs.ToList();
        }

        protected override TestRunElementViewModel ConvertToViewModel(TestRun arg)
        {
            return new TestRunElementViewModel(arg);
        }

        /// <summary>
        /// No project or version is chosen at first; the status choices are fixed and start on
        /// "all".
        /// </summary>
        protected override RunsFilterSetting GenerateDefaultSettings()
        {
            var runStatuses = new[]
            {
                new RunStatusElementViewModel(RunStatusElementViewModel.GroupType.All),
                new RunStatusElementViewModel(RunStatusElementViewModel.GroupType.Pending),
                new RunStatusElementViewModel(RunStatusElementViewModel.GroupType.Resolved)
            };

            return new RunsFilterSetting(null, -1, null, -1, runStatuses, 0);
        }
    }
}
