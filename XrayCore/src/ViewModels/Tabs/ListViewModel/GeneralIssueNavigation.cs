/*
 * Carries the project and version handed to the general issue tab on navigation; both are fixed at
 * construction.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class GeneralIssueNavigation : NavigationBundle
    {
        public readonly Project Project;
        public readonly ProjectVersion Version;

        public GeneralIssueNavigation(Project project, ProjectVersion version)
        {
            Project = project;
            Version = version;
        }
    }
}
