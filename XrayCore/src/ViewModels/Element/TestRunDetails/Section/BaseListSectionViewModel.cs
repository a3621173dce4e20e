/*
 * Generic base for test run detail sections that show an array of element view models and support
 * multi-selection. Selection state lives on each element's nullable IsSelected flag, which
 * IsSelectionEnabled switches between false and null for every element. The count, the
 * all-selected flag and the selected sub-list are recomputed from those flags on each read.
 * Replacing DisplayList raises notifications for these derived properties. Delete-related members
 * default to empty prompts and a command that cannot run, and subclasses can override them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using XrayCore.Core.Command;

namespace XrayCore.ViewModels.Element.TestRunDetails.Section
{
    public abstract class BaseListSectionViewModel<TContent, TElementViewModel> : BaseSectionViewModel, IBaseListSectionViewModel
        where TContent : class
        where TElementViewModel : BaseElementViewModel<TContent>
    {
        // Constants
        static readonly string ADD_ELEMENT_COMMAND_TAG = "ADD_ELEMENT_COMMAND_TAG";
        /// <summary>
        /// Protected so subclasses can tag their own delete command with the same value the default
        /// command uses.
        /// </summary>
        protected static readonly string DELETE_SELECTION_COMMAND_TAG = "DELETE_SELECTION_COMMAND_TAG";

        // Constructors
        public BaseListSectionViewModel(TElementViewModel[] initialContent) => DisplayList = initialContent ?? new TElementViewModel[0];

        // Events
        protected virtual void OnDeleteSectionCompletion(object sender, BaseCommand.BaseCommandResult e)
        {}

        bool isSelectionEnabled;
        public bool IsSelectionEnabled {
            get => isSelectionEnabled;
            set
            {
                if (isSelectionEnabled == value)
                    return;
                
                if (DisplayList != null)
                {
                    // Enabling resets every element to false; disabling sets null, which
                    // SelectedCount and SelectedSubList never count as selected.
                    bool? isSelected = value ? false : (bool?)null;
                    foreach (var element in DisplayList)
                        element.IsSelected = isSelected;

                }
                isSelectionEnabled = value;
                RaisePropertyChanged(nameof(IsSelectionEnabled));
            }
        }
        public int SelectedCount {
            // Counts only elements whose IsSelected is exactly true, and gives 0 for a null list.
            get => DisplayList?.Count(element => element.IsSelected == true) ?? 0;
        }
        public bool AreAllSelected {
            // Elements with null Content are left out of the total. With three elements, one of
            // them lacking content, and two selected, this is true; an empty list also yields
            // true.
            get => SelectedCount == DisplayList.Count(element => element.Content != null);
            set {
                if (AreAllSelected == value)
                    return;

                // Applies only while selection is enabled and only to elements with content. The
                // notification is raised even when no element was changed.
                if (IsSelectionEnabled)
                    foreach (var element in DisplayList.Where(element => element.Content != null))
                        element.IsSelected = value;

                RaisePropertyChanged(nameof(AreAllSelected));
            }
        }

        // Command-related things
        public virtual string DeletePromptTitle => string.Empty;
        public virtual string DeletePromptMessage => string.Empty;
        public virtual string DeletePromptOk => string.Empty;
        public virtual string DeletePromptCancel => string.Empty;
        /// <summary>
        /// A new Command is created on each read. By default it can never execute and reports
        /// Failed if it is run.
        /// </summary>
        public virtual Command DeleteSelectionCommand => new Command(DELETE_SELECTION_COMMAND_TAG, () => false,
                                                                    ct => Task.FromResult(BaseCommand.CompletionStatus.Failed));

        // Generic list stuff
        public TElementViewModel[] SelectedSubList => DisplayList?.Where(element => element.IsSelected == true).ToArray() ?? new TElementViewModel[0];
        /// <summary>
        /// Initialized by the constructor, which replaces a null argument with an empty array.
        /// </summary>
        private TElementViewModel[] displayList;
        public TElementViewModel[] DisplayList {
            get => displayList;
            internal set
            {
                // Array Equals is reference equality, so assigning the same array instance after
                // changing its items raises nothing.
                if (Equals(displayList, value))
                    return;

                displayList = value;

                // The derived selection properties read DisplayList, so they are announced
                // whenever it is replaced.
                RaisePropertyChanged(nameof(SelectedCount));
                RaisePropertyChanged(nameof(AreAllSelected));
                RaisePropertyChanged(nameof(SelectedSubList));

                RaisePropertyChanged(nameof(DisplayList));
            }
        }
    }
}
