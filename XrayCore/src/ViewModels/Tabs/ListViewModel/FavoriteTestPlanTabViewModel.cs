/*
 * Shows the user's favorite test plans and opens the test executions of the one tapped.
 * SyncListAsync loads every favorite plan in one repository call and closes paging,
 * ConvertToViewModel turns each issue into a TestPlan row, and LocalFilterList narrows rows by
 * search text. Creating subscribes to FavoritePlansChanged and Destroing unsubscribes, so while
 * the view model lives any change to favorites forces a full resync. ShowItem raises
 * ShowTestExecutions with a bundle that carries only the plan.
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
    public class FavoriteTestPlanTabViewModel : BaseListTabViewModel<JiraIssue, TestPlanElementViewModel>
    {
        /// <summary>
        /// Resolved at field initialization and shared by the subscription methods and
        /// SyncListAsync.
        /// </summary>
        private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();
        public event NavigationHandler<FavoriteTestPlanTabViewModel, TestExecutionNavigation> ShowTestExecutions;

        public FavoriteTestPlanTabViewModel()
        {
            Title = _localizationService.GetTextFor(LC.Tab_Title_Projects);
            SearchConstraintHint = _localizationService.GetTextFor(LC.Tab_Search_Hint_Projects);
            EmptyNoContentMessage = "Star your favorite Test Plans and they will show up here for easy tracking";
        }

        public override void Creating()
        {
            base.Creating();
            // Must stay paired with the removal in Destroing, or the repository keeps this view
            // model referenced and keeps resyncing it.
            favoritesRepo.FavoritePlansChanged += FavoritesRepoPlansChanged;
        }

        public override void Destroing()
        {
            base.Destroing();
            favoritesRepo.FavoritePlansChanged -= FavoritesRepoPlansChanged;
        }

        private void FavoritesRepoPlansChanged(object sender, EventArgs e)
        {
            // Each notification reloads the whole list.
            SyncContentsCommand.Execute(true, false);
        }

        protected override async Task<List<JiraIssue>> SyncListAsync(bool forceRemote, CancellationToken ct = default(CancellationToken))
        {
            JiraIssue[] res = await favoritesRepo.GetFavoritePlans(ct);
            // One batch holds every favorite, so no further page is expected.
            this.PagingStatus.HasMoreData = false;
            return res.ToList();
        }

        protected override List<TestPlanElementViewModel> LocalFilterList(string constraint, List<TestPlanElementViewModel> original)
        {
            // Returns a new filtered list; the original list is not modified.
            return original.Where(element => element.Content.MatchString(constraint)).ToList();
        }

        protected override TestPlanElementViewModel ConvertToViewModel(JiraIssue arg)
        {
            TestPlan plan = TestPlan.FromJiraIssue(arg);
            return new TestPlanElementViewModel(plan);
        }

        protected override bool ShouldShowItem(TestPlanElementViewModel item)
        {
            return true;
        }

        protected override void ShowItem(TestPlanElementViewModel item)
        {
            // Content that is not a TestPlan raises no navigation.
            if(item.Content is TestPlan plan)
            {
                // Only the plan is passed; the other arguments are null and the flag is false.
                TestExecutionNavigation navigation = new TestExecutionNavigation(null, null, plan, false);
                ShowTestExecutions?.Invoke(this, navigation);
            }
        }
    }

}
