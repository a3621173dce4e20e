/*
 * Drives the defect tab. Each list sync counts all, open and resolved Bug issues for the current
 * project and version, then fetches either a search result or the next 50-item page and stores the
 * three counts. PagingStatus tracks where the next page starts and whether more data is expected.
 * AttachBundle resets it together with the cached list whenever the navigation context changes.
 * Filter settings are synced lazily before a query, and the assigned-to-me toggle narrows only the
 * fetched items, not the three counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using static XrayCore.Core.Command.BaseCommand;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
  /// <summary>
  /// Fields are public and written in place by the tab view models; Reset restores the state of a
  /// fresh instance.
  /// </summary>
  public class PagingStatus
  {
    public bool IsLoadingData = false;
    public bool HasMoreData = true;
    public int NextPageToRequest = 0;
    public int LastPageCount = 0;

    public void Reset()
    {
      IsLoadingData = false;
      HasMoreData = true;
      NextPageToRequest = 0;
      LastPageCount = 0;
    }

    /// <summary>
    /// The first call with a positive page size records that size as the expected page length;
    /// later calls compare against the previous answer's length instead. Example: page size 50 and
    /// 50 items returned keeps HasMoreData true; a later answer of 20 is below 50, so HasMoreData
    /// becomes false. An empty answer always sets it false.
    /// </summary>
    public void UpdatePagination<T>(T[] remoteAnswer, int nextPage, int currentPageSize)
    {
      bool isFirstPage = LastPageCount == 0 && currentPageSize > 0;
      if (isFirstPage)
        LastPageCount = currentPageSize;

      HasMoreData = remoteAnswer.Length != 0 && !(remoteAnswer.Length < LastPageCount);
      if (!isFirstPage)
        LastPageCount = remoteAnswer.Length;

      // Callers pass NextPageToRequest plus the number of items received, so this advances by
      // items, e.g. 0 to 50 after a full page.
      NextPageToRequest = nextPage;
    }
  }

  public class DefectTabViewModel : BaseListTabFilteredViewModel<JiraIssue, DefectIssueElementViewModel, DefectFilterSetting>
  {
    /// <summary>
    /// Rebuilt on every read from the three totals; each total's setter raises a change for it.
    /// </summary>
    public string DefectListAbstract => $"Total Defects: {TotalDefects} | Open: {TotalOpenDefects} | Resolved: {TotalResolvedDefects}";

    #region Localization
    public override string FilterOptionsTitle => "Filter Defects";

    public override string FilterOptionsAccept => _localizationService.GetTextFor(LC.Done);

    public override string FilterOptionsClear => _localizationService.GetTextFor(LC.Clear);

    public override string FilterOptionsCancel => _localizationService.GetTextFor(LC.Cancel);
    #endregion Localization

    #region Data
    private int _TotalDefects;
    private int _TotalOpenDefects;
    private int _TotalResolvedDefects;


    public int TotalDefects
    {
      get => _TotalDefects;
      // The equality guard skips notifications when the value is unchanged; otherwise both the
      // summary and this property are announced.
      internal set
      {
        if (_TotalDefects == value) return;
        _TotalDefects = value;
        RaisePropertyChanged(nameof(DefectListAbstract));
        RaisePropertyChanged(nameof(TotalDefects));
      }
    }
    public int TotalOpenDefects
    {
      get => _TotalOpenDefects;
      internal set
      {
        if (_TotalOpenDefects == value) return;
        _TotalOpenDefects = value;
        RaisePropertyChanged(nameof(DefectListAbstract));
        RaisePropertyChanged(nameof(TotalOpenDefects));
      }
    }
    public int TotalResolvedDefects
    {
      get => _TotalResolvedDefects;
      internal set
      {
        if (_TotalResolvedDefects == value) return;
        _TotalResolvedDefects = value;
        RaisePropertyChanged(nameof(DefectListAbstract));
        RaisePropertyChanged(nameof(TotalResolvedDefects));
      }
    }
    #endregion Data

    #region Context
    /// <summary>
    /// Null when no bundle is attached; queries then pass null project and version.
    /// </summary>
    private DefectNavigation Context;
    #endregion Context

    #region Repository
    /// <summary>
    /// Resolved from the application container when the view model is constructed.
    /// </summary>
    private readonly IIssueRepository issueRepository = App.Container.Resolve<IIssueRepository>();
    #endregion Repository

    #region Constructors
    public DefectTabViewModel()
    {
      Title = string.Empty;
      EmptyNoContentMessage = "No defects found";
      SearchConstraintHint = "Search for tests";
    }
    #endregion Constructors

    protected override DefectIssueElementViewModel ConvertToViewModel(JiraIssue issue)
    {
      return new DefectIssueElementViewModel(issue);
    }

    protected override DefectFilterSetting GenerateDefaultSettings()
    {
      // No statuses and index -1; the filter's values are loaded by SyncData during the first list
      // sync.
      return new DefectFilterSetting(null, -1);
    }

    protected override List<DefectIssueElementViewModel> LocalFilterList(string constraint, List<DefectIssueElementViewModel> original)
    {
      // Local filtering on the already loaded items, matching the constraint against each issue.
      return original.Where(element => element.Content.MatchString(constraint)).ToList();
    }

    protected override bool ShouldShowItem(DefectIssueElementViewModel item) { return false; }

    protected override void ShowItem(DefectIssueElementViewModel item)
    {
      throw new NotImplementedException("No ViewModel is implemented to display Jira Defect Issues");
    }

    /// <summary>
    /// Returns an empty list as soon as cancellation is seen between awaits, leaving paging and the
    /// totals untouched; only after every call finishes are paging and the three totals updated
    /// together.
    /// </summary>
    protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default)
    {
      List<JiraIssue> answer = new List<JiraIssue>(0);
      if (ct.IsCancellationRequested) return answer;
      // Lazy status sync; SyncData swallows its own errors, so a failure only leaves IsSynced
      // false.
      if (!filterSettings.IsSynced) await filterSettings.SyncData(ct);
      if (ct.IsCancellationRequested) return answer;

      // Only the Bug issue type is counted or listed; the loop below adds each type to all three
      // builders.
      string[] typesToConsider = new string[] { "Bug" };
      // The three builders differ only in resolution: this one ignores it, the next requires
      // unresolved, the last requires resolved. All three ignore the assignee, so counts cover
      // every user.
      IssueQueryContext.Builder allDefectsQueryBuilder = new IssueQueryContext.Builder()
      {
        IgnoreAssigneeKey = true,
        AssigneeKey = userService.Key,
        IgnoreVersion = false,
        Version = Context?.Version,
        Project = Context?.Project,
        IgnoreResolution = true,
        IgnoreIssueType = false,
        IssueStatus = filterSettings.IssueStatusSetting.SelectedValue?.Content
      };
      IssueQueryContext.Builder allDefectsOpenQueryBuilder = new IssueQueryContext.Builder()
      {
        IgnoreAssigneeKey = true,
        AssigneeKey = userService.Key,
        IgnoreVersion = false,
        Version = Context?.Version,
        Project = Context?.Project,
        IgnoreResolution = false,
        IgnoreIssueType = false,
        IssueStatus = filterSettings.IssueStatusSetting.SelectedValue?.Content,
        IsResolved = false
      };
      IssueQueryContext.Builder allDefectsResolvedQueryBuilder = new IssueQueryContext.Builder()
      {
        IgnoreAssigneeKey = true,
        AssigneeKey = userService.Key,
        IgnoreVersion = false,
        Version = Context?.Version,
        Project = Context?.Project,
        IgnoreResolution = false,
        IgnoreIssueType = false,
        IssueStatus = filterSettings.IssueStatusSetting.SelectedValue?.Content,
        IsResolved = true
      };
      foreach (string issueType in typesToConsider)
      {
        allDefectsQueryBuilder.Add(issueType);
        allDefectsOpenQueryBuilder.Add(issueType);
        allDefectsResolvedQueryBuilder.Add(issueType);
      }

      if (ct.IsCancellationRequested) return answer;
      // Counts run one after another, with a cancellation check after each.
      int totalDefects = await issueRepository.CountIssues(allDefectsQueryBuilder.Build(), ct);
      if (ct.IsCancellationRequested) return answer;
      int totalOpenDefects = await issueRepository.CountIssues(allDefectsOpenQueryBuilder.Build(), ct);
      if (ct.IsCancellationRequested) return answer;
      int totalResolvedDefects = await issueRepository.CountIssues(allDefectsResolvedQueryBuilder.Build(), ct);
      if (ct.IsCancellationRequested) return answer;

      JiraIssue[] nextPage = new JiraIssue[0];
      // Requests 50 items starting at the item offset kept in PagingStatus.
      var page = new RangeDetails(PagingStatus.NextPageToRequest, 50);
      // With no defects the fetch is skipped; the empty page then makes UpdatePagination set
      // HasMoreData false.
      if (totalDefects != 0)
      {
        // The assignee toggle is applied to the all-defects builder only after the counts were
        // built, so it narrows the listed items but not the totals.
        allDefectsQueryBuilder.IgnoreAssigneeKey = !filterSettings.AssigneToMeSetting.IsToggled;
        IssueQueryContext contextToUse = allDefectsQueryBuilder.Build();

        // A search ignores the page range; its result still goes through UpdatePagination below.
        if (!string.IsNullOrWhiteSpace(SearchConstraint))
        {
          var answerSearch = await issueRepository.Search(SearchConstraint, contextToUse, true, ct);
          nextPage = answerSearch.Response;
        }
        else
        {
          var answerPage = await issueRepository.GetRange(page, contextToUse, true, ct);
          nextPage = answerPage.Response;
        }
      }

      if (ct.IsCancellationRequested) return answer;

      PagingStatus.UpdatePagination(nextPage, PagingStatus.NextPageToRequest + nextPage.Length, page.MaxResults);
      TotalDefects = totalDefects; TotalOpenDefects = totalOpenDefects; TotalResolvedDefects = totalResolvedDefects;
      answer.AddRange(nextPage);
      return answer;
    }

    /// <summary>
    /// A successful sync announces the summary again; a failure is turned into an Error and raised
    /// through ErrorEvent.
    /// </summary>
    protected override void OnSyncCompleted(object sender, BaseCommandResult commandResult)
    {
      base.OnSyncCompleted(sender, commandResult);
      if (commandResult.Success)
        RaisePropertyChanged(nameof(DefectListAbstract));
      else
        ErrorEvent?.Invoke(this, Error.FromCommandResult(commandResult));
    }

    #region INavigationMenuListTab interface
    /// <summary>
    /// A null bundle clears the context and forces a reset; a DefectNavigation that differs from
    /// the current one replaces it. Any other bundle type leaves the context and the list
    /// unchanged.
    /// </summary>
    public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
    {
      base.AttachBundle(bundle);
      bool isNewContext = false;

      if (bundle == null)
      {
        Context = null;
        isNewContext = true;
      }

      DefectNavigation tmpContext = bundle as DefectNavigation;
      if (tmpContext != null && Context != tmpContext)
      {
        Context = tmpContext;
        isNewContext = true;
      }

      if (isNewContext)
      {
        // Without a version the title falls back to the localized no-selection text.
        Title = Context?.Version?.Name ?? _localizationService.GetTextFor(LC.Listing_Version_No_Selection);
        BackActionText = Context?.Project?.Key;

        // Clearing the list and paging makes the next sync start again at offset 0.
        RawContentList.Clear();
        PagingStatus.Reset();
      }
    }
    #endregion INavigationMenuListTab interface
  }

  /// <summary>
  /// Carries the project and version the defect tab queries for; both may be null.
  /// </summary>
  public class DefectNavigation : NavigationBundle
  {
    public readonly Project Project;
    public readonly ProjectVersion Version;

    public DefectNavigation(Project project, ProjectVersion version)
    {
      Project = project;
      Version = version;
    }
  }
}
