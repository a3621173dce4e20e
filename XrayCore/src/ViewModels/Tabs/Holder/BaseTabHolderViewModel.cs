/*
 * Base for screens that host a row of tabs. Subclasses supply tuples of tag, title and tab view
 * model, which are split into a TabsTitles array and a parallel Tabs array of TabHolder wrappers.
 * The first tab is selected on construction. Selecting by index through the registered command
 * updates SelectedTab and SelectedTabIndex together and hands the tab a navigation bundle from the
 * overridable GenerateTabSelectionBundle. The same hand-off happens on every appearance and after
 * ReGenerateTabViewModels rebuilds the tabs. Helpers look a tab up by position or by exact runtime
 * type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Command;
using XrayCore.Core.Navigation;
using XrayCore.Extensions;

namespace XrayCore.ViewModels.Tabs.Holder
{
    public abstract class BaseTabHolderViewModel : BaseViewModel
    {
        private const string SELECT_TAB_COMMAND_TAG = nameof(SELECT_TAB_COMMAND_TAG);

        #region Attributes
        #region Tabs
        /// <summary>
        /// Pairs a tab view model with the tag string that identifies it; Equals compares tags
        /// only.
        /// </summary>
        public class TabHolder
        {
            public readonly BaseTabViewModel Tab;
            public readonly string TabTag;

            public TabHolder(BaseTabViewModel tab, string tabTag)
            {
                Tab = tab;
                TabTag = tabTag;
            }

            public override bool Equals(object obj)
            {
                return obj is TabHolder holder && holder.TabTag == TabTag;
            }

            public override int GetHashCode()
            {
                int hashCode = -1359397512;
                hashCode = hashCode * -1521134295 + EqualityComparer<BaseTabViewModel>.Default.GetHashCode(Tab);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TabTag);
                return hashCode;
            }
        }

        public TabHolder[] Tabs
        {
            get => tabs;
            protected set
            {
                // Static Equals on arrays compares references, so assigning a freshly built array
                // always notifies, even when its contents match.
                if (Equals(tabs, value))
                {
                    return;
                }
                tabs = value;
                RaisePropertyChanged();
            }
        }
        private TabHolder[] tabs;
        #endregion

        #region TabsTitles
        public string[] TabsTitles
        {
            get => tabsTitles;
            protected set
            {
                if (Equals(tabsTitles, value))
                {
                    return;
                }
                tabsTitles = value;
                RaisePropertyChanged();
            }
        }
        private string[] tabsTitles;
        #endregion

        #region SelectedTab
        /// <summary>
        /// Each tuple is read as Item1 = tag, Item2 = title, Item3 = tab view model. A null return
        /// skips the ForEach and leaves both arrays empty.
        /// </summary>
        protected abstract Tuple<string, string, BaseTabViewModel>[] GenerateTabViewModels();

        public BaseTabViewModel SelectedTab
        {
            get => selectedTab;
            protected set
            {
                if (Equals(selectedTab, value))
                {
                    return;
                }
                selectedTab = value;
                RaisePropertyChanged();
            }
        }
        private BaseTabViewModel selectedTab;

        public int SelectedTabIndex
        {
            get => selectedTabIndex;
            protected set
            {
                if (selectedTabIndex == value)
                {
                    return;
                }
                selectedTabIndex = value;
                RaisePropertyChanged();
            }
        }
        private int selectedTabIndex;
        #endregion

        #region Commands

        public Command<int> SelectTabCommand { get; }
        #endregion


        #endregion

        #region Construction
        public BaseTabHolderViewModel()
        {
            {
                List<string> tabTitles = new List<string>();
                List<TabHolder> tabs = new List<TabHolder>();
                // The abstract call runs from the base constructor, before any derived constructor
                // body, so an override can only use state that derived field initializers have
                // already set.
                Tuple<string, string, BaseTabViewModel>[] generatedTabs = GenerateTabViewModels();
                generatedTabs?.ForEach(tuple =>
                {
                    tabTitles.Add(tuple.Item2);
                    tabs.Add(new TabHolder(tuple.Item3, tuple.Item1));
                });
                TabsTitles = tabTitles?.ToArray();
                Tabs = tabs?.ToArray();
            }

            // With no tabs, SelectedTab stays null and SelectedTabIndex stays 0. Unlike
            // ReGenerateTabViewModels, construction attaches no bundle here and leaves that to
            // Appearing.
            if (Tabs.Length > 0)
            {
                TabHolder tab = Tabs[0];
                SelectedTab = tab.Tab;
                SelectedTabIndex = 0;
            }

            SelectTabCommand = new Command<int>(SELECT_TAB_COMMAND_TAG, CanSelectTab, SelectTab);
            RegisterCommand(SelectTabCommand, null, true);
        }

        /// <summary>
        /// Rebuilds titles and tabs from a fresh GenerateTabViewModels call, resets the selection
        /// to the first tab, and attaches that tab's selection bundle straight away.
        /// </summary>
        protected void ReGenerateTabViewModels()
        {
            List<string> tabTitles = new List<string>();
            List<TabHolder> tabs = new List<TabHolder>();
            Tuple<string, string, BaseTabViewModel>[] generatedTabs = GenerateTabViewModels();
            generatedTabs?.ForEach(tuple =>
            {
                tabTitles.Add(tuple.Item2);
                tabs.Add(new TabHolder(tuple.Item3, tuple.Item1));
            });
            TabsTitles = tabTitles?.ToArray();
            Tabs = tabs?.ToArray();

            if (Tabs.Length > 0)
            {
                TabHolder tab = Tabs[0];
                SelectedTab = tab.Tab;
                SelectedTabIndex = 0;
                NavigationBundle bundle = GenerateTabSelectionBundle(tab, SelectedTabIndex);
                if (bundle != null)
                {
                    SelectedTab.AttachBundle(bundle);
                }
            }
        }

        public override void Appearing()
        {
            base.Appearing();

            // Every appearance rebuilds the bundle for the currently selected tab and attaches it
            // again, so the tab receives fresh context even when the selection has not changed
            // since the last visit.
            TabHolder tab = Tabs[SelectedTabIndex];
            NavigationBundle bundle = GenerateTabSelectionBundle(tab, SelectedTabIndex);
            if (bundle != null)
            {
                SelectedTab.AttachBundle(bundle);
            }
        }
        #endregion

        #region Commands
        protected bool CanSelectTab(int index)
        {
            // The bounds check keeps SelectTab from indexing outside Tabs. For example, with 3
            // tabs, indices 0 to 2 pass, while 3 and -1 are rejected.
            return !IsBusy && index >= 0 && index < Tabs.Length;
        }

        protected Task<BaseCommand.CompletionStatus> SelectTab(int index, CancellationToken ct)
        {
            TabHolder tab = Tabs[index];
            SelectedTab = tab.Tab;
            SelectedTabIndex = index;
            // Selection state is updated before the bundle is generated, so an override of
            // GenerateTabSelectionBundle sees the new tab and index.
            NavigationBundle bundle = GenerateTabSelectionBundle(tab, index);
            if (bundle != null)
            {
                SelectedTab.AttachBundle(bundle);
            }
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Return viewmodel at 'position', on error return <c>null</c>
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public BaseTabViewModel GetTabViewModel(int position)
        {
            if (position < 0 || position >= Tabs.Length)
            {
                return null;
            }
            return Tabs[position].Tab;
        }

        public TabViewModelType GetTabViewmodel<TabViewModelType>() where TabViewModelType : BaseViewModel
        {
            foreach (var tab in Tabs)
            {
                var tabViewModel = tab.Tab;
                // The match is on the exact runtime type, so a subclass of TabViewModelType is not
                // returned; with no match the result is null.
                if (tabViewModel.GetType() == typeof(TabViewModelType))
                {
                    return tabViewModel as TabViewModelType;
                }
            }
            return default;
        }

        public int GetIndexTabViewModel(Type type)
        {
            // Returns the first index whose tab has exactly the given type, or -1 when none does.
            for (int i = 0; i < Tabs.Length; i++)
            {
                Type viewmodelType = Tabs[i].Tab.GetType();
                if (viewmodelType == type)
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region Abstract
        /// <summary>
        /// The default returns null, which makes every caller skip AttachBundle. Subclasses
        /// override it to pass per-tab context.
        /// </summary>
        protected virtual NavigationBundle GenerateTabSelectionBundle(TabHolder selectedTabHolder, int selectionIndex)
        {
            return null;
        }
        #endregion
    }
}
