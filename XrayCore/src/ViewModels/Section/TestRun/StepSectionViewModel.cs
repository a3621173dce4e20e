/*
 * Wraps the test run's step element view models in a list section with a localized title, and
 * relies on the base list section for everything else.
 */
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Element.TestRunDetails.Section;

namespace XrayCore.ViewModels.Section.TestRun
{
    public class StepSectionViewModel : BaseListSectionViewModel<RunStep, TestStepElementViewModel>
    {
        #region Construction
        public StepSectionViewModel(TestStepElementViewModel[] steps)
            : base(steps)
        {
            Title = _localizationService.GetTextFor(LC.TestRunDetails_TestSteps_Title, 1);
        }
        #endregion
    }
}
