/*
 * Wraps an array of pre-condition element view models in a list section with a localized title. It
 * adds no members of its own beyond the base list section.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Element.TestRunDetails.Section;

namespace XrayCore.ViewModels.Section.TestRun
{
    public class PreConditionSectionViewModel : BaseListSectionViewModel<PreCondition, PreConditionElementViewModel>
    {
        #region Construction
        public PreConditionSectionViewModel(PreConditionElementViewModel[] elements)
            : base(elements)
        {
            Title = _localizationService.GetTextFor(LC.TestRunDetails_PreConditions_Title, 1);
        }
        #endregion
    }
}
