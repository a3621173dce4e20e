/*
 * Wraps a project and a report into one navigation bundle, both held in read-only fields that only
 * the constructor sets.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class GenerateReportNavigation : NavigationBundle
    {
        public readonly Project Project;
        public readonly Report Report;

        public GenerateReportNavigation(Project project, Report report)
        {
            Project = project;
            Report = report;
        }
    }
}
