/*
 * Shows all projects from the repository as a tab list. SyncListAsync fetches every project in one
 * call and sorts them by name. The base class wraps each project in a ProjectElementViewModel
 * through ConvertToViewModel, and LocalFilterList narrows that list in memory by a text
 * constraint. Choosing an item raises ShowProjectReportList with a navigation built from that
 * project, so a subscriber must be attached for a selection to lead anywhere. Paging is switched
 * off after each sync because the whole list arrives at once.
 */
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
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class AllProjectsViewModel : BaseListTabViewModel<Project, ProjectElementViewModel>
    {
        public event NavigationHandler<AllProjectsViewModel, ReportListNavigation> ShowProjectReportList;

        /// <summary>
        /// Resolved from the Autofac container as the instance is created, so the container must be
        /// built before this view model is constructed.
        /// </summary>
        protected readonly IProjectRepository Repo = App.Container.Resolve<IProjectRepository>();

        public AllProjectsViewModel()
        {
            this.Title = this._localizationService.GetTextFor(LC.Tab_Title_Projects, 1);
            this.EmptyNoContentMessage = this._localizationService.GetTextFor(LC.Tab_Empty_Message_Project, 1);
        }

        protected override bool ShouldShowItem(ProjectElementViewModel item)
        {
            // Items with no project behind them are hidden, and a null item also yields false
            // rather than throwing.
            return item?.Content != null;
        }

        protected override void ShowItem(ProjectElementViewModel item)
        {
            var navi = new ReportListNavigation(item.Content);

            this.ShowProjectReportList?.Invoke(this, navi);
        }

        protected override ProjectElementViewModel ConvertToViewModel(Project project)
        {
            return new ProjectElementViewModel(project, true);
        }

        protected override List<ProjectElementViewModel> LocalFilterList(string constraint,
            List<ProjectElementViewModel> original)
        {
            return original.Where(element => element.Content.MatchString(constraint)).ToList();
        }

        protected override async Task<List<Project>> SyncListAsync(bool forceRemote = true,
            CancellationToken ct = default)
        {
            var projects = (await ((IRepository<string, Project, ProjectQueryContext>)this.Repo).GetAll(forceRemote, ct)).Response.ToList();

            // Ordered by Name using string.CompareTo, which compares by the current culture.
            projects = projects.SortReturn((proj1, proje2) => proj1.Name.CompareTo(proje2.Name)).ToList();

            // The repository returns all projects in one response, so there is never another page
            // to load.
            this.PagingStatus.HasMoreData = false;
            this.PagingStatus.IsLoadingData = false;

            return projects;
        }

        protected override List<ProjectElementViewModel> PostSyncProcess(List<ProjectElementViewModel> rawContentList)
        {
            return base.PostSyncProcess(rawContentList).ToList();
        }

        protected override System.Collections.ObjectModel.ReadOnlyCollection<ProjectElementViewModel>
            CreateContentList(List<ProjectElementViewModel> contentList)
        {
            return contentList.ToList().AsReadOnly();
        }
    }
}
