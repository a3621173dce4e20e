/*
 * Presents one executed test step: a localized title carrying the step index, the step text, the
 * index as a string, and a status name and color. The status is passed separately from the RunStep
 * and kept in a readonly field. The constructor sets that field before calling UpdateAttributes,
 * so the status properties reflect it.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.ViewModels.Element.TestRunDetails.ListElement
{
    public class TestStepElementViewModel: BaseElementViewModel<RunStep>
    {
        /// <summary>
        /// Set once in the two-argument constructor, and left null by the parameterless one.
        /// </summary>
        readonly TestStatus Status;

        string stepNumber;
        public string StepNumber {
            get { return stepNumber; }
            internal set
            {
                if (string.Equals(stepNumber, value, StringComparison.Ordinal))
                    return;

                stepNumber = value;
                RaisePropertyChanged(nameof(StepNumber));
            }
        }

        string statusText;
        public string StatusText {
            get { return statusText; }
            internal set
            {
                if (string.Equals(statusText, value, StringComparison.Ordinal))
                    return;

                statusText = value;
                RaisePropertyChanged(nameof(StatusText));
            }
        }

        string statusHexColor;
        public string StatusHexColor {
            get { return statusHexColor; }
            internal set
            {
                if (string.Equals(statusHexColor, value, StringComparison.Ordinal))
                    return;

                statusHexColor = value;
                RaisePropertyChanged(nameof(StatusHexColor));
            }
        }

        public TestStepElementViewModel()
        { }

        public TestStepElementViewModel(RunStep step, TestStatus status)
            :base(step)
        {
            Status = status;

            UpdateAttributes();
        }

        protected override void UpdateAttributes()
        {
            // For index 3, the title is the localized prefix, a space, and then 3.
            Title = $"{_localizationService.GetTextFor(LC.TestStep_Title_PreFix)} {Content.Index}";
            Description = Content.StepText;
            StepNumber = Content.Index.ToString();

            // A missing status shows as "Unknown" in gray #A8A8A8 instead of leaving the text and
            // color null.
            StatusText = Status?.Name ?? "Unknown";
            StatusHexColor = Status?.ColorHexCode ?? "#A8A8A8";
        }
    }
}
