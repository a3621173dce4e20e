/*
 * Fills a filter's choices with a fixed set of issue types rather than repository data. SyncValues
 * builds the three choices, replaces the inherited choice list and sets the default and current
 * selection to the requested index when it is in range. Clone copies the choices, default, toggle
 * and selection. Equals compares all of these, and GetHashCode mixes in only the base hash and the
 * titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element.Jira;

namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    /// <summary>
    /// Fixed choices of "any", test plan and test execution, at indexes 0, 1 and 2; no repository
    /// call and no cancellation checks are needed.
    /// </summary>
    public class IssueTypeFilterSetting : BaseFilterSettings.BaseFilterListSetting<IssueTypeFilterSetting, IssueTypeElementViewModel>
    {
        public IssueTypeFilterSetting(IEnumerable<IssueTypeElementViewModel> initialSelection, int defaultSelectionIndex) : base(initialSelection, defaultSelectionIndex, true)
        {
        }

        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_IssueType_Title);

        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_IssueType_ShortTitle);

        internal override string PersistentTag => nameof(IssueTypeFilterSetting);

        /// <summary>
        /// Nothing here is awaited, so the method runs to completion synchronously and returns an
        /// already finished task, without reading ct.
        /// </summary>
        public override async Task SyncValues(int defaultSelectionIndex, CancellationToken ct = default(CancellationToken))
        {
            var possibleSelections = new List<IssueTypeElementViewModel>();

            // Inserting at 0, 1 and 2 in turn on an empty list amounts to appending, giving the
            // order any, test plan, test execution.
            possibleSelections?.Insert(0, new IssueTypeElementViewModel(IssueTypeElementViewModel.ElementType.Any));
            possibleSelections?.Insert(1, new IssueTypeElementViewModel(IssueTypeElementViewModel.ElementType.TestPlan));
            possibleSelections?.Insert(2, new IssueTypeElementViewModel(IssueTypeElementViewModel.ElementType.TestExecution));

            // The inherited list is changed in place, so references to it stay valid and show the
            // new three choices.
            this.possibleSelections.Clear();
            this.possibleSelections.AddRange(possibleSelections);
            // With three choices, a default of 0 to 2 is kept and anything else becomes -1.
            DefaultSelectionIndex = selectedIndex = (defaultSelectionIndex >= 0 && defaultSelectionIndex < possibleSelections.Count) ? defaultSelectionIndex : -1;
            // Example: a default of 1 makes test plan both DefaultSelection and the current value,
            // and a default of 3 leaves both empty.
            DefaultSelection = selectedValue = possibleSelections.TryAt(DefaultSelectionIndex);
        }

        public override IssueTypeFilterSetting Clone()
        {
            // Copies the current choices and default; toggle and selection are copied afterwards
            // so the clone compares equal to the source.
            IssueTypeFilterSetting clone = new IssueTypeFilterSetting(PossibleSelections, DefaultSelectionIndex);
            clone.IsToggled = this.IsToggled;
            clone.SelectedIndex = this.SelectedIndex;
            return clone;
        }

        public override bool Equals(object obj)
        {
            var item = obj as IssueTypeFilterSetting;

            if (item == null)
            {
                return false;
            }

            // The && chain stops at the first mismatch, so the sequence comparison of the choices
            // runs only when every earlier check matched.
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
            var hashCode = -1722861552;
            // Title and ShortTitle are read through the localization service on each call, so
            // every hash computation performs two text lookups.
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortTitle);
            return hashCode;
        }
    }
}
