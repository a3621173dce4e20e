/*
 * Drives the test execution tab. Each sync fetches executions by search, from the selected test
 * plan, or as a general 50-item range, and feeds the count received into PagingStatus. Navigation
 * arrives through AttachBundle, which replaces the context, regenerates the filter settings from
 * that context and clears the cached list; TestExecutionNavigation compares by value, so an equal
 * bundle causes no reset. Tapping a clickable item raises ShowTestRun with a bundle built from the
 * current context and that execution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
  public class ExecutionTabViewModel : BaseListTabFilteredViewModel<JiraIssue, TestExecutionElementViewModel, TestExecutionFilterSetting>
  {
    private TestExecutionNavigation Context;
    public override string FilterOptionsTitle => _localizationService.GetTextFor(LC.ListFilter_Title_Executions);

    public override string FilterOptionsAccept => _localizationService.GetTextFor(LC.Done);

    public override string FilterOptionsClear => _localizationService.GetTextFor(LC.Clear);

    public override string FilterOptionsCancel => _localizationService.GetTextFor(LC.Cancel);

    #region Navigation Handlers
    /// <summary>
    /// Raised by ShowItem; the handler receives the run context for the chosen execution.
    /// </summary>
    public event NavigationHandler<ExecutionTabViewModel, TestRunNavigation> ShowTestRun;
    #endregion Navigation Handlers

    #region Repository
    private readonly ITestExecutionRepository repo = App.Container.Resolve<ITestExecutionRepository>();
    #endregion Repository

    #region Constructors
    public ExecutionTabViewModel()
    {
      Title = _localizationService.GetTextFor(LC.Tab_Title_Executions);
      EmptyNoContentMessage = _localizationService.GetTextFor(LC.Tab_Empty_Message_Executions);
      SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_Executions);
    }
    #endregion Constructors

    #region INavigationMenuListTab interface
    /// <summary>
    /// A null bundle clears the context; a TestExecutionNavigation unequal by value to the current
    /// one replaces it. Other bundle types change nothing.
    /// </summary>
    public override void AttachBundle<T>(T bundle)
    {
      base.AttachBundle(bundle);
      bool shouldUpdateList = false;

      if (bundle == null)
      {
        Context = null;
        shouldUpdateList = true;
      }

      else if (bundle is TestExecutionNavigation tmpContext && Context != tmpContext)
      {
        Context = tmpContext;
        BackActionText = tmpContext.TestPlan?.Key ?? _localizationService.GetTextFor(LC.Listing_Plan_No_Selection);
        // Regenerated after Context is set, because GenerateDefaultSettings reads the new
        // context's ShowAssignedToMe.
        filterSettings = GenerateDefaultSettings();
        shouldUpdateList = true;
      }

      if (shouldUpdateList)
      {
        RawContentList.Clear();
        PagingStatus.Reset();
      }
    }
    #endregion INavigationMenuListTab interface

    /// <summary>
    /// Only clickable executions lead to ShowItem.
    /// </summary>
    protected override bool ShouldShowItem(TestExecutionElementViewModel item) { return item.IsClickable; }

    protected override void ShowItem(TestExecutionElementViewModel item)
    {
      // Without a context the assigned-to-me flag of the run bundle defaults to true.
      TestRunNavigation tmpContext = new TestRunNavigation(Context?.Project, Context?.Version, Context?.TestPlan, item.Content as TestExecution, Context?.ShowAssignedToMe ?? true);
      ShowTestRun?.Invoke(this, tmpContext);
    }

    protected override List<TestExecutionElementViewModel> LocalFilterList(string constraint, List<TestExecutionElementViewModel> original)
    {
      return original.Where(element => element.Content.MatchString(constraint)).ToList();
    }

    protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote, CancellationToken ct = default)
    {
      #region Track Search Context
      // Version and plan are captured once, so all queries of this sync use the same context even
      // if AttachBundle replaces it during an await.
      ProjectVersion versionContext = Context?.Version;
      TestPlan planContext = Context?.TestPlan;
      #endregion Track Search Context

      #region Filters
      // Filters are synced only when they have not been synced yet.
      if (!filterSettings.IsSynced)
      {
        // When the filters report a change, the view is told FilterSettings changed so it can
        // refresh the filter options.
        bool filtersChanged = await filterSettings.SyncFilters(ct);
        if (filtersChanged) RaisePropertyChanged("FilterSettings");
      }
      #endregion Filters

      #region Data
      TestExecution[] answerExecutions = null;
      // Project is left null and IgnoreProjectVersion is set, while the version is still passed.
      // The user key is ignored unless the assigned-to-me filter is both toggled and its value
      // true.
      TestExecutionQueryContext queryContext = new TestExecutionQueryContext.Builder()
      {
        Project = null,
        Version = versionContext,
        IgnoreProjectVersion = true,
        UserKey = userService.Key,
        IgnoreUserKey = !filterSettings.AssigneToMeSetting.IsToggled || !filterSettings.AssigneToMeSetting.Value
      }.Build();
      var page = new RangeDetails(PagingStatus.NextPageToRequest, 50);

      // Priority: a search text wins, then the selected plan, then a plain range. The search text
      // is escaped for JQL and the page range is not used.
      if (!string.IsNullOrWhiteSpace(SearchConstraint))
      {
        var remoteSearchResults = await repo.Search(SearchConstraint.JQLEscape(), queryContext, true, ct);
        answerExecutions = remoteSearchResults.Response;
      }
      else if (planContext != null)
        answerExecutions = await repo.ExecutionsOf(planContext, page, queryContext, ct);
      else
        answerExecutions = (await repo.GetRange(page, queryContext, true, ct)).Response;
      #endregion Data

      // Offset advances by items received; a short or empty answer marks the end of data.
      PagingStatus.UpdatePagination(answerExecutions, PagingStatus.NextPageToRequest + answerExecutions.Length, page.MaxResults);

      List<JiraIssue> issues = new List<JiraIssue>(answerExecutions.Length);
      issues.AddRange(answerExecutions);
      return issues;
    }

    protected override TestExecutionElementViewModel ConvertToViewModel(JiraIssue testExecution)
    {
      // The cast gives null for an issue that is not a TestExecution.
      return new TestExecutionElementViewModel(testExecution as TestExecution);
    }

    protected override TestExecutionFilterSetting GenerateDefaultSettings()
    {
      // No versions and index -1; the assigned-to-me toggle follows the context's ShowAssignedToMe
      // when a context exists.
      TestExecutionFilterSetting settings = new TestExecutionFilterSetting(null, -1);
      if (Context != null)
        settings.AssigneToMeSetting.IsToggled = Context.ShowAssignedToMe;
      return settings;
    }
  }

  public class TestExecutionNavigation : NavigationBundle
  {
    internal readonly Project Project;
    internal readonly TestPlan TestPlan;
    internal readonly ProjectVersion Version;
    internal readonly bool ShowAssignedToMe;

    public TestExecutionNavigation(Project project, ProjectVersion version, TestPlan testPlan, bool showAssignedToMe)
    {
      Project = project; Version = version; TestPlan = testPlan; ShowAssignedToMe = showAssignedToMe;
    }

    /// <summary>
    /// Equal when all four fields match; AttachBundle relies on this through the != operator below.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj is TestExecutionNavigation bundle && bundle.Project == Project && bundle.Version == Version && bundle.TestPlan == TestPlan && bundle.ShowAssignedToMe == ShowAssignedToMe;
    }
    public override int GetHashCode() { return base.GetHashCode(); }
    
    /// <summary>
    /// Two nulls count as equal; a null and a non-null bundle differ; otherwise Equals decides.
    /// </summary>
    public static bool operator !=(TestExecutionNavigation left, TestExecutionNavigation right)
    {
      if (left is null){ return !(right is null); }
      return !(left.Equals(right));
    }
    public static bool operator ==(TestExecutionNavigation left, TestExecutionNavigation right)
    {
      if (left is null){ return right is null;  }
      return left.Equals(right);
    }
  }
}
