/*
 * Fills a filter's choices with issue statuses fetched from the issue status repository, placing
 * an "any" entry first. SyncValues resolves the repository, awaits its full list, wraps each
 * status in an element view model and only then replaces the inherited choice list and resets the
 * default and current selection to the requested index. Cancellation or a null response stops the
 * sync before any shared state changes. Clone, Equals and GetHashCode let two settings with the
 * same choices, toggle and selection be treated as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element.Jira;

namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    /// <summary>
    /// List filter of issue statuses, with "any" at index 0 followed by statuses in repository
    /// order.
    /// </summary>
    public class IssueStatusFilterSetting : BaseFilterSettings.BaseFilterListSetting<IssueStatusFilterSetting, IssueStatusElementViewModel>
    {
        public IssueStatusFilterSetting(IEnumerable<IssueStatusElementViewModel> initialSelection, int defaultSelectionIndex) : base(initialSelection, defaultSelectionIndex, false)
        {
        }

        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_IssueStatus_Title);

        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_IssueStatus_ShortTitle);

        internal override string PersistentTag => nameof(IssueStatusFilterSetting);

        public override async Task SyncValues(int defaultSelectionIndex, CancellationToken ct = default(CancellationToken))
        {
            // The repository is resolved from the app container on each call rather than kept in a
            // field, so every sync uses what the container supplies at that moment.
            var IssueStatusRepo = App.Container.Resolve<IIssueStatusRepository>();

            // Returning here skips the repository call entirely when the sync was cancelled before
            // it began.
            if (ct.IsCancellationRequested)
            {
                return;
            }

            // Response may be null; that case is handled after the list is built rather than here.
            var statusResponse = (await IssueStatusRepo.GetAll(ct: ct)).Response;
            if (ct.IsCancellationRequested)
            {
                return;
            }

            // A null response leaves possibleSelections null; the null-conditional insert passes,
            // and the sync stops before the current list is touched.
            var possibleSelections = statusResponse?.Select(
                                        status => new IssueStatusElementViewModel(status)).ToList();

            // Example: three statuses from the repository give four choices, with "any" at index 0
            // and the statuses at indexes 1 to 3.
            possibleSelections?.Insert(0, new IssueStatusElementViewModel(IssueStatusElementViewModel.ElementType.Any));

            if (ct.IsCancellationRequested || possibleSelections == null)
            {
                return;
            }

            // Clear and AddRange change the inherited list in place instead of replacing it, so
            // anything holding a reference to that list sees the new contents.
            this.possibleSelections.Clear();
            this.possibleSelections.AddRange(possibleSelections);
            // Both default and current index are set together, so a resync resets any user choice
            // to the default.
            DefaultSelectionIndex = selectedIndex = (defaultSelectionIndex >= 0 && defaultSelectionIndex < possibleSelections.Count) ? defaultSelectionIndex : -1;
            // With four choices, a default of 1 makes the first repository status both the default
            // and the current value, while a default of 4 gives -1 and no value.
            DefaultSelection = selectedValue = possibleSelections.TryAt(DefaultSelectionIndex);
        }

        public override IssueStatusFilterSetting Clone()
        {
            // The constructor's final argument is false here, unlike the version and type filters
            // which pass true.
            IssueStatusFilterSetting clone = new IssueStatusFilterSetting(PossibleSelections, DefaultSelectionIndex);
            clone.IsToggled = this.IsToggled; 
            clone.SelectedIndex = this.SelectedIndex;
            return clone;
        }

        public override bool Equals(object obj)
        {
            var item = obj as IssueStatusFilterSetting;

            if (item == null)
            {
                return false;
            }

            // The && chain stops at the first mismatch; the choices are compared in order by
            // SameSequenceAs, so the same statuses in a different order make the settings unequal.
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
            // Only the base hash and the two titles are mixed in, so settings that differ only in
            // their selected status can share a hash.
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortTitle);
            return hashCode;
        }
    }
}
