/*
 * Shows an execution report for the project, version or test plan, and environment in a navigation
 * bundle, as a paged list of rows with per-status counts and percentages. AttachBundle stores that
 * bundle as Context, refreshes the favorite flag and runs the inherited sync command.
 * SyncListAsync loads test statuses on its first run and then asks the repository for the next
 * page of 40 report rows, which ConvertToViewModel splits by status. Statuses outside the four
 * approved names are merged into one synthetic OTHER status, both for display and when a tapped
 * status opens its runs. The favorite flag follows the favorites repository through an event that
 * Appearing and Destroing keep subscribed or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json.Linq;
using XrayCore.Core.Command;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using Xamarin.Essentials;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class ExecutionReportViewModel : BaseListTabViewModel<ExecutionReportTest, TestExecutionReportElementViewModel>
    {
        private const string SYNC_DATA_COMMAND_TAG = "SYNC_DATA_COMMAND_TAG";
        private const string SHOW_COVERAGE_RUNS_COMMAND_TAG = "SHOW_COVERAGE_RUNS_COMMAND_TAG";
        private const string TOOGLE_FAVORITE_COMMAND_TAG = "TOOGLE_FAVORITE_COMMAND_TAG";

        private readonly ITestStatusRepository statusRepo = App.Container.Resolve<ITestStatusRepository>();

        private readonly IExecutionsReportRepository executionRepo = App.Container.Resolve<IExecutionsReportRepository>();

        private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();

        /// <summary>
        /// Status names shown on their own, matched exactly and case-sensitively;
        /// ProcessTestStatuses, ShowIssueSet and ConvertToViewModel all use this list to decide
        /// what goes into OTHER.
        /// </summary>
        private string[] approvedNames = new string[] { "PASS", "FAIL", "EXECUTING", "TODO" };
        /// <summary>
        /// Synthetic status with id "-1" that stands for every non-approved status; ShowIssueSet
        /// checks the tapped status against this field with ==.
        /// </summary>
        private Core.Domain.TestStatus OTHER = new Core.Domain.TestStatus("-1", "OTHER", string.Empty, "Aglomeration of all custom Test Statuses", "#4A90E2", 10000, true);

        public string ProjectTitle
        {
            get
            {
                var preFix = _localizationService.GetTextFor(LC.Coverage_Title_PreFix, 1);
                return $"{preFix} {Context?.Project?.Name}";
            }
        }

        public string VersionTitle
        {
            get
            {
                var preFix = _localizationService.GetTextFor(LC.ExecutionCoverage_SubTitle_PreFix, 1);

                // Test plan key wins over version name, which wins over the localized no-selection
                // text; with both a plan and a version set, only the plan key is shown.
                var sufix = Context?.TestPlan != null ? Context.TestPlan.Key : Context?.Version != null ? Context.Version.Name : _localizationService.GetTextFor(LC.Listing_Version_No_Selection, 1);
                return $"{preFix} ({sufix})";
            }
        }

        public string EnvironmentTitle
        {
            // A null environment means all environments, while an empty string is a real selection
            // shown as "Empty".
            get { return (Context?.Environment != null) ? "Environment: " + (string.IsNullOrEmpty(Context.Environment) ? "Empty" : Context.Environment) : "Environment: All Environments"; }
        }

        public string EmptyDetailsMessage
        {
            get
            {
                return _localizationService.GetTextFor(LC.Coverage_NoDetails_Message, 1);
            }
        }

        public string LoadingMessage
        {
            get
            {
                return _localizationService.GetTextFor(LC.Coverage_Loading_Message, 1);
            }
        }

        private IReadOnlyList<TestStatusElementViewModel> statuses;
        public IReadOnlyList<TestStatusElementViewModel> Statuses
        {
            get { return statuses; }
            internal set
            {
                // Skips the notification when the same collection is assigned again.
                if (Equals(statuses, value)) return;

                statuses = value;
                RaisePropertyChanged(nameof(Statuses));
            }
        }

        private ExecutionReportNavigation navigationContext;
        public ExecutionReportNavigation Context
        {
            get { return navigationContext; }
            internal set
            {
                if (Equals(navigationContext, value)) return;

                navigationContext = value;
                // The three titles are computed from Context, so they are raised whenever it
                // changes.
                RaisePropertyChanged(nameof(ProjectTitle));
                RaisePropertyChanged(nameof(VersionTitle));
                RaisePropertyChanged(nameof(EnvironmentTitle));
                RaisePropertyChanged(nameof(Context));
            }
        }

        private bool isFavorite;
        /// <summary>
        /// Notifies only on a real change, so repository events that repeat the current value cause
        /// no UI update.
        /// </summary>
        public bool IsFavorite { get => isFavorite; set {
                bool wasChanged = isFavorite != value;
                isFavorite = value;

                if (wasChanged)
                    RaisePropertyChanged(nameof(IsFavorite));
            }
        }

        public event NavigationHandler<ExecutionReportViewModel, ReportJiraIssuesNavigation> ShowCoverageRuns;
        public Core.Command.Command<TestExecutionReportElementViewModel, ExecutionStatusElementViewModel> ShowIssueSetCommand;

        public ExecutionReportViewModel()
        {
            ShowIssueSetCommand = new Core.Command.Command<TestExecutionReportElementViewModel, ExecutionStatusElementViewModel>(SHOW_COVERAGE_RUNS_COMMAND_TAG, CanShowIssueSet, ShowIssueSet);

            RegisterCommand(ShowIssueSetCommand);

            ToogleFavorite = new Core.Command.Command(TOOGLE_FAVORITE_COMMAND_TAG, CanToogleFavorite, ExecuteToogleFavorite);
            RegisterCommand(ToogleFavorite);

            // The handler is also added in Appearing, which first removes any earlier
            // subscription, so Destroing removes the only one.
            favoritesRepo.FavoriteReportsChanged += FavoritesRepoReportsChanged;
        }

        public override void Appearing()
        {
            base.Appearing();
            favoritesRepo.FavoriteReportsChanged -= FavoritesRepoReportsChanged;
            favoritesRepo.FavoriteReportsChanged += FavoritesRepoReportsChanged;
        }

        public override void Destroing()
        {
            base.Destroing();
            favoritesRepo.FavoriteReportsChanged -= FavoritesRepoReportsChanged;
        }

        private void FavoritesRepoReportsChanged(object sender, EventArgs e)
        {
            // Reads the flag back from the repository instead of flipping it locally, so the
            // toggle command and any other repository change update it the same way.
            IsFavorite = favoritesRepo.IsFavorite(Context?.ConvertToReportData());
        }

        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle(bundle);

            bool isNewContent = false;

            Title = "Executions Report";

            // A null bundle clears the context; it counts as new only if a context existed, so
            // clearing an empty view does not start a sync.
            if (bundle is null)
            {
                isNewContent = Context != null;
                Context = null;
                if (isNewContent)
                    Context = null;
            }
            else if (bundle is ExecutionReportNavigation context)
            {
                // Compared by reference, so a different bundle object with equal values still
                // triggers a sync; bundles of other types change nothing.
                isNewContent = !ReferenceEquals(Context, context);
                if (isNewContent)
                    Context = context;
            }

            if (isNewContent)
            {
                // The flag is set for the new context before the sync command runs.
                IsFavorite = favoritesRepo.IsFavorite(Context?.ConvertToReportData());
                SyncContentsCommand.Execute(true);
            }
        }

        private Core.Command.Command toogleFavoriteCommand;
        public Core.Command.Command ToogleFavorite { get => toogleFavoriteCommand; internal set { if (Equals(toogleFavoriteCommand, value)) return; toogleFavoriteCommand = value; RaisePropertyChanged(nameof(ToogleFavorite)); } }

        private bool CanToogleFavorite()
        {
            return true;
        }

        /// <summary>
        /// The runs view can't be opened while the list is busy.
        /// </summary>
        private bool CanShowIssueSet(TestExecutionReportElementViewModel coverageElement, ExecutionStatusElementViewModel statusElement) => !IsBusy;

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteToogleFavorite(CancellationToken ct)
        {
            // Without a Context there is no report to mark, so nothing is changed.
            if (Context != null)
                favoritesRepo.SetFavorite(Context.ConvertToReportData(), !IsFavorite);
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Full unfiltered status list from the first load; it stays null until then, so OTHER
        /// expands to nothing before a load.
        /// </summary>
        private TestStatus[] AllTestStatus;

        private Task<Core.Command.BaseCommand.CompletionStatus> ShowIssueSet(TestExecutionReportElementViewModel coverageElement, ExecutionStatusElementViewModel statusElement, CancellationToken ct = default(CancellationToken))
        {
            List<TestStatus> statusesToShow = new List<TestStatus>();

            var selectedStatus = statusElement.Content.TestStatus;

            // OTHER becomes every non-approved status: with PASS, FAIL, BLOCKED and ABORTED
            // loaded, BLOCKED and ABORTED are sent.
            if (selectedStatus == OTHER)
            {
                var others = AllTestStatus?.Where(s => !approvedNames.Contains(s.Name))?.ToList() ?? new List<TestStatus>();
                statusesToShow.AddRange(others);
            }
            else
                statusesToShow.Add(selectedStatus);

            // A null Context leaves every filter in the bundle null; the row supplies the issue
            // key.
            var bundle = new ReportJiraIssuesNavigation(Context?.Project, Context?.Version, Context?.TestPlan, Context?.Environment, statusesToShow, coverageElement.Content.IssueKey);

            // Handlers run later on the main thread, so the command reports Completed before
            // navigation happens.
            MainThread.BeginInvokeOnMainThread(() => ShowCoverageRuns?.Invoke(this, bundle));

            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Keeps approved statuses in their original order and adds OTHER with Put; from PASS,
        /// BLOCKED, FAIL the approved part is PASS, FAIL.
        /// </summary>
        private TestStatus[] ProcessTestStatuses(TestStatus[] original)
        {
            var approved = original.Where(status => approvedNames.Contains(status.Name)).ToList();
            return approved.Put(OTHER).ToArray();
        }

        /// <summary>
        /// Rows do not open on their own; navigation goes through ShowIssueSetCommand with a chosen
        /// status.
        /// </summary>
        protected override bool ShouldShowItem(TestExecutionReportElementViewModel item)
        {
            return false;
        }

        protected override void ShowItem(TestExecutionReportElementViewModel item)
        {
        }

        /// <summary>
        /// Any search constraint is ignored and the list is returned unchanged.
        /// </summary>
        protected override List<TestExecutionReportElementViewModel> LocalFilterList(string constraint, List<TestExecutionReportElementViewModel> original)
        {
            return original;
        }

        protected async override Task<List<ExecutionReportTest>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default(CancellationToken))
        {
            var answer = new List<ExecutionReportTest>();

            var statusesAnswer = new List<TestStatusElementViewModel>();

            // Statuses are fetched only when none are held, so later syncs reuse the first result
            // and AllTestStatus is not refreshed.
            if (Statuses is null || Statuses.Count == 0)
            {               
                // A cancelled sync returns an empty list before any request is made.
                if (ct.IsCancellationRequested)
                    return answer;

                var tempResult = (await statusRepo.GetAll(true, ct)).Response;

                // Stored before filtering so that OTHER can be expanded to the real statuses
                // later.
                AllTestStatus = tempResult;
                tempResult = ProcessTestStatuses(tempResult);

                if (ct.IsCancellationRequested)
                    return answer;

                statusesAnswer = tempResult.Select(status => new TestStatusElementViewModel(status)).ToList();
            }
            else if (Statuses != null)
                statusesAnswer.AddRange(Statuses);
                        
            var project = Context?.Project;
            var version = Context?.Version;
            var testPlan = Context?.TestPlan;
            var environment = Context?.Environment;

            var context = new ExecutionsReportQueryContext.Builder(){ Project = project, Version = version, TestPlan = testPlan, TestEnvironment = environment }.Build();

            if (ct.IsCancellationRequested)
                return answer;

            // Asks for at most 40 rows, starting at the offset the paging state holds.
            var page = new Core.Services.Interface.Repository.Base.RangeDetails(PagingStatus.NextPageToRequest, 40);

            var executionPage = (await executionRepo.GetRange(page, context, true, ct)).Response;

            answer.AddRange(executionPage);

            // A cancel after the fetch returns null and leaves both the paging state and Statuses
            // untouched.
            if (ct.IsCancellationRequested)
                return null;

            // Moves the offset on by the rows received: from 40 with 40 rows back, the next
            // request starts at 80.
            PagingStatus.UpdatePagination(executionPage, PagingStatus.NextPageToRequest + executionPage.Length, page.MaxResults);
            // Published only at the end of the sync; ConvertToViewModel looks approved statuses up
            // here with First, which throws when none matches.
            Statuses = statusesAnswer.AsReadOnly();

            return answer;
        }

        protected override TestExecutionReportElementViewModel ConvertToViewModel(ExecutionReportTest arg)
        {
            // Capacity five fits the four approved statuses plus OTHER.
            var answer = new List<Core.Domain.Status>(5);

            int otherTestsCount = 0;
            float otherTetsPercentage = 0;

            foreach (var status in arg.StatusCount)
            {
                // Share of the row total: 2 of 8 tests gives 25; a zero total gives 0 instead of
                // dividing by zero.
                var percentage = arg.TotalCount > 0 ? (status.Value * 100.0f) / arg.TotalCount : 0;

                if (approvedNames.Contains(status.Key))
                {
                    // Finds the loaded status whose MatchString accepts this name, so the row uses
                    // the same status objects as the list.
                    var t = Statuses.First(s => s.Content.MatchString(status.Key)).Content;

                    answer.Add(new Core.Domain.Status(t, status.Value, percentage));
                }
                else
                {
                    // Counts and percentages of unapproved statuses add up: BLOCKED 1 and ABORTED
                    // 1 out of 8 give OTHER 2 tests at 25.
                    otherTestsCount += (int)status.Value;
                    otherTetsPercentage += percentage;
                }
            }

            // OTHER is added even with a zero count, so each row ends with an OTHER entry.
            answer.Add(new Core.Domain.Status(OTHER, otherTestsCount, otherTetsPercentage));

            var result = new TestExecutionReportElementViewModel(arg, answer);

            return result;
        }
    }
}
