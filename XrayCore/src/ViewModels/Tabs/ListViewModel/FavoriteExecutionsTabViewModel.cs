/*
 * Shows the user's favorite test executions and opens the test runs of the one tapped. The base
 * list class drives the flow: SyncListAsync loads the whole favorite set in one repository call
 * and closes paging, ConvertToViewModel wraps each issue as a TestExecution row, and
 * LocalFilterList narrows rows by search text. Creating subscribes to the repository's change
 * event and Destroing unsubscribes, so while the view model lives any change to favorites triggers
 * a full resync. ShowItem raises ShowTestRuns with a navigation bundle that carries only the
 * execution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.Core.Domain;
using Microsoft.AppCenter.Crashes;
using XrayCore.Core.Error;
using XrayCore.Core.Command;
using Microsoft.AppCenter.Analytics;
using static XrayCore.Core.Command.BaseCommand;
namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    public class FavoriteExecutionsTabViewModel : BaseListTabViewModel<JiraIssue, TestExecutionElementViewModel>
    {
        /// <summary>
        /// Resolved from the container as a field initializer, so it exists before the constructor
        /// body runs and is shared by Creating, Destroing and SyncListAsync.
        /// </summary>
        private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();
        public event NavigationHandler<FavoriteExecutionsTabViewModel, TestRunNavigation> ShowTestRuns;

        public FavoriteExecutionsTabViewModel()
        {
            Title = _localizationService.GetTextFor(LC.Tab_Title_Projects);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_Projects);
            EmptyNoContentMessage = "Star your favorite Test Executions and they will show up here for easy tracking";
        }

        public override void Creating()
        {
            base.Creating();
            // Must stay paired with the removal in Destroing; while attached, the repository's
            // event holds a reference to this view model and keeps triggering syncs.
            favoritesRepo.FavoriteExecutionsChanged += FavoritesRepoExecutionsChanged;
        }

        public override void Destroing()
        {
            base.Destroing();
            favoritesRepo.FavoriteExecutionsChanged -= FavoritesRepoExecutionsChanged;
        }

        private void FavoritesRepoExecutionsChanged(object sender, EventArgs e)
        {
            // Every change notification reruns the whole sync rather than patching the list.
            SyncContentsCommand.Execute(true, false);
        }

        protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote, CancellationToken ct = default(CancellationToken))
        {
            JiraIssue[] res = await favoritesRepo.GetFavoriteExecutions(ct);
            // Favorites arrive in a single batch, so paging is marked finished and no further page
            // is expected.
            this.PagingStatus.HasMoreData = false;
            return res.ToList();
        }

        protected override List<TestExecutionElementViewModel> LocalFilterList(string constraint, List<TestExecutionElementViewModel> original)
        {
            // Builds a new list of rows whose content matches the constraint, leaving the original
            // list unchanged.
            return original.Where(element => element.Content.MatchString(constraint)).ToList();
        }

        protected override TestExecutionElementViewModel ConvertToViewModel(JiraIssue arg)
        {
            TestExecution execution = TestExecution.FromJiraIssue(arg);
            return new TestExecutionElementViewModel(execution);
        }

        protected override bool ShouldShowItem(TestExecutionElementViewModel item)
        {
            return true;
        }

        protected override void ShowItem(TestExecutionElementViewModel item)
        {
            // The type check guards the cast; content that is not a TestExecution raises nothing.
            if(item.Content is TestExecution execution)
            {
                // Only the execution is set; the three leading arguments are null and the flag is
                // false.
                TestRunNavigation navigation = new TestRunNavigation(null, null, null, execution, false);
                // With no subscriber the navigation request is dropped.
                ShowTestRuns?.Invoke(this, navigation);
            }
        }
    }

}
