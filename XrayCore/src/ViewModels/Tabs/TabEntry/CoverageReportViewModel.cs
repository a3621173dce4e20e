/*
 * Backs the coverage report screen for one navigation context, made of project, version or test
 * plan, fix version and environment. AttachBundle stores the context, reads its favourite state
 * and runs SyncDataCommand. That command queries the coverage repository and rebuilds the
 * requirement entries and the coverage rows; OnSyncComplete then clears the busy flag and reports
 * failures. ShowIssueSetCommand, given a row and one of its requirement entries, raises
 * ShowCoverageIssues with a bundle describing them. The favourite flag follows the favourites
 * repository through its change event, which stays subscribed until Destroing.
 */
namespace XrayCore.ViewModels.Tabs.TabEntry
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using Autofac;
    using ViewModels.Element;
    using Core.Command;
    using static Core.Domain.TestStatus;
    using Core.Error;
    using Core.Navigation;
    using Core.Services.Implementations.Localization;
    using Core.Services.Interface.Repository;
    using Core.Domain.Jira;
    using ViewModels.Element.Jira;
    using ViewModels.Tabs.ListViewModel;
    using static XrayCore.Core.Command.BaseCommand;

    public class CoverageReportViewModel : BaseTabViewModel
    {
        /// <summary>
        /// These fields are resolved at construction, so the container must be built before this
        /// view model is created.
        /// </summary>
        private readonly ICoverageReportRepository repo = App.Container.Resolve<ICoverageReportRepository>();
        private readonly IIssuePriorityRepository priorityRepo = App.Container.Resolve<IIssuePriorityRepository>();
        private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();

        /// <summary>
        /// These tags are given to the commands created in the constructor.
        /// </summary>
        private const string SYNC_DATA_COMMAND_TAG = "SYNC_DATA_COMMAND_TAG";
        private const string SHOW_ISSUE_SET_COMMAND_TAG = "SHOW_ISSUE_SET_COMMAND_TAG";
        private const string TOOGLE_FAVORITE_COMMAND_TAG = "TOOGLE_FAVORITE_COMMAND_TAG";

        private IReadOnlyList<TestStatusRequirementElementViewModel> requirements;
        private IReadOnlyList<CoverageElementViewModel> details;
        private CoverageReportNavigation context;
        private Command toogleFavorite;

        /// <summary>
        /// With no context or no project, this yields the prefix followed by a space and nothing
        /// else.
        /// </summary>
        public string ProjectTitle => $"{_localizationService.GetTextFor(LC.Coverage_Title_PreFix)} {Context?.Project?.Name}";

        public string VersionTitle
        {
            get
            {
                var versionName = _localizationService.GetTextFor(LC.Coverage_SubTitle_PreFix);
                // A test plan takes precedence over a version, and with neither the no-selection
                // text is used. For example, with test plan key PLAN-1 the title reads the prefix
                // followed by (PLAN-1), whatever the version is.
                var version = Context?.TestPlan != null ?
                        Context.TestPlan.Key
                        :
                        (Context?.Version != null ?
                            Context.Version.Name
                            :
                            _localizationService.GetTextFor(LC.Listing_Version_No_Selection));

                return $"{versionName} ({version})";
            }
        }

        public string EnvironmentTitle
        {
            get
            {
                const string DefaultEnvText = "All Environments";
                const string EnvironmentEmptyText = "Empty";
                const string environmentPreFix = "Environment: ";
                // A null environment, or no context at all, shows All Environments, while an empty
                // environment string shows Empty; any other value is shown as is.
                var envText = Context?.Environment != null && Context?.Environment == ""
                    ? EnvironmentEmptyText
                    : (Context?.Environment ?? DefaultEnvText);
                return $"{environmentPreFix}{envText}";
            }
        }

        public string FixVersionTitle
        {
            get
            {
                return Context?.FixVersion != null ? $"Fix Version: {Context.FixVersion.Name}" : "Fix Version: All";
            }
        }

        public string EmptyDetailsMessage => _localizationService.GetTextFor(LC.Coverage_NoDetails_Message);

        public string LoadingMessage => _localizationService.GetTextFor(LC.Coverage_Loading_Message);

        public IReadOnlyList<TestStatusRequirementElementViewModel> Requirements
        {
            get => requirements;
            internal set
            {
                // For the lists built in SyncData, Equals compares references, so every sync
                // raises the change.
                if (Equals(requirements, value)) return;
                requirements = value;
                RaisePropertyChanged(nameof(Requirements));
            }
        }

        public IReadOnlyList<CoverageElementViewModel> Details
        {
            get => details;
            internal set
            {
                if (Equals(details, value)) return;
                details = value;
                RaisePropertyChanged(nameof(Details));
            }
        }

        public CoverageReportNavigation Context
        {
            get => context;
            internal set
            {
                // Besides Context itself, every title derived from it is announced, because those
                // properties have no backing fields of their own.
                if (Equals(context, value)) return;
                context = value;
                RaisePropertyChanged(nameof(ProjectTitle));
                RaisePropertyChanged(nameof(VersionTitle));
                RaisePropertyChanged(nameof(EnvironmentTitle));
                RaisePropertyChanged(nameof(FixVersionTitle));
                RaisePropertyChanged(nameof(Context));
            }
        }

        bool isFavorite;
        public bool IsFavorite
        {
            get => isFavorite;
            set
            {
                // The value is always stored, but the notification fires only on a real change.
                var willChange = isFavorite != value;
                isFavorite = value;
                if (willChange) RaisePropertyChanged(nameof(IsFavorite));
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so the setter's Equals call has a string to
        /// run on.
        /// </summary>
        string displayErrorMessage = "";
        public string DisplayErrorMessage
        {
            get => displayErrorMessage;
            set
            {
                var willChange = !displayErrorMessage.Equals(value);
                displayErrorMessage = value;
                if (willChange) RaisePropertyChanged(nameof(DisplayErrorMessage));
            }
        }

        public event NavigationHandler<CoverageReportViewModel, ReportJiraIssuesNavigation> ShowCoverageIssues;

        public Command SyncDataCommand;

        public Command<CoverageElementViewModel, CoverageElementViewModel.RequirementElementViewModel> ShowIssueSetCommand;

        public Command ToogleFavorite
        {
            get => toogleFavorite;
            internal set
            {
                if (Equals(toogleFavorite, value)) return;
                toogleFavorite = value;
                RaisePropertyChanged(nameof(ToogleFavorite));
            }
        }

        public CoverageReportViewModel()
        {
            SyncDataCommand = new Command(SYNC_DATA_COMMAND_TAG, CanSyncData, SyncData);
            ShowIssueSetCommand = new Command<CoverageElementViewModel, CoverageElementViewModel.RequirementElementViewModel>(SHOW_ISSUE_SET_COMMAND_TAG, CanShowIssueSet, ShowIssueSet);
            ToogleFavorite = new Command(TOOGLE_FAVORITE_COMMAND_TAG, CanToogleFavorite, ExecuteToogleFavorite);
            // Only SyncDataCommand gets a completion handler, OnSyncComplete, which is where its
            // busy flag is cleared.
            RegisterCommand(ToogleFavorite, null);
            RegisterCommand(SyncDataCommand, OnSyncComplete, true);
            RegisterCommand(ShowIssueSetCommand, null);
            // Subscribed here; Appearing re-subscribes without duplicating and Destroing removes
            // the subscription.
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

        void FavoritesRepoReportsChanged(object sender, System.EventArgs e)
        {
            // Re-reads the flag for the current report whenever the repository's favourites
            // change; with no context, the repository is asked about a null report.
            IsFavorite = favoritesRepo.IsFavorite(Context?.ConvertToReportData());
        }

        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle(bundle);

            var willStartLoading = false;

            Title = "Coverage Report";
            // A null bundle clears the context and triggers a reload only if a context was held
            // before.
            if (bundle == null)
            {
                willStartLoading = Context != null;
                Context = null;
                if (willStartLoading)
                {
                    Context = null;
                }
            }
            else if (bundle is CoverageReportNavigation context)
            {
                // Attaching the context already held skips both the favourite lookup and the
                // reload.
                willStartLoading = Context != context;
                if (willStartLoading)
                {
                    Context = context;
                }
            }

            // Bundles of any other type leave willStartLoading false, so nothing reloads.
            if (willStartLoading)
            {
                IsFavorite = favoritesRepo.IsFavorite(Context?.ConvertToReportData());
                // The favourite flag is set before the sync starts.
                SyncDataCommand.Execute();
            }
        }

        #region Can Methods

        /// <summary>
        /// Only this check looks at Context; the other two block while a sync has IsBusy set.
        /// </summary>
        bool CanToogleFavorite() => Context != null;
        private bool CanSyncData()
        {
            return !IsBusy;
        }

        private bool CanShowIssueSet(CoverageElementViewModel coverageElement, CoverageElementViewModel.RequirementElementViewModel requirementElement)
        {
            // Rejects a row that is not in the current Details, or a requirement not listed under
            // that row, such as entries left over from an earlier sync.
            return !IsBusy && Details.Contains(coverageElement) && coverageElement.RequirementList.Contains(requirementElement);
        }

        #endregion

        #region Execution Methods

        Task<CompletionStatus> ExecuteToogleFavorite(System.Threading.CancellationToken ct)
        {
            // Without a context there is no report to mark as favourite.
            if (Context == null) return Task.FromResult(CompletionStatus.Cancelled);
            // Stores the opposite of the current flag; IsFavorite itself is left for
            // FavoritesRepoReportsChanged to refresh.
            favoritesRepo.SetFavorite(Context.ConvertToReportData(), !IsFavorite);
            return Task.FromResult(CompletionStatus.Completed);
        }

        private async Task<CompletionStatus> SyncData(CancellationToken ct = default(CancellationToken))
        {
            // This flag is cleared by OnSyncComplete, which the constructor registers for this
            // command, not by this method.
            IsBusy = true;

            // Cancellation is checked before and after each await, so a cancelled sync leaves
            // Requirements, Details and DisplayErrorMessage as they were.
            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }

            var priorities = await priorityRepo.GetAll(ct: ct);
            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }
            var project = Context?.Project;
            var version = Context?.Version;
            var fixVersionn = Context?.FixVersion;
            var testPlan = Context?.TestPlan;
            var environment = Context?.Environment;
            // Null parts of the context are passed as they are, so missing filters reach the query
            // builder as null.
            var query = new CoverageReportQueryContext.Builder
            {
                Project = project,
                Version = version,
                FixVersion = fixVersionn,
                TestPlan = testPlan,
                TestEnvironment = environment
            }.Build();

            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }

            var detailsResponse = await repo.GetAll(query, ct: ct);
            if (ct.IsCancellationRequested)
            {
                return CompletionStatus.Cancelled;
            }

            // The message is set or cleared here, and the lists below are rebuilt from Response in
            // either case.
            if (detailsResponse.hasError)
            {
                DisplayErrorMessage = detailsResponse.Error.Message;
            }
            else
            {
                DisplayErrorMessage = "";
            }
            var details = detailsResponse.Response;
            // One entry per status in RequirementStatus.All, whatever the response holds.
            Requirements = RequirementStatus.All
                .Select(req => new TestStatusRequirementElementViewModel(req)).ToList().AsReadOnly();

            // Rows come out in reverse response order with zero-issue entries dropped. For
            // example, a response of A with 0 issues, B with 3 and C with 1 yields C then B.
            Details = details
                .Reverse()
                .Where(x => (x.TotalIssues > 0))
                .Select(coverage => new CoverageElementViewModel(coverage)).ToList().AsReadOnly();

            return CompletionStatus.Completed;
        }

        private Task<CompletionStatus> ShowIssueSet(CoverageElementViewModel coverageElement, CoverageElementViewModel.RequirementElementViewModel requirementElement, CancellationToken ct = default(CancellationToken))
        {
            // The bundle carries the current context's project, version, test plan and environment
            // plus the chosen row and requirement; the fix version is not among them.
            var bundle = new ReportJiraIssuesNavigation(Context?.Project, Context?.Version, Context?.TestPlan, Context?.Environment, coverageElement.Content, requirementElement.Content);
            // The event is raised on the main thread, and the command reports Completed at once
            // without waiting for the handler.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ShowCoverageIssues?.Invoke(this, bundle);
            });
            return Task.FromResult(CompletionStatus.Completed);
        }

        private void OnSyncComplete(object sender, BaseCommandResult commandResult)
        {
            IsBusy = false;
            // When the result is not a success, its error is passed straight to ErrorEvent.
            if (!commandResult.Success)
                ErrorEvent?.Invoke(this, Error.FromCommandResult(commandResult));
        }

        #endregion
    }
}
