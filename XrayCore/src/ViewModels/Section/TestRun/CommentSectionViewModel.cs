/*
 * Wraps an array of comment element view models in a list section. It sets the section's localized
 * title and a localized label for the add-or-replace comment action, both read once at
 * construction; the elements themselves go straight to the base list section.
 */
using System;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Element.TestRunDetails.Section;

namespace XrayCore.ViewModels.Section.TestRun
{
    public class CommentSectionViewModel : BaseListSectionViewModel<RunComment, CommentElementViewModel>
    {
        #region Attributes
        public string AddReplaceCommentText
        {
            get => addReplaceCommentText;
            internal set
            {
                // An ordinal match returns early, so assigning the same label again stores nothing
                // and raises no PropertyChanged.
                if (String.Equals(addReplaceCommentText, value, StringComparison.Ordinal))
                {
                    return;
                }
                addReplaceCommentText = value;
                RaisePropertyChanged();
            }
        }
        private string addReplaceCommentText;
        #endregion

        #region Construction
        public CommentSectionViewModel(CommentElementViewModel[] comments)
            : base(comments)
        {
            Title = _localizationService.GetTextFor(LC.TestRunDetails_Comment_Title, 1);
            AddReplaceCommentText = _localizationService.GetTextFor(LC.TestRunDetails_Add_Comment_Title, 1);
        }
        #endregion
    }
}
