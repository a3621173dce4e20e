/*
 * Filter setting that offers fix versions to choose from; the choices are filled in by SyncValues.
 * SyncValues resolves IProjectVersionRepository from App.Container and loads the versions of the
 * held Project, or of all projects when there is none. It sorts them by name, newest name first,
 * and puts an "Any" entry first and an optional "None" entry second. It then replaces the base
 * list of choices and resets both the default and the current selection to the requested index.
 * Clone, Equals and GetHashCode copy or compare that list and selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    public class FixVersionFilterSetting : BaseFilterSettings.BaseFilterListSetting<FixVersionFilterSetting, ProjectVersionElementViewModel>
    {
        /// <summary>
        /// Null when the list constructor is used, which makes SyncValues load every project's
        /// versions.
        /// </summary>
        readonly Project Project;
        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_FixVersion_Title);
        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_FixVersion_ShortTitle);

        internal override string PersistentTag => nameof(FixVersionFilterSetting);

        /// <summary>
        /// Starts with no choices and no default (-1); the list arrives later through SyncValues.
        /// </summary>
        public FixVersionFilterSetting(Project project) : this(initialSelection: null, defaultSelectionIndex: -1)
        {
            Project = project;
        }

        //if set, appends a "no version" option to the possible selections
        public bool AddEmptyOption = true;

        /// <summary>
        /// Clone goes through here with the current choices and default index; Project is left
        /// null.
        /// </summary>
        public FixVersionFilterSetting(IEnumerable<ProjectVersionElementViewModel> initialSelection, int defaultSelectionIndex) : base(initialSelection, defaultSelectionIndex, true)
        {
        }

        public override async Task SyncValues(int defaultSelectionIndex, CancellationToken ct = default(CancellationToken))
        {
            var ProjectVersionRepo = App.Container.Resolve<IProjectVersionRepository>();

            // Checked before and after the repository call and again before the shared list is
            // touched, so a cancelled sync keeps the earlier choices and selection.
            if (ct.IsCancellationRequested)
            {
                return;
            }

            //logic to show versions from project being viewed, or all versions if no projects are being actively viewed

            ProjectVersion[] versions = Project != null ?
                (await ProjectVersionRepo.VersionsOf(Project, ct)) :
                ((await ProjectVersionRepo.GetAll(ct: ct)).Response);

            if (ct.IsCancellationRequested)
            {
                return;
            }

            ProjectVersionElementViewModel noneContext = new ProjectVersionElementViewModel(ProjectVersionElementViewModel.GroupType.None);
            ProjectVersionElementViewModel anyContext = new ProjectVersionElementViewModel(ProjectVersionElementViewModel.GroupType.Any);
      
            // A null result becomes an empty list, leaving only the Any/None entries. Example:
            // names 1.0, 2.1, 1.5 become 2.1, 1.5, 1.0.
            List<ProjectVersionElementViewModel> possibleSelections = 
                versions?.OrderByDescending(i => i.Name).Select(version => new ProjectVersionElementViewModel(version)).ToList()
                ?? new List<ProjectVersionElementViewModel>();

            if (AddEmptyOption)
            {
                possibleSelections.Insert(0, noneContext);
            }

            // Inserted after None at index 0, so Any ends up first: Any, None, then the versions.
            possibleSelections.Insert(0, anyContext);
            
            if (ct.IsCancellationRequested)
            {
                return;
            }

            this.possibleSelections.Clear();

            this.possibleSelections.AddRange(possibleSelections);
            // Example: two versions with AddEmptyOption give 4 choices, so index 3 is kept and 4
            // becomes -1. This writes the defaults and the backing fields directly, not through
            // the public setters.
            DefaultSelectionIndex = selectedIndex = (defaultSelectionIndex >= 0 && defaultSelectionIndex < possibleSelections.Count) ? defaultSelectionIndex : -1;
            // Default and current value both take the element at the chosen index through TryAt.
            DefaultSelection = selectedValue = possibleSelections.TryAt(DefaultSelectionIndex);
        }

        public override FixVersionFilterSetting Clone()
        {
            // Copies the toggle and selected index through the public setters. Project is not
            // carried over, so a re-sync of the clone loads all versions.
            FixVersionFilterSetting clone = new FixVersionFilterSetting(PossibleSelections, DefaultSelectionIndex)
            {
                IsToggled = IsToggled,
                SelectedIndex = SelectedIndex
            };

            return clone;
        }

        public override bool Equals(object obj)
        {
            var item = obj as FixVersionFilterSetting;

            if (item == null)
            {
                return false;
            }

            // The choices are compared in order with SameSequenceAs; selections and defaults are
            // compared with ==.
            return item.ImplementationType == ImplementationType
                && item.TypeOfHeld == this.TypeOfHeld
                && item.Title == this.Title
                && item.DefaultSelectionIndex == this.DefaultSelectionIndex
                && item.DefaultIsToggled == this.DefaultIsToggled
                && item.DefaultSelection == this.DefaultSelection
                && item.IsToggled == this.IsToggled
                && item.SelectedIndex == this.SelectedIndex
                && item.SelectedValue == this.SelectedValue
                && item.PossibleSelections.SameSequenceAs(this.PossibleSelections);
        }

        public override int GetHashCode()
        {
            // Only the base hash and the two localized titles feed in; the choices and selection
            // do not.
            var hashCode = -1722861552;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortTitle);
            return hashCode;
        }
    }
}
