/*
 * Builds the app's five main tabs and turns a selected tab index into a navigation bundle.
 * GenerateTabViewModels returns (tag, title, view model) tuples, with each view model resolved
 * from the Autofac container. GenerateTabSelectionBundle passes only the index to
 * AppMainHolderNavigationBundle.FromType. FromType maps that index to a TabContext, so the tuple
 * order and the switch cases must stay in step. Bundles compare by their context alone, so two
 * bundles built for the same tab are equal.
 */
using System;
using Autofac;

using XrayCore.Core.Services.Implementations.Localization;

using XrayCore.Extensions;
using XrayCore.Core.Services.Interface;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;
using XrayCore.ViewModels.Tabs.TabEntry.SubHolder;


namespace XrayCore.ViewModels.Tabs.Holder
{
    public class AppMainTabsViewModel : BaseTabHolderViewModel
    {
        /// <summary>
        /// Each tag holds its own field name through nameof, so FavoritesTabTAG is the string
        /// "FavoritesTabTAG".
        /// </summary>
        public static readonly string FavoritesTabTAG   = nameof(FavoritesTabTAG);
        public static readonly string ReportsTabTAG     = nameof(ReportsTabTAG);

        public static readonly string ProjectsTabTAG    = nameof(ProjectsTabTAG);
        public static readonly string TestRunsTabTAG    = nameof(TestRunsTabTAG);

        public static readonly string UserTabTAG = nameof(UserTabTAG);

        /// <summary>
        /// Array position is the selection index that FromType later maps to a context: Favorites
        /// 0, Reports 1, Projects 2, TestRuns 3, User 4. Reordering or inserting a tab here needs
        /// the same change in FromType. The Favorites title is a fixed literal, while the other
        /// titles come from the localization service.
        /// </summary>
        protected override Tuple<string, string, BaseTabViewModel>[] GenerateTabViewModels() =>
            new[]
            {
                new Tuple<string, string, BaseTabViewModel>(FavoritesTabTAG,
                                                            "Favorites",
                                                            App.Container.Resolve<FavoritesTabViewModel>()),

                new Tuple<string, string, BaseTabViewModel>(ReportsTabTAG,
                                                            _localizationService.GetTextFor(LC.TabBar_Title_Reports),
                                                            App.Container.Resolve<AllProjectsViewModel>()),

                new Tuple<string, string, BaseTabViewModel>(ProjectsTabTAG,
                                                            _localizationService.GetTextFor(LC.TabBar_Title_Tests),
                                                            App.Container.Resolve<ProjectTabViewModel>()),
                new Tuple<string, string, BaseTabViewModel>(TestRunsTabTAG,
                                                            _localizationService.GetTextFor(LC.TabBar_Title_TestRuns),
                                                            App.Container.Resolve<RunsTabViewModel>()),

                new Tuple<string, string, BaseTabViewModel>(UserTabTAG,
                                                            _localizationService.GetTextFor(LC.TabBar_Title_User),
                                                            App.Container.Resolve<UserProfileViewModel>())
            };

        /// <summary>
        /// selectedTabHolder is not used; the bundle depends only on selectionIndex, and an index
        /// outside 0–4 yields null.
        /// </summary>
        protected override NavigationBundle GenerateTabSelectionBundle(TabHolder selectedTabHolder, int selectionIndex) =>
            AppMainHolderNavigationBundle.FromType(selectionIndex);
    }

    #region NavigationBundle
    public class AppMainHolderNavigationBundle : NavigationBundle
    {
        /// <summary>
        /// Contexts are assigned through the explicit switch in FromType, not by casting the index,
        /// so member order here does not drive the mapping.
        /// </summary>
        public enum TabContext { Favorites, Reports, Project, TestRun, User }
        public readonly TabContext NavigationContext;

        public AppMainHolderNavigationBundle(TabContext navigationContext)
        {
            NavigationContext = navigationContext;
        }

        /// <summary>
        /// Example: index 3 gives a bundle with TestRun, and index 5 or -1 returns null instead of
        /// throwing.
        /// </summary>
        internal static AppMainHolderNavigationBundle
        FromType(int selectionIndex)
        {
            TabContext tabContext;
            switch (selectionIndex)
            {
                case 0: tabContext = TabContext.Favorites; break;
                case 1: tabContext = TabContext.Reports; break;
                case 2: tabContext = TabContext.Project; break;
                case 3: tabContext = TabContext.TestRun; break;
                case 4: tabContext = TabContext.User; break;
                default: return null;
            }

            return new AppMainHolderNavigationBundle(tabContext);
        }

        #region Equal To Me
        public override bool Equals(object obj)
        {
            // Equality uses the context only; null or any object that is not this bundle type
            // compares unequal.
            return obj is AppMainHolderNavigationBundle other && other.NavigationContext == NavigationContext;
        }
        public override int GetHashCode()
        {
            // The hash comes from the context alone, which keeps it consistent with Equals.
            return -2100874342 + NavigationContext.GetHashCode();
        }

        /// <summary>
        /// Two null operands count as equal, and a null left with a non-null right counts as
        /// unequal; otherwise Equals decides, and it returns false for a null right.
        /// </summary>
        public static bool operator !=(AppMainHolderNavigationBundle left, AppMainHolderNavigationBundle right)
        {
            if (left is null)
                return !(right is null);

            return !left.Equals(right);
        }
        public static bool operator ==(AppMainHolderNavigationBundle left, AppMainHolderNavigationBundle right)
        {
            if (left is null)
                return right is null;

            return left.Equals(right);
        }
        #endregion
    }
    #endregion
}
