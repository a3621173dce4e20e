/*
 * Holds the two filters of the test plan list, an assignee toggle and a fix version choice, and
 * handles them as one unit for syncing, storage, cloning, reset and comparison. Syncing awaits the
 * fix version filter's own value sync before the settings count as synced. Restore and save use
 * one stored string per filter, under a key made from this class's tag and that filter's tag, so
 * both methods must build keys the same way. Clone builds a fresh instance from the current
 * version choices and then copies toggles, values and the selection across.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class TestPlanFilterSetting : BaseFilterSettings
    {
        public AssigneToMeFilterSetting AssigneToMeSetting { get; internal set; }
        public FixVersionFilterSetting FixVersionSetting { get; internal set; }

        protected override string PersistentTag => nameof(TestPlanFilterSetting);

        /// <summary>
        /// A new array is built on every access, with the assignee filter first and the fix version
        /// filter second.
        /// </summary>
        public override IFilterSetting[] AllFilters => new IFilterSetting[] { AssigneToMeSetting, FixVersionSetting };

        internal TestPlanFilterSetting(IEnumerable<ProjectVersionElementViewModel> versions, int defaultIndex)
        {
            AssigneToMeSetting = new AssigneToMeFilterSetting(true);
            FixVersionSetting = new FixVersionFilterSetting(versions, defaultIndex);
        }

        protected override async Task<bool> OnSyncFilters(CancellationToken ct = default)
        {
            await FixVersionSetting.SyncValues(-1, ct);

            // Cancellation is checked only after the await, so a cancelled sync returns false and
            // leaves IsSynced unchanged, and a later call can sync again.
            if (ct.IsCancellationRequested) return false;

            IsSynced = true;

            return IsSynced;
        }

        protected override Task<bool> RestoreFromStorageAsync()
        {
            IStorageService store = App.Container.Resolve<IStorageService>();
            // Keys take the form "TestPlanFilterSetting-" plus the filter's own tag, and
            // SaveToStorage writes the same keys.
            string assignedToRaw = store.Load(PersistentTag + "-" + AssigneToMeSetting.PersistentTag);
            string versionsRaw = store.Load(PersistentTag + "-" + FixVersionSetting.PersistentTag);

            // A missing or whitespace-only stored string, for example before anything was saved,
            // leaves that filter at its constructed defaults.
            if (!string.IsNullOrWhiteSpace(assignedToRaw))
            {
                AssigneToMeSetting.Deserialize(assignedToRaw);
            }

            if (!string.IsNullOrWhiteSpace(versionsRaw))
            {
                FixVersionSetting.Deserialize(versionsRaw);
            }

            // Restoring runs synchronously and always reports success, even when nothing was
            // found.
            return Task.FromResult(true);
        }

        protected override void SaveToStorage()
        {
            IStorageService store = App.Container.Resolve<IStorageService>();
            store.Save(PersistentTag + "-" + AssigneToMeSetting.PersistentTag, AssigneToMeSetting.Serialize());
            store.Save(PersistentTag + "-" + FixVersionSetting.PersistentTag, FixVersionSetting.Serialize());
        }

        public override BaseFilterSettings Clone()
        {
            // The clone is constructed from the same possible selections and default index, so its
            // version choices match this instance's.
            IReadOnlyList<ProjectVersionElementViewModel> versionSelections = FixVersionSetting.PossibleSelections;
            int versionIndex = FixVersionSetting.DefaultSelectionIndex;

            TestPlanFilterSetting filters = new TestPlanFilterSetting(versionSelections, versionIndex);
            filters.AssigneToMeSetting.IsToggled = AssigneToMeSetting.IsToggled;
            filters.FixVersionSetting.IsToggled = FixVersionSetting.IsToggled;

            filters.AssigneToMeSetting.Value = AssigneToMeSetting.Value;
            // The selected index is copied after construction, so it replaces whatever selection
            // the constructor set from the default index.
            filters.FixVersionSetting.SelectedIndex = FixVersionSetting.SelectedIndex;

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
            // Only the two filter objects are compared, using their == operators. IsSynced is not
            // part of equality.
            return obj is TestPlanFilterSetting setting
&& setting.FixVersionSetting == FixVersionSetting
&& setting.AssigneToMeSetting == AssigneToMeSetting;
        }

        public override int GetHashCode()
        {
            // Mixes the base hash, the sync flag and each filter's hash, using the usual
            // multiply-and-add pattern.
            var hashCode = -944563415;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + IsSynced.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<AssigneToMeFilterSetting>.Default.GetHashCode(AssigneToMeSetting);
            hashCode = hashCode * -1521134295 + EqualityComparer<FixVersionFilterSetting>.Default.GetHashCode(FixVersionSetting);
            return hashCode;
        }
    }
}
