/*
 * Offers a choice of issue resolutions loaded from IssueResolutionRepository, preceded by two
 * group entries, Any and Unresolved. SyncValues fetches the resolutions, builds the list locally
 * and only then replaces the stored options. It then resets the default and current selection to
 * the requested index. Unlike the project filter, Equals compares each setting field directly
 * instead of calling base.Equals.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using XrayCore.ViewModels.Element.Jira;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;

using XrayCore.Extensions;


namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    public class ResolutionFilterSetting : BaseFilterSettings.BaseFilterListSetting<ResolutionFilterSetting, IssueResolutionElementViewModel>
    {
        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_Resolution_Title);
        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_Resolution_ShortTitle);

        internal override string PersistentTag => "ResolutionFilterSetting";

        /// <summary>
        /// No parameterless constructor here, so callers must supply the initial options and a
        /// default index.
        /// </summary>
        public ResolutionFilterSetting(IEnumerable<IssueResolutionElementViewModel> initialSelection, int defaultSelectionIndex)
            : base(initialSelection, defaultSelectionIndex, true)
        {
        }

        /// <summary>
        /// Cancellation is checked after resolving the repository, after the fetch and before
        /// writing state, so a cancelled sync leaves the stored options as they were.
        /// </summary>
        public override async Task SyncValues(int defaultSelectionIndex, CancellationToken ct = default(CancellationToken))
        {

            var resRepository = App.Container.Resolve<IssueResolutionRepository>();
            if (ct.IsCancellationRequested)
                return;

            var resolutions = (await resRepository.GetAll(true, ct)).Response;
            if (ct.IsCancellationRequested)
                return;

            // This local list shares its name with the field, which is why the field is written
            // through this. below. If Response is null, the list holds only the two group entries.
            var possibleSelections= 
                resolutions?.Select(resolution => new IssueResolutionElementViewModel(resolution))
                            .ToList()
                ?? new List<IssueResolutionElementViewModel>();

            // Both entries go in at index 0, so Unresolved is pushed to second place. With
            // resolutions R1 and R2 the list becomes [Any, Unresolved, R1, R2], and the k-th
            // resolution lands at index k+2.
            possibleSelections.Insert(0, new IssueResolutionElementViewModel(IssueResolutionElementViewModel.GroupType.Unresolved));
            possibleSelections.Insert(0, new IssueResolutionElementViewModel(IssueResolutionElementViewModel.GroupType.Any));

            if (ct.IsCancellationRequested)
                return;

            this.possibleSelections.Clear();
            this.possibleSelections.AddRange(possibleSelections);
            // An index outside the list falls back to -1; with 4 entries, index 1 selects
            // Unresolved and index 4 gives -1.
            DefaultSelectionIndex = selectedIndex =
                defaultSelectionIndex >= 0 && defaultSelectionIndex < possibleSelections.Count
                    ? defaultSelectionIndex
                    : -1;
            DefaultSelection = selectedValue = possibleSelections.TryAt(DefaultSelectionIndex);
        }

        public override ResolutionFilterSetting Clone() =>
            new ResolutionFilterSetting(PossibleSelections, DefaultSelectionIndex)
            {
                IsToggled = IsToggled,
                SelectedIndex = SelectedIndex
            };


        #region Equal to me
        public override bool Equals(object obj)
        {
            var islc = obj as ResolutionFilterSetting;

            // Equality compares the types, title, default and current toggle, index and value, and
            // the option lists element by element through SameSequenceAs. ShortTitle is not
            // compared here.
            return islc is null
                   ? false
                   : islc.ImplementationType == this.ImplementationType
                     && islc.TypeOfHeld == this.TypeOfHeld
                     && islc.Title == this.Title
                     && islc.DefaultSelectionIndex == this.DefaultSelectionIndex
                     && islc.DefaultIsToggled == this.DefaultIsToggled
                     && islc.DefaultSelection == this.DefaultSelection
                     && islc.IsToggled == this.IsToggled
                     && islc.SelectedIndex == this.SelectedIndex
                     && islc.SelectedValue == this.SelectedValue
                     && islc.PossibleSelections.SameSequenceAs(this.PossibleSelections);
        }

        public override int GetHashCode()
        {
            // Mixes the base hash with Title and ShortTitle.
            var hashCode = -1722861552;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortTitle);
            return hashCode;
        }

        #endregion
    }
}
