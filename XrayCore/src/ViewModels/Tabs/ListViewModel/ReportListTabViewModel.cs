/*
 * Offers a fixed menu of three reports for the project carried by a ReportListNavigation bundle.
 * The entries are built in memory with English texts and no repository call. Tapping a Test report
 * raises ShowGenerateExecutionsReport; the other two raise ShowGenerateReport. Both events receive
 * the attached project and the chosen report.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class ReportListTabViewModel : BaseListTabViewModel<Report, ReportTypeElementViewModel>
    {
        private ReportListNavigation? Context;

        public ReportListTabViewModel() : base()
        {
            // These texts use the projects-tab keys. AttachBundle replaces the title with the
            // project name once a bundle is attached.
            this.Title = _localizationService.GetTextFor(LC.Tab_Title_Projects);
            this.SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_Projects);
            this.EmptyNoContentMessage = _localizationService.GetTextFor(LC.Tab_Empty_Message_Project);
        }

        /// <summary>
        /// The result is ready at once through Task.FromResult, and neither forceRemote nor the
        /// token is used.
        /// </summary>
        protected override Task<List<Report>> SyncListAsync(bool forceRemote = true, CancellationToken ct = new CancellationToken())
        {
            var ccov = new Report(Report.ReportType.Coverage, "Overall Requirement Coverage", "Analyze the current status of your release");
            var test = new Report(Report.ReportType.Test, "Test Executions Report", "Test Executions and their execution status");
            var wip = new Report(Report.ReportType.Traceability, "Traceability Report", "Follow the life of requirements");
            // Only three entries ever exist, so paging stops after this first result.
            PagingStatus.HasMoreData = false;
            return Task.FromResult(new List<Report>() { ccov, test, wip });
        }

        protected override ReportTypeElementViewModel ConvertToViewModel(Report arg)
        {
            return new ReportTypeElementViewModel(arg);
        }

        protected override bool ShouldShowItem(ReportTypeElementViewModel item)
        {
            return true;
        }

        protected override void ShowItem(ReportTypeElementViewModel item)
        {
            // Context.Project is read without a null check, so a report bundle must be attached
            // before an item is tapped.
            var context = new GenerateReportNavigation(Context.Project, item.Content);
            if (item.Content.Type == Report.ReportType.Test)
            {
                ShowGenerateExecutionsReport?.Invoke(this, context);
            }
            else
            {
                ShowGenerateReport?.Invoke(this, context);
            }
        }

        protected override List<ReportTypeElementViewModel> LocalFilterList(string constraint, List<ReportTypeElementViewModel> original)
        {
            // No filtering is done: any search text still shows all three reports.
            return original;
        }

        public override void AttachBundle<TNavigationBundle>(TNavigationBundle bundle)
        {
            base.AttachBundle(bundle);
            var requiresUpdate = false;
            if (bundle == null)
            {
                Context = null;
                requiresUpdate = true;
            }
            
            // The static object.Equals treats two nulls as equal and otherwise defers to the
            // bundle's own Equals.
            if (bundle is ReportListNavigation context && !Equals(Context, context))
            {
                Context = context;
                requiresUpdate = true;
            }

            if (requiresUpdate)
            {
                // A null bundle or project gives an empty title. The list itself is not cleared,
                // because the three entries do not depend on the project.
                Title = $"{Context?.Project?.Name ?? ""}";
            }
        }
        
        public event NavigationHandler<ReportListTabViewModel, GenerateReportNavigation>? ShowGenerateReport;
        /// <summary>
        /// This event is raised only for the Test report type; every other type goes to
        /// ShowGenerateReport.
        /// </summary>
        public event NavigationHandler<ReportListTabViewModel, GenerateReportNavigation>? ShowGenerateExecutionsReport;
    }
}
