/*
 * Wraps an array of defect element view models in a list section. It gives the section a localized
 * title and a localized label for adding a defect, both read once in the constructor, and leaves
 * list handling to the base list section.
 */
using System;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Element.TestRunDetails.Section;

namespace XrayCore.ViewModels.Section.TestRun
{
    public class DefectSectionViewModel : BaseListSectionViewModel<RunDefect, DefectElementViewModel>
    {
        #region Attributes
        public string AddDefectText
        {
            get => addDefectText;
            internal set
            {
                // An ordinal match returns early, so setting the same label again raises no change
                // notification.
                if (String.Equals(addDefectText, value, StringComparison.Ordinal))
                {
                    return;
                }
                addDefectText = value;
                RaisePropertyChanged();
            }
        }
        private string addDefectText;
        #endregion

        #region Construction
        public DefectSectionViewModel(DefectElementViewModel[] defects)
            : base(defects)
        {
            Title = _localizationService.GetTextFor(LC.TestRunDetails_Defects_Title, 1);
            AddDefectText = _localizationService.GetTextFor(LC.TestRunDetails_Add_Defect_Title, 1);
        }
        #endregion
    }
}
