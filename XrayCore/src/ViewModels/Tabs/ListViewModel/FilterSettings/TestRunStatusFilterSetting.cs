/*
 * Offers a fixed choice of run statuses: All, Pending and Resolved. SyncValues builds these three
 * options in memory, with no repository call, and replaces the stored list. It then resets the
 * default and current selection to the requested index. Clone copies the options, the toggle and
 * the selected index, and Equals compares every setting field and the option lists element by
 * element.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using XrayCore.Core.Services.Implementations.Localization;

using XrayCore.ViewModels.Element;
using XrayCore.Extensions;


namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    public class TestRunStatusFilterSetting : BaseFilterSettings.BaseFilterListSetting<TestRunStatusFilterSetting, RunStatusElementViewModel>
    {
        public TestRunStatusFilterSetting(IEnumerable<RunStatusElementViewModel> initialSelection,
                                          int defaultSelectionIndex)
            : base(initialSelection, defaultSelectionIndex, true)
        {

        }
        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_TestRunStatus_Title);
        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_TestRunStatus_ShortTitle);

        internal override string PersistentTag => "TestRunStatusFilterSetting";

        /// <summary>
        /// Nothing is awaited, so the method runs to completion synchronously, and the cancellation
        /// token is never consulted.
        /// </summary>
        public override async Task SyncValues(int defaultSelectionIndex, CancellationToken ct = default(CancellationToken))
        {
            var possibleSelections = new List<RunStatusElementViewModel>();
            // Each insert lands at the end of the growing list, so the order is All 0, Pending 1,
            // Resolved 2.
            possibleSelections.Insert(0, new RunStatusElementViewModel(RunStatusElementViewModel.GroupType.All));
            possibleSelections.Insert(1, new RunStatusElementViewModel(RunStatusElementViewModel.GroupType.Pending));
            possibleSelections.Insert(2, new RunStatusElementViewModel(RunStatusElementViewModel.GroupType.Resolved));

            this.possibleSelections.Clear();
            this.possibleSelections.AddRange(possibleSelections);
            // An index outside 0–2 falls back to -1; index 1 selects Pending, and index 3 gives
            // -1. The backing fields and Default properties are set together, so current equals
            // default after a sync.
            DefaultSelectionIndex = selectedIndex =
                defaultSelectionIndex >= 0 && defaultSelectionIndex < possibleSelections.Count
                    ? defaultSelectionIndex
                    : -1;
            DefaultSelection = selectedValue = possibleSelections.TryAt(DefaultSelectionIndex);
        }

        /// <summary>
        /// The current options become the clone's initial options, and the initializer then
        /// restores the toggle state and selected index.
        /// </summary>
        public override TestRunStatusFilterSetting Clone() =>
            new TestRunStatusFilterSetting(PossibleSelections, DefaultSelectionIndex)
            {
                IsToggled = IsToggled,
                SelectedIndex = SelectedIndex
            };

        #region Equal To Me
        public override bool Equals(object obj)
        {
            var islc = obj as TestRunStatusFilterSetting;

            // Equality checks the types, title, default and current toggle, index and value, and
            // the option lists through SameSequenceAs; ShortTitle is not compared.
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
