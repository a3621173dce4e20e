/*
 * Shows every project in one alphabetical list, filtered locally by the search text, and raises
 * ShowGeneralIssues with the tapped project. The overrides below fetch the projects, wrap each one
 * in an element view model and filter those elements. The project list is never paged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Essentials;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class ProjectTabViewModel : BaseListTabViewModel<Project, ProjectElementViewModel>
    {
        /// <summary>
        /// This is a public delegate field, not an event, so outside code can replace or invoke it
        /// directly; ShowItem null-checks it before calling.
        /// </summary>
        public NavigationHandler<ProjectTabViewModel, GeneralIssueNavigation> ShowGeneralIssues;

        private readonly IProjectRepository repo = App.Container.Resolve<IProjectRepository>();

        public ProjectTabViewModel()
        {
            Title = _localizationService.GetTextFor(LC.Tab_Title_Projects);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_Projects);
            EmptyNoContentMessage = _localizationService.GetTextFor(LC.Tab_Empty_Message_Project);
        }

        protected override async Task<List<Project>> SyncListAsync(bool forceRemote, CancellationToken ct = default)
        {
            // Fetches the whole list in one call, and forceRemote is passed through unchanged. A
            // project with a null Name would make the sort below throw.
            var result = (await repo.GetAll(forceRemote, ct)).Response.ToList();
            result.Sort((proj1, proje2) => proj1.Name.CompareTo(proje2.Name));
            // Setting this to false right after the single fetch stops further page requests.
            PagingStatus.HasMoreData = false;
            return result;
        }

        protected override List<ProjectElementViewModel> LocalFilterList(string constraint, List<ProjectElementViewModel> original)
        {
            return original.Where(element => element.Content.MatchString(constraint)).ToList();
        }

        protected override ProjectElementViewModel ConvertToViewModel(Project arg)
        {
            return new ProjectElementViewModel(arg, true);
        }

        protected override bool ShouldShowItem(ProjectElementViewModel item)
        {
            return true;
        }

        protected override void ShowItem(ProjectElementViewModel item)
        {
            // Only the project is passed on; the second navigation value is left null.
            var context = new GeneralIssueNavigation(item.Content, null);
            
            ShowGeneralIssues?.Invoke(this, context);
        }
    }
}
