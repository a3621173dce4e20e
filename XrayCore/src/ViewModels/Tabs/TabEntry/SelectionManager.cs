using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// Selection manager to support selection within list view.
    /// </summary>
    /// <typeparam name="TContent">Type of the content to support selection on.</typeparam>
    /// <typeparam name="TElementViewModel">Type of the element viewmodel containing the content
    /// <typeparamref name="TContent"/>.</typeparam>
    internal class SelectionManager<TContent, TElementViewModel>
        where TContent : class
        where TElementViewModel : BaseElementViewModel<TContent>
    {
        /// <summary>
        /// Event handler to be called on selection events.
        /// </summary>
        private readonly Action<SelectionManager<TContent, TElementViewModel>> OnSelectionEvent;

        private IReadOnlyList<TElementViewModel> referenceList;
        /// <summary>
        /// Reference list the selection manager is applied to.
        /// </summary>
        public IReadOnlyList<TElementViewModel> ReferenceList
        {
            get => referenceList;
            set
            {
                // Elements without content are dropped, so selection, counts and AllSelected only
                // ever consider entries that carry content.
                referenceList = value?.Where(element => element.Content != null).ToList().AsReadOnly();
                // Re-applying an enabled state clears every marker of the new list to false and
                // raises the selection event; with selection disabled the new elements keep
                // whatever IsSelected they had.
                if (selectionEnabled) SelectionEnabled = true;  // Force reset second time, now new ReferenceList is set!
            }
        } 

        /// <summary>
        /// All currently selected elements.
        /// </summary>
        public TElementViewModel[] Selected => referenceList?.Where(element => element.IsSelected == true).ToArray() 
                                               ?? new TElementViewModel[0];

        /// <summary>
        /// All elements are selected.
        /// </summary>
        public bool AllSelected
        {
            get
            {
                bool areAllSelected = true;
                // An empty list counts as all selected, but a missing list never does.
                if (referenceList != null)
                {
                    foreach (TElementViewModel element in referenceList)
                        if (!(areAllSelected = element.IsSelected == true)) break;   // stop at first unselected element
                }
                else areAllSelected = false;

                return areAllSelected;
            }
            set
            {
                // Ignored while selection is disabled, so markers stay hidden (null) instead of
                // turning visible.
                if (selectionEnabled) SetAll(value);
            }
        }

        /// <summary>
        /// Selection is enabled. Allowing multiple elements to be selected at once.
        /// </summary>
        private bool selectionEnabled;
        public bool SelectionEnabled 
        {
            get => selectionEnabled;
            set
            {
                selectionEnabled = value;
                // Enabling sets every marker to false so it is shown unselected, while disabling
                // sets null so the marker is hidden; either way the event is raised once.
                SetAll(value ? false : (bool?) null);
            }
        }

        /// <summary>
        /// Count of currently selected elements.
        /// </summary>
        public int SelectedCount => referenceList?.Count(element => element.IsSelected ?? false) ?? 0;

        /// <summary>
        /// Select a element within the reference list.
        /// </summary>
        /// <param name="element">Element to select of reference list.</param>
        /// <param name="selectionState">Selection state to apply on element.</param>
        public void SelectElement(TElementViewModel element, bool selectionState)
        {
            // Throws when no reference list has been set yet, since the list is not null-checked
            // here.
            if (!referenceList.Contains(element)) return ;
            // Elements outside the reference list or calls while selection is disabled change
            // nothing and raise no event.
            if (!selectionEnabled) return;

            element.IsSelected = selectionState;

            OnSelectionEvent?.Invoke(this);
        }

        /// <summary>
        /// Apply selection to all element in the reference list.
        /// </summary>
        /// <param name="state">Selection state to apply (null to hide marker).</param>
        private void SetAll(bool? state)
        {
            if (referenceList != null)
            {
                foreach (TElementViewModel element in referenceList)
                    element.IsSelected = state;
            }
            // Raised even when no reference list is set, so handlers must cope with an empty
            // selection.
            OnSelectionEvent?.Invoke(this);
        }

        /// <summary>
        /// Constructor to register a selection event handler.
        /// </summary>
        /// <param name="onSelectionEvent">Handler called on selection events.</param>
        public SelectionManager(Action<SelectionManager<TContent, TElementViewModel>> onSelectionEvent = default)
        {
            OnSelectionEvent = onSelectionEvent;
        }
    }
}
