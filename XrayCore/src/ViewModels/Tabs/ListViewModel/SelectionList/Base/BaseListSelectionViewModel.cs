using System;
using XrayCore.Core.Navigation;
using XrayCore.Core.Command;
using Xamarin.Essentials;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using XrayCore.Core.Services.Implementations.Localization;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.ListViewModel.SelectionList.Base
{
    /// <summary>
    /// Base for list screens where items are picked into a selection before advancing; the
    /// selection lives in a SelectionManager and survives list resyncs but not leaving the screen.
    /// </summary>
    public abstract class BaseListSelectionViewModel<TContainedType, TContainedElementViewModel> : BaseListTabViewModel<TContainedType, TContainedElementViewModel>
        where TContainedType : class
        where TContainedElementViewModel : BaseElementViewModel<TContainedType>
    {
        #region Commands
        private const string SET_SELECTION_STATE_COMMAD_TAG = "SET_SELECTION_STATE_COMMAD_TAG";
        private const string ACCEPT_SELECTION_COMMAND_TAG = "ACCEPT_SELECTION_COMMAND_TAG";
        private const string SHOW_PREVIOUS_SCREEN_COMMAD_TAG = "SHOW_PREVIOUS_SCREEN_COMMAD_TAG";

        #endregion

        #region Abstract Implementation Members

        /// <summary>
        /// UI text dependant upon the implementors type, ex. "Select Test Plans".
        /// </summary>
        public abstract string AdvanceText { get; }

        /// <summary>
        /// Title of the content list, ex. "Test Executions", "Test Plans".
        /// </summary>
        public abstract string ContentListTitle { get; }

        /// <summary>
        /// Title of the selection list, ex. "Selected Test Plans", "Selected Test Executions".
        /// </summary>
        public abstract string SelectionListTitle { get; }
        #endregion

        #region Selections

        /// <summary>
        /// Used to get read-only access to the currently selected elements.
        /// </summary>
        public ReadOnlyCollection<TContainedElementViewModel> SelectedElements
        {
            get
            {
                // Builds a new filtered list on each read, so callers get a snapshot that does not
                // follow later selection changes.
                return SelectionManager.CurrentSelection.AsReadOnly();
            }
        }

        protected SelectionManager<TContainedType, TContainedElementViewModel> SelectionManager;

        #endregion

        #region Advancement

        public NavigationHandler<BaseListSelectionViewModel<TContainedType, TContainedElementViewModel>, NavigationBundle> ShowPrevious;

        public Core.Command.Command<TContainedElementViewModel> SetSelectionStateCommand;
        public Core.Command.Command AcceptSelectionCommand;
        public Core.Command.Command ShowPreviousScreenCommand;

        public bool CanAdvance
        {
            get
            {
                return CanAcceptSelection();
            }
        }

        /// <summary>
        /// Used to put a condition on weather or not the view model can advance or not.
        /// </summary>
        protected abstract bool CanAcceptSelection();

        /// <summary>
        /// Implementers should use this to act upon the current selection.
        /// </summary>
        protected abstract Task<BaseCommand.CompletionStatus> AcceptSelection(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Implementers should use this to update the UI at the view model level in some way to show a successful result.
        /// </summary>
        protected abstract void OnAcceptSelectionCompleted(object sender, BaseCommand.BaseCommandResult commandResult);

        #endregion

        /// <summary>
        /// Busy is set by SetSelectionState and only cleared by OnSelectionCompleted, so that
        /// handler must stay registered for the select command or the list stays busy.
        /// </summary>
        public BaseListSelectionViewModel()
        {
            SearchConstraintHint = _localizationService.GetTextFor(LC.Search);
            SelectionManager = new SelectionManager<TContainedType, TContainedElementViewModel>();

            SetSelectionStateCommand = new Core.Command.Command<TContainedElementViewModel>(SET_SELECTION_STATE_COMMAD_TAG, targetElement => CanSetSelectionState(targetElement), (targetElement, ct) => SetSelectionState(targetElement, ct));
            AcceptSelectionCommand = new Core.Command.Command(ACCEPT_SELECTION_COMMAND_TAG, () => CanAcceptSelection(), (ct) => AcceptSelection(ct));
            ShowPreviousScreenCommand = new Core.Command.Command(SHOW_PREVIOUS_SCREEN_COMMAD_TAG, () => CanShowPreviousScreen(), ct => ShowPreviousScreen(ct));

            RegisterCommand(SetSelectionStateCommand, OnSelectionCompleted, true);
            RegisterCommand(AcceptSelectionCommand, OnAcceptSelectionCompleted, true);
        }

        public override void Appearing()
        {
            // Subscribing on appear and unsubscribing on disappear keeps a hidden screen from
            // raising property changes; the manager's add accessor also ignores a duplicate
            // subscription.
            SelectionManager.OnSelectionChange += OnSelectionChanged;
            base.Appearing();
        }

        public override void Disappearing()
        {
            SelectionManager.OnSelectionChange -= OnSelectionChanged;
            base.Disappearing();

            //in the case where a I work with a selection, but never advance to the next view
            SelectionManager.ClearSelection();
        }

        /// <summary>
        /// The int argument is the count of entries in the manager's list, not TotalSelected, so it
        /// can differ if an element's IsSelected was changed elsewhere.
        /// </summary>
        protected virtual void OnSelectionChanged(object sender, int totalSelected)
        {
            // Since we update directly from the manager itself.
            RaisePropertyChanged(nameof(SelectedElements));
        }

        /// <summary>
        /// A sync builds fresh element view models, so selected state is restored from the manager;
        /// this depends on Contains matching the new instances by element equality.
        /// </summary>
        protected override List<TContainedElementViewModel> PostSyncProcess(List<TContainedElementViewModel> rawContentList)
        {
            var contentList = base.PostSyncProcess(rawContentList);
            contentList.ForEach(element =>
            {
                if (SelectionManager.Contains(element))
                {
                    element.IsSelected = true;
                }
            });

            return contentList;
        }

        protected virtual bool CanSetSelectionState(TContainedElementViewModel targetElement)
        {
            // Allows toggling an item shown in the content list or already held in the selection,
            // so a selected item filtered out of the list can still be unselected.
            return !IsBusy && (ContentList.Contains(targetElement) || SelectionManager.Contains(targetElement));
        }

        private bool CanShowPreviousScreen()
        {
            return true;
        }

        protected virtual Task<BaseCommand.CompletionStatus> SetSelectionState(TContainedElementViewModel targetElement, CancellationToken ct = default(CancellationToken))
        {
            IsBusy = true;
            // A null IsSelected counts as unselected, so the first tap always selects.
            bool mustSelect = !targetElement.IsSelected.GetValueOrDefault();

            if (mustSelect)
            {
                SelectionManager.Select(targetElement);
            }
            else
            {
                SelectionManager.Unselect(targetElement);
            }

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        private Task<BaseCommand.CompletionStatus> ShowPreviousScreen(CancellationToken ct = default(CancellationToken))
        {
            IsBusy = true;
            // IsBusy goes back to false before the posted navigation runs, so the flag does not
            // cover the navigation itself.
            MainThread.BeginInvokeOnMainThread(() => ShowPrevious?.Invoke(this, null)); //Main thread helps prevent hit testing on the selected cell
            IsBusy = false;
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        /// <summary>
        /// Default behavior marks this tab as no longer busy and informs that advancement is possible.
        /// </summary>
        protected virtual void OnSelectionCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
        {
            IsBusy = false;
            RaisePropertyChanged(nameof(CanAdvance));
        }
    }

    /// <summary>
    /// A simple basic selection statement to take care of generic management which can be easily subclassed as needed
    /// </summary>
    public class SelectionManager<TContained, TContainedViewModel>
        where TContained : class
        where TContainedViewModel : BaseElementViewModel<TContained>
    {
        #region Collections

        /// <summary>
        /// List of selected elements, alphabetical by title
        /// </summary>
        private List<TContainedViewModel> selection;

        /// <summary>
        /// Currently selected elements
        /// </summary>
        public List<TContainedViewModel> CurrentSelection
        {
            get
            {
                // Filters on IsSelected, so an element still in the list but cleared elsewhere is
                // left out, while Count in the events still includes it.
                return selection.Where(element => element.IsSelected.GetValueOrDefault()).ToList();
            }
        }

        /// <summary>
        /// The number currently selected
        /// </summary>
        /// <value>The total selected.</value>
        public int TotalSelected { get { return selection.Where(element => element.IsSelected.GetValueOrDefault()).Count(); } }


        #endregion

        #region Events

        /// <summary>
        /// An event trigger to allow a multicast delegate to register to get an update on the total selected
        /// </summary>
        public event EventHandler<int> OnSelectionChange
        {
            add
            {
                // Adding the same handler twice has no effect, so repeated Appearing calls do not
                // cause double notifications.
                if(onSelectionChange == null || !onSelectionChange.GetInvocationList().Contains(value))
                {
                    onSelectionChange += value;
                }
            }

            remove
            {
                onSelectionChange -= value;
            }
        }

        EventHandler<int> onSelectionChange;

        #endregion

        public SelectionManager()
        {
            selection = new List<TContainedViewModel>();
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public void ClearSelection()
        {
            selection?.ForEach(element =>
            {
                // Null rather than false is the unselected state used throughout the manager.
                element.IsSelected = null;
            });

            selection.Clear();
            onSelectionChange?.Invoke(this, selection.Count);
        }

        /// <summary>
        /// Selects element and inserts it into the selection in alphabetical order by title
        /// </summary>
        /// <param name="element"></param>
        public void Select(TContainedViewModel element)
        {
            // Selecting an element already present does nothing and raises no event.
            if (selection.Contains(element))
            {
                //noop
                return;
            }

            element.IsSelected = true; //binding changes from base listed view model will take care of the rest in the UI

            // Finds the first entry whose title sorts after the new one and inserts before it;
            // with titles "A","C" and new "B" the index is 1. Equal titles go after existing ones,
            // and no match appends.
            var query = selection.Select((value, index) => new { value, index })
                .FirstOrDefault(X => string.Compare(X.value.Title, element.Title) > 0);

            if (query == null)
            {
                selection.Add(element);
            }
            else
            {
                selection.Insert(query.index, element);
            }

            onSelectionChange?.Invoke(this, selection.Count);
        }

        /// <summary>
        /// Unselect the specified Item Index in the Current Selection List
        /// </summary>
        /// <param name="index"></param>
        public void Unselect(int index)
        {
            // An out-of-range index, including -1 from IndexOf for an element not held, is ignored
            // without an event.
            if(index >=0 && index < selection.Count)
            {
                var element = selection[index];
                element.IsSelected = null;
                selection.RemoveAt(index);

                onSelectionChange?.Invoke(this, selection.Count);
            }
        }

        public void Unselect(TContainedViewModel element)
        {
            int index = selection.IndexOf(element);
            if (index >= 0)
            {
                element.IsSelected = null;
            }
            Unselect(index);
        }

        public bool Contains(TContainedViewModel element)
        {
            return selection.Contains(element);
        }
    }
}
