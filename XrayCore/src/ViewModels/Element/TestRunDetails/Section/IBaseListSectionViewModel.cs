/*
 * List section with a selection mode, a selected count and a select-all toggle. It also provides
 * prompt texts and a command for deleting the selection.
 */
using XrayCore.Core.Command;

namespace XrayCore.ViewModels.Element.TestRunDetails.Section
{
    public interface IBaseListSectionViewModel
    {
        bool IsSelectionEnabled { get; set; }

        int SelectedCount { get; }

        bool AreAllSelected { get; set; }

        string DeletePromptTitle { get; }

        string DeletePromptMessage { get; }

        string DeletePromptOk { get; }

        string DeletePromptCancel { get; }

        Command DeleteSelectionCommand { get; }
    }
}
