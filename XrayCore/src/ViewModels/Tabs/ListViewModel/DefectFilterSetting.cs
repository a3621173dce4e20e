/*
 * Holds the defect list's filters: an assigned-to-me toggle and an issue status selection, both
 * exposed through AllFilters for the shared filter base. SyncData loads the status values and sets
 * IsSynced, which DefectTabViewModel checks before each query. The base sync hook OnSyncFilters
 * only returns a completed false, so SyncData is the path that loads values. Nothing is persisted:
 * saving does nothing and restoring reports success.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
  public class DefectFilterSetting : BaseFilterSettings
  {
    public AssigneToMeFilterSetting AssigneToMeSetting { get; internal set; }
    public IssueStatusFilterSetting IssueStatusSetting { get; internal set; }
    protected override string PersistentTag => $"{nameof(DefectFilterSetting)}";
    public override IFilterSetting[] AllFilters => new IFilterSetting[] { AssigneToMeSetting, IssueStatusSetting };

    public DefectFilterSetting(IEnumerable<IssueStatusElementViewModel> issueStatuses, int defaultStatusnPosition)
    {
      AssigneToMeSetting = new AssigneToMeFilterSetting(true);
      // Statuses may be null with index -1, as GenerateDefaultSettings in DefectTabViewModel
      // passes; the values arrive later through SyncData.
      IssueStatusSetting = new IssueStatusFilterSetting(issueStatuses, defaultStatusnPosition);
    }

    internal async Task SyncData(CancellationToken ct = default)
    {
      // Any exception, cancellation included, leaves IsSynced false, so the next list sync calls
      // this again.
      try
      {
        await IssueStatusSetting.SyncValues(0, ct);
        IsSynced = true;
      }
      catch { IsSynced = false; }
    }

    #region BaseFilterSettings Inplementation

    public override BaseFilterSettings Clone()
    {
      // Rebuilds from the current possible selections and default index, then copies both toggles
      // and the selected index.
      DefectFilterSetting clone = new DefectFilterSetting(IssueStatusSetting.PossibleSelections, IssueStatusSetting.DefaultSelectionIndex);
      clone.AssigneToMeSetting.IsToggled = AssigneToMeSetting.IsToggled;
      clone.IssueStatusSetting.IsToggled = IssueStatusSetting.IsToggled;
      clone.IssueStatusSetting.SelectedIndex = IssueStatusSetting.SelectedIndex;
      // Copying IsSynced keeps a synced clone from reloading statuses on the next list sync.
      clone.IsSynced = IsSynced;
      return clone;
    }

    public override void ResetSettings()
    {
      AssigneToMeSetting.Reset();
      IssueStatusSetting.Reset();
    }
    /// <summary>
    /// The returned task is already completed with false.
    /// </summary>
    protected override Task<bool> OnSyncFilters(CancellationToken ct = default) { return Task.FromResult(false); }

    protected override void SaveToStorage() { }

    protected override Task<bool> RestoreFromStorageAsync() { return Task.FromResult(true); }
    #endregion BaseFilterSettings Inplementation
  }
}
