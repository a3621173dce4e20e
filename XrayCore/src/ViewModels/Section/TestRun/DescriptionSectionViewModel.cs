/*
 * Shows a test run's description as a single string under a localized title. It derives from the
 * plain base section rather than the list section, because it carries no element list.
 */
using System;
using XrayCore.ViewModels.Element.TestRunDetails.Section;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.ViewModels.Section.TestRun
{
    public class DescriptionSectionViewModel : BaseSectionViewModel
    {
        #region Attributes
        public string Description
        {
            get => description;
            internal set
            {
                // Ordinal equality stops redundant notifications; String.Equals also treats two
                // nulls as equal, so storing a null description twice returns early.
                if (String.Equals(description, value, StringComparison.Ordinal))
                {
                    return;
                }
                description = value;
                RaisePropertyChanged();
            }
        }
        private string description;
        #endregion

        #region Construction
        public DescriptionSectionViewModel(string description)
        {
            Title = _localizationService.GetTextFor(LC.TestRunDetails_Description_Title, 1);
            Description = description;
        }
        #endregion
    }
}
