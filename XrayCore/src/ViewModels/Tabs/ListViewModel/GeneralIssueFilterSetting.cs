/*
 * Groups five issue-list filters (fix version, resolution, issue type, issue status and
 * assigned-to-me) into one settings object that the base class can sync, persist, clone and reset
 * as a unit. Each operation fans out to the sub-filters in a fixed order. Syncing loads values for
 * the four list-based filters, and storage uses one key per sub-filter prefixed with this class's
 * tag. Cloning rebuilds through the list constructor, then copies toggles and selections. The
 * project given to the short constructor is used only to build the fix-version filter.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class GeneralIssueFilterSetting : BaseFilterSettings
    {
        /// <summary>
        /// Set only by the single-argument constructor; the list constructor, and therefore Clone,
        /// leave it null.
        /// </summary>
        readonly Project Project;

        /// <summary>
        /// Prefix for every storage key written by SaveToStorage and read by
        /// RestoreFromStorageAsync; changing it means values saved under the old prefix are no
        /// longer found.
        /// </summary>
        protected override string PersistentTag => "GeneralIssueFilterSetting";

        public FixVersionFilterSetting FixVersionSetting { get; internal set; }
        public ResolutionFilterSetting ResolutionSetting { get; internal set; }
        public IssueTypeFilterSetting IssueTypeSetting { get; internal set; }
        public IssueStatusFilterSetting IssueStatusSetting { get; internal set; }
        public AssigneToMeFilterSetting AssigneToMeSetting { get; internal set; }

        /// <inheritdoc />
        public override IFilterSetting[] AllFilters => new IFilterSetting[]
        {
            FixVersionSetting,
            ResolutionSetting,
            IssueTypeSetting,
            IssueStatusSetting,
            AssigneToMeSetting
        };

        /// <inheritdoc />
        /// <summary>
        /// Initialize the filter with no default.
        /// </summary>
        public GeneralIssueFilterSetting(Project project) : this(null, -1, null, -1, null, -1, null, -1)
        {
            // The chained constructor has already built every sub-filter with null lists and -1
            // defaults; only the fix-version filter is then rebuilt around the project.
            Project = project;
            FixVersionSetting = new FixVersionFilterSetting(Project);
        }

        /// <summary>
        /// Builds each list filter from its values and default position, where -1 is what the
        /// project constructor passes; assigned-to-me has no list and is always created with false.
        /// </summary>
        public GeneralIssueFilterSetting(IEnumerable<ProjectVersionElementViewModel> versions, int defaultVersionPosition,
            IEnumerable<IssueResolutionElementViewModel> resolutions, int defaultResolutionPosition,
            IEnumerable<IssueTypeElementViewModel> types, int defaultIssueTypePosition,
            IEnumerable<IssueStatusElementViewModel> statuses, int defaultIssueStatusPosition)
        {
            FixVersionSetting = new FixVersionFilterSetting(versions, defaultVersionPosition);
            ResolutionSetting = new ResolutionFilterSetting(resolutions, defaultResolutionPosition);
            IssueTypeSetting = new IssueTypeFilterSetting(types, defaultIssueTypePosition);
            IssueStatusSetting = new IssueStatusFilterSetting(statuses, defaultIssueStatusPosition);
            AssigneToMeSetting = new AssigneToMeFilterSetting(false);
        }

        /// <summary>
        /// Syncs the four list-based filters one after another; assigned-to-me has no values to
        /// sync. Because the awaits are sequential, a throw skips the remaining syncs. Any
        /// exception, cancellation included, is swallowed and reported as false with IsSynced
        /// cleared, so the tab's !IsSynced check retries on its next load.
        /// </summary>
        protected override async Task<bool> OnSyncFilters(CancellationToken ct = default)
        {
            try
            {
                await FixVersionSetting.SyncValues(0, ct);
                await ResolutionSetting.SyncValues(0, ct);
                await IssueTypeSetting.SyncValues(0, ct);
                await IssueStatusSetting.SyncValues(0, ct);

                IsSynced = true;
            }
            catch 
            {
                IsSynced = false;
            }

            return IsSynced;
        }
        
        /// <summary>
        /// Reads each sub-filter under "{PersistentTag}-{sub-filter tag}", e.g.
        /// "GeneralIssueFilterSetting-" followed by the resolution filter's own tag.
        /// </summary>
        protected override Task<bool> RestoreFromStorageAsync()
        {
            var storage = App.Container.Resolve<IStorageService>();

            var assignedToMeRaw = storage.Load($"{PersistentTag}-{AssigneToMeSetting.PersistentTag}");
            var resolutionRaw = storage.Load($"{PersistentTag}-{ResolutionSetting.PersistentTag}");
            var issueTypeRaw = storage.Load($"{PersistentTag}-{IssueTypeSetting.PersistentTag}");
            var issueStatusRaw = storage.Load($"{PersistentTag}-{IssueStatusSetting.PersistentTag}");
            var fixVersionRaw = storage.Load($"{PersistentTag}-{FixVersionSetting.PersistentTag}");

            // Null or blank entries are skipped, so a sub-filter with nothing saved keeps its
            // current state instead of being deserialized from empty text.
            if (!string.IsNullOrWhiteSpace(assignedToMeRaw)) AssigneToMeSetting.Deserialize(assignedToMeRaw);
            if (!string.IsNullOrWhiteSpace(resolutionRaw)) ResolutionSetting.Deserialize(resolutionRaw);
            if (!string.IsNullOrWhiteSpace(issueTypeRaw)) IssueTypeSetting.Deserialize(issueTypeRaw);
            if (!string.IsNullOrWhiteSpace(issueStatusRaw)) IssueStatusSetting.Deserialize(issueStatusRaw);
            if (!string.IsNullOrWhiteSpace(fixVersionRaw)) FixVersionSetting.Deserialize(fixVersionRaw);
            
            // Always reports success; the loading is synchronous and wrapped in a completed task.
            return Task.FromResult(true);
        }

        /// <summary>
        /// Writes all five sub-filters under the same keys RestoreFromStorageAsync reads; the two
        /// key formats must stay identical for a save to round-trip.
        /// </summary>
        protected override void SaveToStorage()
        {
            var storage = App.Container.Resolve<IStorageService>();

            storage.Save($"{PersistentTag}-{AssigneToMeSetting.PersistentTag}", AssigneToMeSetting.Serialize());
            storage.Save($"{PersistentTag}-{ResolutionSetting.PersistentTag}", ResolutionSetting.Serialize());
            storage.Save($"{PersistentTag}-{IssueTypeSetting.PersistentTag}", IssueTypeSetting.Serialize());
            storage.Save($"{PersistentTag}-{IssueStatusSetting.PersistentTag}", IssueStatusSetting.Serialize());
            storage.Save($"{PersistentTag}-{FixVersionSetting.PersistentTag}", FixVersionSetting.Serialize());
        }


        /// <inheritdoc />
        public override BaseFilterSettings Clone()
        {
            // Rebuilds through the list constructor from the current possible selections and
            // default indices; toggles and selections are copied afterwards because the
            // constructor only sets defaults.
            var answer = new GeneralIssueFilterSetting(FixVersionSetting.PossibleSelections, FixVersionSetting.DefaultSelectionIndex,
                ResolutionSetting.PossibleSelections, ResolutionSetting.DefaultSelectionIndex,
                IssueTypeSetting.PossibleSelections, IssueTypeSetting.DefaultSelectionIndex,
                IssueStatusSetting.PossibleSelections, IssueStatusSetting.DefaultSelectionIndex);

            answer.FixVersionSetting.IsToggled = FixVersionSetting.IsToggled;
            answer.ResolutionSetting.IsToggled = ResolutionSetting.IsToggled;
            answer.IssueTypeSetting.IsToggled = IssueTypeSetting.IsToggled;
            answer.IssueStatusSetting.IsToggled = IssueStatusSetting.IsToggled;
            // Assigned-to-me has no selection list, so only its toggle is copied.
            answer.AssigneToMeSetting.IsToggled = AssigneToMeSetting.IsToggled;

            answer.FixVersionSetting.SelectedIndex = FixVersionSetting.SelectedIndex;
            answer.ResolutionSetting.SelectedIndex = ResolutionSetting.SelectedIndex;
            answer.IssueTypeSetting.SelectedIndex = IssueTypeSetting.SelectedIndex;
            answer.IssueStatusSetting.SelectedIndex = IssueStatusSetting.SelectedIndex;

            // Carrying IsSynced over keeps a copy of synced settings from being treated as needing
            // another sync.
            answer.IsSynced = IsSynced;

            return answer;
        }

        public override void ResetSettings()
        {
            FixVersionSetting.Reset();
            ResolutionSetting.Reset();
            IssueTypeSetting.Reset();
            IssueStatusSetting.Reset();
            AssigneToMeSetting.Reset();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Null or any other type is unequal; otherwise the five sub-filters are compared
            // pairwise with ==, while IsSynced and Project are not compared.
            if (!(obj is GeneralIssueFilterSetting objSetting)) return false;

            return objSetting.FixVersionSetting == FixVersionSetting &&
                   objSetting.ResolutionSetting == ResolutionSetting &&
                   objSetting.IssueTypeSetting == IssueTypeSetting &&
                   objSetting.IssueStatusSetting == IssueStatusSetting &&
                   objSetting.AssigneToMeSetting == AssigneToMeSetting;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Folds in the base hash, IsSynced and the five sub-filters one at a time by
            // multiplying the running value and adding the next component.
            var hashCode = 1920755600;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + IsSynced.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<FixVersionFilterSetting>.Default.GetHashCode(FixVersionSetting);
            hashCode = hashCode * -1521134295 + EqualityComparer<ResolutionFilterSetting>.Default.GetHashCode(ResolutionSetting);
            hashCode = hashCode * -1521134295 + EqualityComparer<IssueTypeFilterSetting>.Default.GetHashCode(IssueTypeSetting);
            hashCode = hashCode * -1521134295 + EqualityComparer<IssueStatusFilterSetting>.Default.GetHashCode(IssueStatusSetting);
            hashCode = hashCode * -1521134295 + EqualityComparer<AssigneToMeFilterSetting>.Default.GetHashCode(AssigneToMeSetting);
            return hashCode;
        }
    }
}
