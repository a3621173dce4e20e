/*
 * Lists the user's favorite reports, lets the user unstar them, and opens the report screen that
 * matches each report's type. Sync reads every favorite report in one repository call. Each row
 * gets a tap callback that runs ToogleFavorite, which clears the report's favorite flag in the
 * repository. Between Creating and Destroing, FavoriteReportsChanged triggers a full resync, so
 * changes in the repository are reflected in the list. The three navigation events use custom
 * accessors that skip a handler already subscribed, and ShowItem raises at most one of them,
 * chosen by the report's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.ViewModels.Element;
using XrayCore.Core.Command;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Tabs.TabEntry;
using XrayCore.Core.Services.Implementations.Localization;
namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class FavoriteReportsTabViewModel : BaseListTabViewModel<ReportData, ReportDataElementViewModel>
    {
        /// <summary>
        /// Tag passed to the command at construction; the name is kept as it stands.
        /// </summary>
        const string TOOGLE_FAVORITE_COMMAND_TAG = "TOOGLE_FAVORITE_COMMAND_TAG";
        private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();

        #region Reports Navigation
        /// <summary>
        /// The add accessor ignores a handler that is already in the invocation list. For example,
        /// subscribing handler H twice leaves a list of [H], so each navigation calls H once
        /// instead of twice.
        /// </summary>
        public event NavigationHandler<FavoriteReportsTabViewModel, CoverageReportNavigation> ShowCoverageReport
        {
            add
            {
                // The null check comes first because the delegate is null before any subscription
                // and GetInvocationList cannot be called on it; Contains compares delegates by
                // target and method.
                if (showCoverageReport is null || !showCoverageReport.GetInvocationList().Contains(value))
                {
                    showCoverageReport += value;
                }
            }
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged.
                showCoverageReport -= value;
            }
        }
        /// <summary>
        /// Backing delegate; ShowItem invokes this field directly, because an event with custom
        /// accessors cannot be invoked by its name.
        /// </summary>
        private NavigationHandler<FavoriteReportsTabViewModel, CoverageReportNavigation> showCoverageReport;

        /// <summary>
        /// Same duplicate-skipping accessors as ShowCoverageReport, here for test execution
        /// reports.
        /// </summary>
        public event NavigationHandler<FavoriteReportsTabViewModel, ExecutionReportNavigation> ShowTestReport
        {
            add
            {
                if (showTestReport is null || !showTestReport.GetInvocationList().Contains(value))
                {
                    showTestReport += value;
                }
            }
            remove
            {
                showTestReport -= value;
            }
        }
        private NavigationHandler<FavoriteReportsTabViewModel, ExecutionReportNavigation> showTestReport;

        /// <summary>
        /// Same duplicate-skipping accessors, here for traceability reports.
        /// </summary>
        public event NavigationHandler<FavoriteReportsTabViewModel, TraceabilityReportNavigation> ShowTraceabilityReport
        {
            add
            {
                if (showTraceabilityReport is null || !showTraceabilityReport.GetInvocationList().Contains(value))
                {
                    showTraceabilityReport += value;
                }
            }
            remove
            {
                showTraceabilityReport -= value;
            }
        }
        private NavigationHandler<FavoriteReportsTabViewModel, TraceabilityReportNavigation> showTraceabilityReport;
        #endregion
        public Command<ReportDataElementViewModel> ToogleFavorite
        {
            get => _ToogleFavorite;
            // The internal setter raises PropertyChanged only when a different command instance is
            // assigned.
            internal set
            {
                if (Equals(_ToogleFavorite, value))
                {
                    return;
                }

                _ToogleFavorite = value;
                RaisePropertyChanged(nameof(ToogleFavorite));
            }
        }
        Command<ReportDataElementViewModel> _ToogleFavorite;

        public FavoriteReportsTabViewModel()
        {
            Title = _localizationService.GetTextFor(LC.Tab_Title_Projects);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_Projects);
            EmptyNoContentMessage = "Star your customized reports and they will show up here for easy tracking";

            #region Commands Registration
            // The can-execute callback accepts any element, so availability depends only on what
            // the command itself checks.
            ToogleFavorite = new Command<ReportDataElementViewModel>(TOOGLE_FAVORITE_COMMAND_TAG,
                                                              CanToogleFavorite,
                                                              ExecuteToogleFavorite);
            RegisterCommand(ToogleFavorite);
            #endregion
        }

        public override void Creating()
        {
            base.Creating();
            favoritesRepo.FavoriteReportsChanged += FavoritesRepoReportsChanged;
        }

        public override void Destroing()
        {
            base.Destroing();
            favoritesRepo.FavoriteReportsChanged -= FavoritesRepoReportsChanged;
        }

        private void FavoritesRepoReportsChanged(object sender, EventArgs e)
        {
            // Any change to favorite reports reloads the whole list.
            SyncContentsCommand.Execute(true, false);
        }

        private bool CanToogleFavorite(ReportDataElementViewModel element)
        {
            return true;
        }

        /// <summary>
        /// Rows here come from GetFavoriteReports, so the toggle only ever removes: it passes
        /// isFavorite false and reports Completed once SetFavorite returns.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> ExecuteToogleFavorite(ReportDataElementViewModel element, CancellationToken ct)
        {
            favoritesRepo.SetFavorite(element.Content, isFavorite: false);
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        protected override async Task<List<ReportData>> SyncListAsync(bool forceRemote, CancellationToken ct = default(CancellationToken))
        {
            ReportData[] res = await favoritesRepo.GetFavoriteReports(ct);
            // All favorites arrive in one batch, so paging is closed at once.
            this.PagingStatus.HasMoreData = false;

            return res.ToList();
        }

        protected override List<ReportDataElementViewModel> LocalFilterList(string constraint, List<ReportDataElementViewModel> original)
        {
            // Search text is ignored: the same list instance is returned for any constraint.
            return original;
        }

        protected override ReportDataElementViewModel ConvertToViewModel(ReportData arg)
        {
            ReportDataElementViewModel elem = new ReportDataElementViewModel(arg);
            // The lambda captures elem, so a tap on a row's star runs the command for that exact
            // row. The row also keeps a delegate that points back to this view model.
            elem.DidTapFavoriteButton = () =>
            {
                ToogleFavorite.Execute(elem);
            };
            return elem;
        }

        protected override bool ShouldShowItem(ReportDataElementViewModel item)
        {
            return true;
        }

        protected override void ShowItem(ReportDataElementViewModel item)
        {
            // The report's parameters are read once here and then passed to whichever navigation
            // bundle the report type selects.
            ReportData report = item.Content;
            Core.Domain.Project project = report.Project;
            ProjectVersion fixVersion = report.FixVersion;
            ProjectVersion version = report.Version;
            TestPlan testPlan = report.TestPlan;
            string environment = report.Environment;

            // A report type that matches none of the three cases raises no event.
            switch(report.ReportType)
            {
                case Element.Report.ReportType.Coverage:
                    CoverageReportNavigation coverageReport = new CoverageReportNavigation(project,
                                                                                            fixVersion,
                                                                                            version,
                                                                                            testPlan,
                                                                                            environment);
                    // With no subscriber the request is dropped silently.
                    showCoverageReport?.Invoke(this, coverageReport);
                    break;
                case Element.Report.ReportType.Test:
                    // Unlike the other two report types, execution reports take no fix version.
                    ExecutionReportNavigation executionReport = new ExecutionReportNavigation(project,
                                                                                              version,
                                                                                              testPlan,
                                                                                              environment);
                    showTestReport?.Invoke(this, executionReport);
                    break;
                case Element.Report.ReportType.Traceability:
                    TraceabilityReportNavigation traceabilityReport = new TraceabilityReportNavigation(project,
                                                                                                       fixVersion,
                                                                                                       version,
                                                                                                       testPlan,
                                                                                                       environment);
                    showTraceabilityReport?.Invoke(this, traceabilityReport);
                    break;
            }
        }
    }
}
