/*
 * Groups three test-run filters (project, fix version and run status) and syncs, stores, restores,
 * clones and resets them as one unit. Syncing fetches only the project values. Fix-version values
 * depend on the selected project, and SyncProjectVersions rebuilds them by replacing
 * FixVersionSetting with a new instance. Each filter is stored under a key made of this class's
 * tag, a hyphen and the filter's own tag. Restoring loads the project first, because the
 * fix-version list can only be built once a project is selected.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class RunsFilterSetting : BaseFilterSettings
    {
        /// <summary>
        /// Used as the first part of every storage key, as in "RunsFilterSetting-" followed by the
        /// child filter's tag.
        /// </summary>
        protected override string PersistentTag => nameof(RunsFilterSetting);

        public ProjectFilterSetting ProjectSetting { get; internal set; }

        public FixVersionFilterSetting FixVersionSetting { get; internal set; }

        public TestRunStatusFilterSetting RunStatusSetting { get; internal set; }

        /// <summary>
        /// Builds a new array on each read, ordered project, fix version, run status.
        /// </summary>
        public override IFilterSetting[] AllFilters => new IFilterSetting[] { ProjectSetting, FixVersionSetting, RunStatusSetting };

        public RunsFilterSetting(
            IEnumerable<ProjectElementViewModel> projects,
            int defaultProjectPosition,
            IEnumerable<ProjectVersionElementViewModel> versions,
            int defaultVersionPosition,
            IEnumerable<RunStatusElementViewModel> runStatuses,
            int defaultRunStatusPosition)
        {
            ProjectSetting = new ProjectFilterSetting(projects, defaultProjectPosition);
            FixVersionSetting = new FixVersionFilterSetting(versions, defaultVersionPosition) { AddEmptyOption = false };
            RunStatusSetting = new TestRunStatusFilterSetting(runStatuses, defaultRunStatusPosition);
        }

        public async Task<bool> SyncProjectVersions(CancellationToken ct = default)
        {
            // Returns false and leaves FixVersionSetting unchanged when there is no project
            // setting, no selected value or no content.
            if (ProjectSetting?.SelectedValue?.Content == null) return false;

            // The new instance is built only from the selected project's content, so the previous
            // fix-version selection is not carried over here.
            FixVersionSetting = new FixVersionFilterSetting(ProjectSetting.SelectedValue.Content) { AddEmptyOption = false };
            try
            {
                // A failed or cancelled sync returns false, but the new, unsynced instance stays
                // assigned.
                await FixVersionSetting.SyncValues(0, ct);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        protected override async Task<bool> OnSyncFilters(CancellationToken ct = default)
        {
            try
            {
                // Only project values are fetched here. IsSynced becomes true only after this
                // await completes; any exception is swallowed and leaves it false.
                await ProjectSetting.SyncValues(0, ct);

                IsSynced = true;
            }
            catch (Exception)
            {
                IsSynced = false;
            }

            return IsSynced;
        }

        protected override async Task<bool> RestoreFromStorageAsync()
        {
            var storage = App.Container.Resolve<IStorageService>();

            var projectStr = storage.Load($"{PersistentTag}-{ProjectSetting.PersistentTag}");
            var fixVersionStr = storage.Load($"{PersistentTag}-{FixVersionSetting.PersistentTag}");
            var statusStr = storage.Load($"{PersistentTag}-{RunStatusSetting.PersistentTag}");

            // Blank or whitespace strings are skipped, so that filter keeps its current state.
            if (!string.IsNullOrWhiteSpace(projectStr))
            {
                ProjectSetting.Deserialize(projectStr);
            }
            if (!string.IsNullOrWhiteSpace(statusStr))
            {
                RunStatusSetting.Deserialize(statusStr);
            }
            // Fix version is restored last, after the project has been deserialized and its
            // versions have been loaded. Deserialize still runs even if SyncProjectVersions
            // returned false.
            if (!string.IsNullOrWhiteSpace(fixVersionStr) && ProjectSetting.SelectedValue.Content != null)
            {
                await SyncProjectVersions();
                FixVersionSetting.Deserialize(fixVersionStr);
            }

            // Reports success even when nothing was found in storage.
            return true;
        }

        protected override void SaveToStorage()
        {
            var storage = App.Container.Resolve<IStorageService>();

            storage.Save($"{PersistentTag}-{ProjectSetting.PersistentTag}", ProjectSetting.Serialize(), false);
            // The fix-version entry is saved under the tag of whichever instance is current, which
            // may be the one rebuilt by SyncProjectVersions.
            storage.Save($"{PersistentTag}-{FixVersionSetting.PersistentTag}", FixVersionSetting.Serialize(), false);
            storage.Save($"{PersistentTag}-{RunStatusSetting.PersistentTag}", RunStatusSetting.Serialize(), false);
        }

        public override BaseFilterSettings Clone()
        {
            // The copy starts from the source's option lists and default indices. Toggle states,
            // selected indices and IsSynced are then copied across one by one.
            var options = new RunsFilterSetting(ProjectSetting.PossibleSelections, ProjectSetting.DefaultSelectionIndex, FixVersionSetting.PossibleSelections, FixVersionSetting.DefaultSelectionIndex, RunStatusSetting.PossibleSelections, RunStatusSetting.DefaultSelectionIndex);
            options.ProjectSetting.IsToggled = ProjectSetting.IsToggled;
            options.RunStatusSetting.IsToggled = RunStatusSetting.IsToggled;
            options.FixVersionSetting.IsToggled = FixVersionSetting.IsToggled;

            options.ProjectSetting.SelectedIndex = ProjectSetting.SelectedIndex;
            options.RunStatusSetting.SelectedIndex = RunStatusSetting.SelectedIndex;
            options.FixVersionSetting.SelectedIndex = FixVersionSetting.SelectedIndex;
            options.IsSynced = IsSynced;

            return options;
        }

        /// <summary>
        /// Resets each child filter; IsSynced is left as it is.
        /// </summary>
        public override void ResetSettings()
        {
            ProjectSetting.Reset();
            FixVersionSetting.Reset();
            RunStatusSetting.Reset();
        }

        public override bool Equals(object obj)
        {
            // Compares only the three child settings, using ==; PersistentTag and base-class state
            // take no part.
            return
                obj is RunsFilterSetting b &&
                b.FixVersionSetting == FixVersionSetting &&
                b.RunStatusSetting == RunStatusSetting &&
                b.ProjectSetting == ProjectSetting;
        }

        public override int GetHashCode()
        {
            var hashCode = -1398976996;
            // Each step multiplies the running value by the same constant and adds the next
            // member's hash, starting with the base hash. A null member contributes 0.
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + (PersistentTag == null ? 0 : PersistentTag.GetHashCode());
            hashCode = hashCode * -1521134295 + (ProjectSetting == null ? 0 : ProjectSetting.GetHashCode());
            hashCode = hashCode * -1521134295 + (FixVersionSetting == null ? 0 : FixVersionSetting.GetHashCode());
            hashCode = hashCode * -1521134295 + (RunStatusSetting == null ? 0 : RunStatusSetting.GetHashCode());
            hashCode = hashCode * -1521134295 + (AllFilters != null ? EqualityComparer<IFilterSetting[]>.Default.GetHashCode(AllFilters) : 0);

            return hashCode;
        }
    }
}
