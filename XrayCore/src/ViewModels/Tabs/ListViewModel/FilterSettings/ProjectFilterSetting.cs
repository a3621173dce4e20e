/*
 * Offers a choice of projects loaded from the project repository, with an "Any" entry fixed at
 * index 0. SyncValues fetches the projects and rebuilds the option list. It then resets both the
 * default and the current selection to the requested index. Clone copies the options, the toggle
 * and the selected index, and equality adds title and tag checks to the base comparison.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;

using XrayCore.ViewModels.Element;
using XrayCore.Extensions;


namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    public class ProjectFilterSetting : BaseFilterSettings.BaseFilterListSetting<ProjectFilterSetting, ProjectElementViewModel>
    {
        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_Project_Title);
        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_Project_ShortTitle);

        internal override string PersistentTag => "ProjectFilterSetting";

        /// <summary>
        /// Starts with no initial options and default index -1, so there is no default until
        /// SyncValues runs.
        /// </summary>
        public ProjectFilterSetting() : this(null, -1) { }
        public ProjectFilterSetting(IEnumerable<ProjectElementViewModel> initialSelection, int defaultSelectionIndex)
            : base(initialSelection, defaultSelectionIndex, true)
        {

        }

        /// <summary>
        /// Cancellation is checked after resolving the repository, after the fetch and before any
        /// field is written. A cancelled sync therefore returns early and leaves the previous
        /// options and selection untouched.
        /// </summary>
        public override async Task SyncValues(int defaultSelectionIndex, CancellationToken ct = default(CancellationToken))
        {
            var projectRepository = App.Container.Resolve<IProjectRepository>();
            if (ct.IsCancellationRequested)
                return;

            // If Response is null, the list ends up holding only the "Any" entry.
            var allProjects = (await projectRepository.GetAll(true, ct)).Response;
            if (ct.IsCancellationRequested)
                return;

            var withDefault = new ProjectElementViewModel("Any", "");

            var list =
                allProjects?.Select(project => new ProjectElementViewModel(project, true))
                            .ToList()
                ?? new List<ProjectElementViewModel>();

            // Putting "Any" first shifts every project by one: with 3 projects the list has 4
            // entries, and the k-th project sits at index k+1.
            list.Insert(0, withDefault);

            if (ct.IsCancellationRequested)
                return;

            possibleSelections.Clear();
            possibleSelections.AddRange(list);
            // An index outside the list falls back to -1; with 4 entries, index 4 gives -1 and
            // index 2 gives the second project. The backing fields and the Default properties are
            // set together, so after a sync the current selection equals the default.
            DefaultSelectionIndex = selectedIndex =
                defaultSelectionIndex >= 0 && defaultSelectionIndex < list.Count
                    ? defaultSelectionIndex
                    : -1;
            DefaultSelection = selectedValue = list.TryAt(DefaultSelectionIndex);
        }

        /// <summary>
        /// The current PossibleSelections become the clone's initial options, and the initializer
        /// then restores the toggle state and selected index.
        /// </summary>
        public override ProjectFilterSetting Clone() =>
            new ProjectFilterSetting(PossibleSelections, DefaultSelectionIndex)
            {
                IsToggled = IsToggled,
                SelectedIndex = SelectedIndex
            };


        #region Equal to me
        public override bool Equals(object obj)
        {
            var islc = obj as ProjectFilterSetting;

            // Equal only when base equality holds and the title, short title and persistent tag
            // all match.
            return islc is null
                ? false
                : base.Equals(obj)
                  && Title == islc.Title
                  && ShortTitle == islc.ShortTitle
                  && PersistentTag == islc.PersistentTag;
        }

        public override int GetHashCode()
        {
            // Combines the base hash with the same three strings that Equals compares.
            var hashCode = -312579152;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortTitle);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PersistentTag);
            return hashCode;
        }
        #endregion
    }
}
