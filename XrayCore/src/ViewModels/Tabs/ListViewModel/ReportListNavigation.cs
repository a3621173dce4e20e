/*
 * Carries a project to a report list screen when navigating there.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class ReportListNavigation : NavigationBundle
    {
        public readonly Project Project;

        public ReportListNavigation(Project project)
        {
            Project = project;
        }
    }
}
