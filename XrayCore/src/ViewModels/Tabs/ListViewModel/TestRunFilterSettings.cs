/*
 * Holds the assignee and fix version filters of the test run list. It can be built either from a
 * list of version choices or from a project. Nothing is stored: restore succeeds without reading
 * anything and save does nothing, so choices last only as long as the instance. Syncing, clone,
 * reset and equality follow the same steps as the test plan settings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class TestRunFilterSettings : BaseFilterSettings
    {
        protected override string PersistentTag => nameof(TestRunFilterSettings);

        public AssigneToMeFilterSetting AssigneToMeSetting { get; internal set; }
        public FixVersionFilterSetting FixVersionSetting { get; internal set; }

        public override IFilterSetting[] AllFilters => new IFilterSetting[] { AssigneToMeSetting, FixVersionSetting };


        internal TestRunFilterSettings(IEnumerable<ProjectVersionElementViewModel> versions, int defaultIndex)
        {
            AssigneToMeSetting = new AssigneToMeFilterSetting(true);
            FixVersionSetting = new FixVersionFilterSetting(versions, defaultIndex);
        }

        /// <summary>
        /// TestRunTabViewModel uses this form when it has a navigation context, letting the fix
        /// version filter work from that project.
        /// </summary>
        internal TestRunFilterSettings(Project project)
        {
            AssigneToMeSetting = new AssigneToMeFilterSetting(true);
            FixVersionSetting = new FixVersionFilterSetting(project);
        }

        protected override async Task<bool> OnSyncFilters(CancellationToken ct = default)
        {
            await FixVersionSetting.SyncValues(-1, ct);

            if (ct.IsCancellationRequested) return false;

            // The assignment both sets IsSynced and returns true. A cancelled sync returns false
            // and leaves the flag unchanged.
            return IsSynced = true;
        }

        protected override Task<bool> RestoreFromStorageAsync()
        {
            // No stored state exists to read, so this always reports success.
            return Task.FromResult(true);
        }

        protected override void SaveToStorage()
        {
        }

        public override BaseFilterSettings Clone()
        {
            // Clone always uses the version-list constructor, even for an instance built from a
            // project. The project's choices are carried over through PossibleSelections.
            IReadOnlyList<ProjectVersionElementViewModel> versionSelections = FixVersionSetting.PossibleSelections;
            int versionIndex = FixVersionSetting.DefaultSelectionIndex;

            TestRunFilterSettings filters = new TestRunFilterSettings(versionSelections, versionIndex);
            filters.AssigneToMeSetting.IsToggled = AssigneToMeSetting.IsToggled;
            filters.FixVersionSetting.IsToggled = FixVersionSetting.IsToggled;

            filters.AssigneToMeSetting.Value = AssigneToMeSetting.Value;
            filters.FixVersionSetting.SelectedIndex = FixVersionSetting.SelectedIndex;

            // The sync flag is copied, so a clone of synced settings does not sync again before
            // the next query.
            filters.IsSynced = IsSynced;

            return filters;
        }

        public override void ResetSettings()
        {
            AssigneToMeSetting.Reset();
            FixVersionSetting.Reset();
        }

        public override bool Equals(object obj)
        {
            // Only the two filter objects are compared, using their == operators. IsSynced is
            // ignored.
            return obj is TestRunFilterSettings setting
&& setting.FixVersionSetting == FixVersionSetting
&& setting.AssigneToMeSetting == AssigneToMeSetting;
        }

        public override int GetHashCode()
        {
            var hashCode = -944563415;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + IsSynced.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<AssigneToMeFilterSetting>.Default.GetHashCode(AssigneToMeSetting);
            hashCode = hashCode * -1521134295 + EqualityComparer<FixVersionFilterSetting>.Default.GetHashCode(FixVersionSetting);
            return hashCode;
        }
    }
}
