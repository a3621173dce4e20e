/*
 * Lists project versions, sorted by name, either for the project carried by a
 * ProjectVersionNavigation bundle or for all projects when no project is set. When ContentList is
 * null, a content-less element is put at the top of the synced list. Tapping a version raises
 * ShowTestPlan on the main thread. AttachBundle keeps the current context and, when it changes,
 * clears the loaded items and resets paging so the next sync loads versions for the new project.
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
    public class ProjectVersionNavigation : NavigationBundle
    {
        public readonly Project Project;
        public ProjectVersionNavigation(Project project)
        {
            this.Project = project;
        }

        /// <summary>
        /// Two bundles are equal when the other object is a ProjectVersionNavigation whose Project
        /// compares equal to this one under Project's == operator.
        /// </summary>
        public override bool Equals(object? obj)
        {
            return obj is ProjectVersionNavigation navigation &&
                   navigation.Project == Project;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator !=(ProjectVersionNavigation? left, ProjectVersionNavigation? right)
        {
            return !(left == right);
        }

        /// <summary>
        /// EqualityComparer.Default handles null on either side (two nulls are equal) before
        /// deferring to Equals. The != operator is its negation, so AttachBundle's != is a check on
        /// the project.
        /// </summary>
        public static bool operator ==(ProjectVersionNavigation? left, ProjectVersionNavigation? right)
        {
            return EqualityComparer<ProjectVersionNavigation>.Default.Equals(left, right);
        }
    }
    public class ProjectVersionTabViewModel : BaseListTabViewModel<ProjectVersion, ProjectVersionElementViewModel>
    {
        private ProjectVersionNavigation Context;
        private readonly IProjectVersionRepository repo = App.Container.Resolve<IProjectVersionRepository>();
        private readonly Core.Services.Interface.Business.Authentication.IAuthenticationService authService = App.Container.Resolve<Core.Services.Interface.Business.Authentication.IAuthenticationService>();

        public ProjectVersionTabViewModel() : base()
        {
            this.Title = this._localizationService.GetTextFor(LC.Tab_Title_ProjectVersions);
            this.SearchConstraintHint = this._localizationService.GetTextFor(LC.Tab_Search_Hint_ProjectVersions);
            this.EmptyNoContentMessage = this._localizationService.GetTextFor(LC.Tab_Empty_Message_ProjectVersions);
        }

        protected override async Task<List<ProjectVersion>> SyncListAsync(bool forceRemote, CancellationToken ct = default)
        {
            var project = Context?.Project;
            var answer = new List<ProjectVersion>();
            // With a project, only that project's versions are fetched, and forceRemote is not
            // passed on. Without one, every version comes from GetAll.
            if (project != null)
            {
                answer.AddRange(await repo.VersionsOf(project, ct));
            }
            else
            {
                answer.AddRange((await repo.GetAll(forceRemote, ct)).Response);
            }
            // Names are compared with string.CompareTo, so a null Name on the left side of a
            // comparison throws.
            answer.Sort((v1, v2) => v1.Name.CompareTo(v2.Name));
            
            PagingStatus.HasMoreData = false;

            return answer;
        }

        protected override List<ProjectVersionElementViewModel> PostSyncProcess(List<ProjectVersionElementViewModel> rawContentList)
        {
            base.PostSyncProcess(rawContentList);

            // The extra element has GroupType.None and no content or project. It is added only
            // while ContentList is null, and it is always put at index 0.
            if (ContentList == null)
            {
                ProjectVersionElementViewModel modeSwitchVM = new ProjectVersionElementViewModel(ProjectVersionElementViewModel.GroupType.None, null, null);
                rawContentList.Insert(0, modeSwitchVM);
            }
            return rawContentList;
        }

        protected override List<ProjectVersionElementViewModel> LocalFilterList(string constraint, List<ProjectVersionElementViewModel> original)
        {
            return original.Where((ProjectVersionElementViewModel element) =>
            {
                var answer = true;
                // Elements without Content, such as the inserted top element, are matched on their
                // Title or Description instead.
                if (element.Content != null)
                {
                    answer = element.Content.MatchString(constraint);
                }
                else
                {
                    answer = element.Title.KeepString(constraint) || element.Description.KeepString(constraint);
                }

                return answer;
            }).ToList();
        }

        protected override ProjectVersionElementViewModel ConvertToViewModel(ProjectVersion arg)
        {
            return new ProjectVersionElementViewModel(arg);
        }

        protected override bool ShouldShowItem(ProjectVersionElementViewModel item)
        {
            return true;
        }

        protected override void ShowItem(ProjectVersionElementViewModel item)
        {
            // Work is posted to the main thread. Context is read when the lambda runs, not when
            // the item is tapped.
            MainThread.BeginInvokeOnMainThread(() => {
                // Project is null here when no project bundle is attached.
                var context = new TestPlanNavigation(Context?.Project, item.Content);

                ShowTestPlan?.Invoke(this, context);
            });
        }

        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);
            var requiresSync = false;
            // A null bundle drops the project, so the next sync lists versions from every project.
            if (bundle == null)
            {
                Context = null;
                requiresSync = true;
            }
            // A bundle with the same project counts as unchanged under the overloaded !=, so the
            // items already loaded are kept.
            if (bundle is ProjectVersionNavigation context && Context != context)
            {
                Context = context;
                BackActionText = context.Project.Key;
                requiresSync = true;
            }
            if (requiresSync)
            {
                // Clearing the items together with the paging state makes sure the next sync does
                // not show versions from the previous project.
                RawContentList.Clear();
                PagingStatus.Reset();
            }
        }

        /// <summary>
        /// The handler receives the attached project, which may be null, and the tapped version.
        /// </summary>
        public event NavigationHandler<ProjectVersionTabViewModel, TestPlanNavigation> ShowTestPlan;
    }
}
