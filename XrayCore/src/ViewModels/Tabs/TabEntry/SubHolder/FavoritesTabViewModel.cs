/*
 * Groups three favorites lists, for reports, test plans and executions, as sub-tabs of one holder.
 * Each list is resolved from the Autofac container when the base constructor calls GenerateTabs.
 * The public tags let callers match a TabSelectionBundle's TabTag to a specific list.
 */
using System;
using Autofac;
using XrayCore.ViewModels.Tabs.ListViewModel;

namespace XrayCore.ViewModels.Tabs.TabEntry.SubHolder
{
    public class FavoritesTabViewModel : BaseTabEntryHolderViewModel
    {
        /// <summary>
        /// Each tag is its own field name, so the three tags are distinct strings.
        /// </summary>
        public static readonly string REPORTS_FAVORITES_TAB_TAG = nameof(REPORTS_FAVORITES_TAB_TAG);
        public static readonly string PLANS_FAVORITES_TAB_TAG = nameof(PLANS_FAVORITES_TAB_TAG);
        public static readonly string EXECUTIONS_FAVORITES_TAB_TAG = nameof(EXECUTIONS_FAVORITES_TAB_TAG);

        public FavoritesTabViewModel()
        {
            this.Title = "Favorites";
        }

        protected override Tuple<string, string, BaseTabViewModel>[] GenerateTabs()
        {
            return new[]
            {
                new Tuple<string, string, BaseTabViewModel>(REPORTS_FAVORITES_TAB_TAG, "Reports", App.Container.Resolve<FavoriteReportsTabViewModel>()),
                new Tuple<string, string, BaseTabViewModel>(PLANS_FAVORITES_TAB_TAG, "Plans", App.Container.Resolve<FavoriteTestPlanTabViewModel>()),
                new Tuple<string, string, BaseTabViewModel>(EXECUTIONS_FAVORITES_TAB_TAG, "Executions", App.Container.Resolve<FavoriteExecutionsTabViewModel>())
            };
        }
    }
}
