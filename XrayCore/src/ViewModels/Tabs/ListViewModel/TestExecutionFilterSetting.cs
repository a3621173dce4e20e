/*
 * Holds the execution list's filters: an assigned-to-me toggle with its own value and a fix
 * version selection. OnSyncFilters loads the fix version values and marks the settings synced
 * unless cancelled, returning whether it did; nothing is persisted. Clone rebuilds from the
 * current possible versions and copies toggles, value, selection and the sync flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
  public class TestExecutionFilterSetting : BaseFilterSettings
  {
    public AssigneToMeFilterSetting AssigneToMeSetting { get; internal set; }
    public FixVersionFilterSetting FixVersionSetting { get; internal set; }
    protected override string PersistentTag => "TestExecsOnlyFilterSetting";
    public override IFilterSetting[] AllFilters => new IFilterSetting[] { AssigneToMeSetting, FixVersionSetting };

    internal TestExecutionFilterSetting(IEnumerable<ProjectVersionElementViewModel> versions, int defaultIndex)
    {
      // ExecutionTabViewModel may change this toggle right after construction to follow its
      // navigation context.
      AssigneToMeSetting = new AssigneToMeFilterSetting(true);
      FixVersionSetting = new FixVersionFilterSetting(versions, defaultIndex);
    }

    protected override async Task<bool> OnSyncFilters(CancellationToken ct = default)
    {
      await FixVersionSetting.SyncValues(-1, ct);
      // On cancellation IsSynced keeps its previous value and false is returned, so a later sync
      // tries again.
      if (ct.IsCancellationRequested) return false;
      IsSynced = true;
      return IsSynced;
    }
    protected override Task<bool> RestoreFromStorageAsync() { return Task.FromResult(true); }
    protected override void SaveToStorage() { }
    public override BaseFilterSettings Clone()
    {
      var fixVersions = FixVersionSetting.PossibleSelections;
      var defaultIndex = FixVersionSetting.DefaultSelectionIndex;
      TestExecutionFilterSetting clone = new TestExecutionFilterSetting(fixVersions, defaultIndex);
      clone.AssigneToMeSetting.IsToggled = AssigneToMeSetting.IsToggled;
      clone.FixVersionSetting.IsToggled = FixVersionSetting.IsToggled;
      // The assignee Value is copied too, since the execution query reads both IsToggled and
      // Value.
      clone.AssigneToMeSetting.Value = AssigneToMeSetting.Value;
      clone.FixVersionSetting.SelectedIndex = FixVersionSetting.SelectedIndex;
      clone.IsSynced = IsSynced;
      return clone;
    }
    public override void ResetSettings()
    {
      AssigneToMeSetting.Reset();
      FixVersionSetting.Reset();
    }
    /// <summary>
    /// Equal when both sub-settings compare equal with ==; IsSynced is not compared.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj is TestExecutionFilterSetting settings &&
             settings.FixVersionSetting == FixVersionSetting &&
             settings.AssigneToMeSetting == AssigneToMeSetting;
    }
    public override int GetHashCode()
    {
      // Combines the base hash, IsSynced and both sub-settings with a multiply-and-add pattern.
      var hashCode = -944563415;
      hashCode = hashCode * -1521134295 + base.GetHashCode();
      hashCode = hashCode * -1521134295 + IsSynced.GetHashCode();
      hashCode = hashCode * -1521134295 + EqualityComparer<AssigneToMeFilterSetting>.Default.GetHashCode(AssigneToMeSetting);
      hashCode = hashCode * -1521134295 + EqualityComparer<FixVersionFilterSetting>.Default.GetHashCode(FixVersionSetting);
      return hashCode;
    }
  }
}
