/*
 * Holds a fixed set of sub-tabs and tracks which one is selected. The constructor builds the tabs
 * from the abstract GenerateTabs, selects index 0, then creates SelectSubTabCommand. Running that
 * command calls SelectSubTab, which updates SelectedSubTab and SelectedSubTabIndex and attaches
 * any NavigationBundle from GenerateTabSelectionBundle to the chosen tab. It then hands a
 * TabSelectionBundle to OnShowTabSelection subscribers via RunUI. Appearing attaches a fresh
 * bundle to the current tab each time it runs. The Tabs and HomeTabTitles arrays are filled
 * together and share indexes, which the lookup methods depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Command;
using XrayCore.Core.Navigation;
using XrayCore.Extensions;

namespace XrayCore.ViewModels.Tabs.TabEntry.SubHolder
{
    public abstract class BaseTabEntryHolderViewModel : BaseTabViewModel
    {
        public event EventHandler<TabSelectionBundle> OnShowTabSelection
        {
            add
            {
                // Adds a handler only if that same delegate is not already subscribed, so
                // subscribing twice does not make it fire twice per selection.
                if (this.onShowTabSelection == null || !this.onShowTabSelection.GetInvocationList().Contains(value))
                {
                    this.onShowTabSelection += value;
                }
            }

            remove { this.onShowTabSelection -= value; }
        }

        /// <summary>
        /// Pairs a sub-tab view model with its tag. Equality compares only the tag, so two holders
        /// with the same tag are equal even if they wrap different view models.
        /// </summary>
        public class TabHolder
        {
            public readonly BaseTabViewModel Tab;
            public readonly string TabTag;

            internal TabHolder(BaseTabViewModel tab, string tabTag)
            {
                this.Tab = tab;
                this.TabTag = tabTag;
            }

            public override bool Equals(object obj)
            {
                if (obj is TabHolder oHolder)
                {
                    return (oHolder.TabTag == this.TabTag);
                }

                return false;
            }

            public override int GetHashCode()
            {
                var hashCode = -636456528;
                hashCode = hashCode * -1521134295 + EqualityComparer<BaseTabViewModel>.Default.GetHashCode(this.Tab);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.TabTag);
                return hashCode;
            }
        }

        private const string SELECT_SUB_TAB_COMMAND_TAG = nameof(SELECT_SUB_TAB_COMMAND_TAG);

        protected EventHandler<TabSelectionBundle> onShowTabSelection;
        protected TabHolder[] Tabs;
        protected string[] HomeTabTitles;
        private BaseTabViewModel selectedSubTab;
        private int selectedSubTabIndex;

        public BaseTabViewModel SelectedSubTab
        {
            get => this.selectedSubTab;
            internal set
            {
                if (Equals(this.selectedSubTab, value))
                {
                    return;
                }

                this.selectedSubTab = value;
                this.RaisePropertyChanged(nameof(BaseTabEntryHolderViewModel.SelectedSubTab));
            }
        }

        public int SelectedSubTabIndex
        {
            get => this.selectedSubTabIndex;
            internal set
            {
                if (this.selectedSubTabIndex == value)
                {
                    return;
                }

                this.selectedSubTabIndex = value;
                this.RaisePropertyChanged(nameof(BaseTabEntryHolderViewModel.SelectedSubTabIndex));
            }
        }

        /// <summary>
        /// Builds a new array on every read.
        /// </summary>
        public BaseTabViewModel[] HeldTabs => this.Tabs.Select(holder => holder.Tab).ToArray();

        public Command<int> SelectSubTabCommand;

        protected BaseTabEntryHolderViewModel()
        {
            // Must run before SelectSubTab(0), which indexes into Tabs. GenerateTabs is dispatched
            // virtually from this base constructor, so a derived implementation runs before its
            // class's own constructor body.
            this.ReGenerateTabViewModels();

            // Selected directly rather than through the command, so no OnShowTabSelection event is
            // raised for the initial tab.
            this.SelectSubTab(0);

            this.SelectSubTabCommand = new Command<int>(SELECT_SUB_TAB_COMMAND_TAG, this.CanExecuteSelectSubTab,
                this.ExecuteSelectSubTab);
            this.RegisterCommand(SelectSubTabCommand, OnSelectedComplete, true);
        }

        protected abstract Tuple<string, string, BaseTabViewModel>[] GenerateTabs();

        protected void ReGenerateTabViewModels()
        {
            var generatedTabs = GenerateTabs();

            var hTabs = new List<TabHolder>(generatedTabs.Length);
            var titles = new List<string>(generatedTabs.Length);

            // Item1 becomes the tab's tag, Item2 its title and Item3 its view model. Titles and
            // holders are appended in step, so index i refers to the same tab in both arrays.
            generatedTabs?.ForEach(tuple =>
            {
                titles.Add(tuple.Item2);
                hTabs.Add(new TabHolder(tuple.Item3, tuple.Item1));
            });

            this.Tabs = hTabs.ToArray();
            this.HomeTabTitles = titles.ToArray();
        }

        protected Tuple<TabHolder, NavigationBundle> SelectSubTab(int position)
        {
            // Out-of-range positions change nothing and return null. With three tabs, position 3
            // or -1 leaves the current selection as it is.
            if (position < 0 || position >= this.Tabs.Length)
            {
                return null;
            }

            var toSelectTab = this.Tabs[position];

            this.SelectedSubTab = toSelectTab.Tab;
            this.SelectedSubTabIndex = position;

            // The default GenerateTabSelectionBundle returns null; in that case nothing is
            // attached and the returned tuple carries a null bundle.
            var bundle = this.GenerateTabSelectionBundle(toSelectTab, position);
            if (bundle != null)
            {
                this.SelectedSubTab.AttachBundle(bundle);
            }


            return new Tuple<TabHolder, NavigationBundle>(toSelectTab, bundle);
        }

        public override void Appearing()
        {
            base.Appearing();

            // A new bundle is generated and attached only when a holder comes back for the stored
            // index. The current tab then gets fresh navigation data each time this view appears.
            this.Tabs.TryAt(this.SelectedSubTabIndex, out var holder);

            if (holder != null)
            {
                var bundle = this.GenerateTabSelectionBundle(holder, this.SelectedSubTabIndex);
                if (bundle != null)
                {
                    this.SelectedSubTab.AttachBundle(bundle);
                }
            }
        }

        protected bool CanExecuteSelectSubTab(int position)
        {
            // Also false while busy, so a selection cannot start during other work; the range
            // check matches the one in SelectSubTab.
            return position >= 0 && position < this.Tabs.Length && !this.IsBusy;
        }

        protected Task<BaseCommand.CompletionStatus> ExecuteSelectSubTab(int position, CancellationToken ct)
        {
            if (position < 0 || position >= this.Tabs.Length)
            {
                return Task.FromResult(BaseCommand.CompletionStatus.Failed);
            }

            var selectionTuple = this.SelectSubTab(position);
            if (selectionTuple == null)
            {
                return Task.FromResult(BaseCommand.CompletionStatus.Failed);
            }

            // Subscribers receive the new index, the tag, the view model and the bundle.
            this.RunUI(this.onShowTabSelection,
                new TabSelectionBundle(this.SelectedSubTabIndex, selectionTuple.Item1.TabTag, selectionTuple.Item1.Tab, selectionTuple.Item2));

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        protected virtual void OnSelectedComplete(object sender, BaseCommand.BaseCommandResult commandResult)
        {
        }

        protected virtual NavigationBundle GenerateTabSelectionBundle(TabHolder selectedHolder, int selectionIndex)
        {
            return null;
        }

        public string GetHomeTabTitle(int position)
        {
            // Returns null for an out-of-range position, whereas the type-based overload returns
            // string.Empty when no tab matches.
            if (position < 0 || position >= this.Tabs.Length)
            {
                return null;
            }

            return this.HomeTabTitles[position];
        }

        public string GetHomeTabTitle<TabViewModelType>()
        {
            return this.GetHomeTabTitle(typeof(TabViewModelType));
        }

        public string GetHomeTabTitle(Type tabViewModelType)
        {
            for (var i = 0; i < this.Tabs.Length; i++)
            {
                // Compares exact runtime types, so a subclass of the requested type does not
                // match; the first matching tab wins.
                var type = this.Tabs[i].Tab.GetType();

                if (tabViewModelType == type)
                {
                    return this.HomeTabTitles[i];
                }
            }

            return string.Empty;
        }

        public BaseTabViewModel GetTabViewModel(int position)
        {
            if (position < 0 || position >= this.Tabs.Length)
            {
                return null;
            }

            return this.Tabs[position].Tab;
        }

        public TabViewModel GetTabViewModel<TabViewModel>(int position) where TabViewModel : BaseViewModel
        {
            return this.GetTabViewModel(position) as TabViewModel;
        }

        public TabViewModelType GetTabViewmodel<TabViewModelType>() where TabViewModelType : BaseViewModel
        {
            foreach (var holder in this.Tabs)
            {
                var viewmodel = holder.Tab;
                // Same exact-type rule as the title lookup; returns null if no held tab has that
                // type.
                if (viewmodel.GetType() == typeof(TabViewModelType))
                {
                    return viewmodel as TabViewModelType;
                }
            }

            return null;
        }

        public int GetIndexTabViewModel(Type type)
        {
            for (var i = 0; i < this.Tabs.Length; i++)
            {
                var viewModel = this.Tabs[i].Tab;
                if (viewModel.GetType() == type)
                {
                    return i;
                }
            }

            // -1 signals that no held tab has exactly this type.
            return -1;
        }
    }
}
