/*
 * Drives the traceability report tab. A navigation bundle given to AttachBundle becomes Context,
 * which feeds the title properties, the favorite flag and the query used by SyncListAsync.
 * SyncListAsync builds a query from the context's project, version, fix version, test plan and
 * environment, fetches a page of up to 40 requirements, and advances the paging status.
 * ConvertToViewModel wraps each requirement in an element view model. The favorite mark is toggled
 * through the favorites repository and refreshed whenever that repository raises
 * FavoriteReportsChanged, as long as the handler is attached between Appearing and Destroing.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Command;
using Autofac;
using System;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// Class responsible for the Traceability Report <see cref="CoverageReportPage"/>
    /// </summary>
    public class TraceabilityReportViewModel : BaseListTabViewModel<TraceabilityReportRequirement, TraceabilityRequirementElementViewModel>
    {
        /// <summary>
        /// Identifies the toggle command when it is built and registered in the constructor.
        /// </summary>
        private const string TOOGLE_FAVORITE_COMMAND_TAG = "TOOGLE_FAVORITE_COMMAND_TAG";

        private bool isFavorite = false;
        public string ProjectTitle
        {
            get
            {
                string preFix = _localizationService.GetTextFor(LC.Coverage_Title_PreFix);
                // With no context or project this still returns the prefix followed by a space.
                return preFix + " " + Context?.Project?.Name;
            }
        }

        public string VersionTitle
        {
            get
            {
                string preFix = _localizationService.GetTextFor(LC.Coverage_SubTitle_PreFix);
                string version;
                // A test plan takes precedence: if both a plan and a version are set, the plan key
                // is shown. With neither, the localized no-selection text is shown, giving "prefix
                // (text)".
                if (Context?.TestPlan != null)
                {
                    version = Context.TestPlan.Key;
                }
                else
                {
                    version = Context?.Version != null ? Context.Version.Name : _localizationService.GetTextFor(LC.Listing_Version_No_Selection);
                }
                return preFix + " (" + version + ")";
            }
        }

        public string EnvironmentTitle
        {
            get
            {
                // A null environment means no filter, while an empty string is a distinct
                // selection shown as "Empty".
                if (Context?.Environment != null)
                {
                    return "Environment: " + (string.IsNullOrEmpty(Context.Environment) ? "Empty" : Context.Environment);
                }
                else
                {
                    return "Environment: All Environments";
                }
            }
        }

        public string FixVersionTitle
        {
            get
            {
                if (Context?.FixVersion != null)
                {
                    return "Fix Version: " + Context.FixVersion.Name;
                }
                else
                {
                    return "Fix Version: All";
                }
            }
        }

        public string EmptyDetailsMessage
        {
            get { return _localizationService.GetTextFor(LC.Coverage_NoDetails_Message); }
        }

        public string LoadingMessage
        {
            get { return _localizationService.GetTextFor(LC.Coverage_Loading_Message); }
        }

        private TraceabilityReportNavigation context;

        /// <summary>
        /// Processed information about the Version, Test Environment and Fix Versions to include on the Coverage Report
        /// </summary>
        /// <value>Processed information about the Version, Environment and Fix Versions</value>
        public TraceabilityReportNavigation Context
        {
            get
            {
                return context;
            }
            internal set
            {
                // do nothing on identical sets
                if (object.Equals(context, value)) { return; }

                context = value;

                // The four titles are computed from Context, so bindings must be told they changed
                // along with Context itself.
                RaisePropertyChanged("ProjectTitle");
                RaisePropertyChanged("VersionTitle");
                RaisePropertyChanged("EnvironmentTitle");
                RaisePropertyChanged("FixVersionTitle");
                RaisePropertyChanged("Context");
            }
        }

        /// <summary>
        /// Gets if this report is currently favorite
        /// </summary>
        /// <value><c>true</c> if this report is favorite; otherwise, <c>false</c>.</value>
        public bool IsFavorite
        {
            get => isFavorite;
            set
            {
                // The difference is taken before assigning, so the change event fires only for a
                // real change.
                bool change = isFavorite != value;
                isFavorite = value;
                if (change)
                {
                    RaisePropertyChanged("IsFavorite");
                }
            }
        }

        private Command toogleFavorite;

        /// <summary>
        /// Representation of the command that should toogle is favorite mark of this traceability report
        /// </summary>
        public Command ToogleFavorite
        {
            get => toogleFavorite;
            internal set
            {
                // Skips reassigning the same command so no needless notification is raised.
                if (object.Equals(toogleFavorite, value))
                {
                    return;
                }

                toogleFavorite = value;
                RaisePropertyChanged("ToogleFavorite");
            }
        }

        /// <summary>
        /// These are resolved from the container as fields initialize, before the constructor body
        /// runs, so favoritesRepo is ready when the handler is attached there.
        /// </summary>
        private readonly ITraceabilityReportRepository reportRepo = App.Container.Resolve<ITraceabilityReportRepository>();
        private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();

        /// <summary>
        /// Initializes a new instance of the <see cref="XrayCore.ViewModels.Tabs.TabEntry.TraceabilityReportViewModel"/> class.
        /// </summary>
        public TraceabilityReportViewModel() : base()
        {
            // CanToogleFavorite gates execution, so the command is unavailable until a context
            // exists.
            ToogleFavorite = new Command(TOOGLE_FAVORITE_COMMAND_TAG, CanToogleFavorite, ExecuteToogleFavorite);
            RegisterCommand(ToogleFavorite);
            // The handler is attached here; Appearing detaches it before attaching it again, so it
            // is held only once and Destroing removes it.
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
            // After this the repository no longer holds a reference to this view model, and
            // favorite changes stop updating IsFavorite.
            favoritesRepo.FavoriteReportsChanged -= FavoritesRepoReportsChanged;
        }

        private void FavoritesRepoReportsChanged(object sender, EventArgs e)
        {
            // Without a context the current IsFavorite value is kept as is.
            if (Context != null)
                IsFavorite = favoritesRepo.IsFavorite(Context.ConvertToReportData());
        }

        private bool CanToogleFavorite()
        {
            // This guard lets ExecuteToogleFavorite dereference Context without a null check.
            return Context != null;
        }
        private Task<BaseCommand.CompletionStatus> ExecuteToogleFavorite(CancellationToken ct)
        {
            // The new value is the inverse of the current flag. IsFavorite itself is not set here;
            // it is refreshed by FavoritesRepoReportsChanged when the repository raises its event.
            favoritesRepo.SetFavorite(Context.ConvertToReportData(), !IsFavorite);
            // The work is synchronous, so an already completed task is returned.
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Defines the behavior once the <see cref="TraceabilityReportNavigation"/> is attached to this ViewModel.  
        /// </summary>
        /// <param name="bundle">navigation bundle required to navigate from a view to this view.</param>
        /// <typeparam name="TNavigationBundle">The bundle should implement <see cref="INavigationBundle"/></typeparam>
        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle(bundle);

            // Only a real change of context refreshes the favorite flag and reloads the list.
            bool shouldSync = false;
            Title = "Traceability Report";
            if (bundle == null)
            {
                // Clearing triggers a resync only if a context was previously present.
                shouldSync = Context != null;
                Context = null;
                if (shouldSync)
                    Context = null;
            }
            else if (bundle is TraceabilityReportNavigation ctx)
            {
                // Re-attaching an equal bundle leaves the list untouched. A bundle of any other
                // type leaves Context unchanged and shouldSync false.
                shouldSync = !object.Equals(Context, ctx);
                if (shouldSync)
                    Context = ctx;
            }

            if (shouldSync)
            {
                // After a clear, Context is null, so null is passed to the favorites lookup.
                IsFavorite = favoritesRepo.IsFavorite(Context?.ConvertToReportData());
                // Reloads the list so it matches the newly set context.
                SyncContentsCommand.Execute(true);
            }
        }

        protected override bool ShouldShowItem(TraceabilityRequirementElementViewModel item)
        {
            return false;
        }

        protected override void ShowItem(TraceabilityRequirementElementViewModel item)
        {
        }

        protected override List<TraceabilityRequirementElementViewModel> LocalFilterList(string constraint, List<TraceabilityRequirementElementViewModel> original)
        {
            // No local filtering happens; the same list instance is returned.
            return original;
        }

        protected override async Task<List<TraceabilityReportRequirement>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default(CancellationToken))
        {
            // first of all auto cancel if no one wants it
            if (ct.IsCancellationRequested) { return null; }

            // the main constraining values
            Project project = Context?.Project;
            // Each of these is null when Context is null, so the query is then built with no
            // constraints.
            ProjectVersion version = Context?.Version;
            ProjectVersion fixVersion = Context?.FixVersion;
            TestPlan testPlan = Context?.TestPlan;
            string environment = Context?.Environment;

            // runtime settings for the detailed report but the node limit is always overrided
            TraceabilityReportQueryContext ctx = new TraceabilityReportQueryContext.Builder()
            {
                Project = project,
                Version = version,
                FixVersion = fixVersion,
                TestPlan = testPlan,
                TestEnvironment = environment
            }.Build();

            // fetch report
            RangeDetails page = new RangeDetails(PagingStatus.NextPageToRequest, 40);
            // The request starts at PagingStatus.NextPageToRequest and asks for at most 40
            // results.
            TraceabilityReportRequirement[] reports = (await reportRepo.GetRange(page, ctx, ct: ct)).Response;

            // Check for abort condition to prevent UI updates
            if (ct.IsCancellationRequested) { return null; }

            // Update the pagination
            PagingStatus.UpdatePagination(reports, PagingStatus.NextPageToRequest + reports.Length, page.MaxResults);

            // Copies the array into the list type the base class expects.
            return reports.ToList();
        }

        protected override TraceabilityRequirementElementViewModel ConvertToViewModel(TraceabilityReportRequirement arg)
        {
            // Produces one element view model for each fetched requirement.
            TraceabilityRequirementElementViewModel element = new TraceabilityRequirementElementViewModel(arg);
            return element;
        }
    }
}
