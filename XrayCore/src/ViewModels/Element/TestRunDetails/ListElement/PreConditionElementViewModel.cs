/*
 * Presents a precondition with its key as title, plus its summary, description and attachment
 * list. UpdateAttributes copies these from Content and substitutes localized text when the
 * description is blank.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.ViewModels.Element.TestRunDetails.ListElement
{
    public class PreConditionElementViewModel: BaseElementViewModel<PreCondition>
    {
        string summary;
        public string Summary
        {
            get { return summary; }
            internal set
            {
                if (string.Equals(summary, value, System.StringComparison.Ordinal))
                    return;

                summary = value;
                RaisePropertyChanged(nameof(Summary));
            }
        }

        List<IssueAttachment> attachments;
        public List<IssueAttachment> Attachments
        {
            get { return attachments; }
            // Only UpdateAttributes assigns this property. The Equals guard compares list
            // references, so reassigning the same list instance raises no notification, even if
            // its items changed.
            private set
            {
                if (Equals(attachments, value))
                    return;

                attachments = value;
                RaisePropertyChanged(nameof(Attachments));
            }
        }

        public PreConditionElementViewModel()
        { }

        public PreConditionElementViewModel(PreCondition preCond)
            :base(preCond)
        { }

        protected override void UpdateAttributes()
        {
            Title = Content.Key;
            Summary = Content.Summary;
            // A null, empty or whitespace-only description is replaced by the localized
            // No_Description text, so this element never shows a blank description.
            Description = !string.IsNullOrWhiteSpace(Content.Description) ? Content.Description : _localizationService.GetTextFor(LC.No_Description);
            Attachments = Content.Attachments;
        }
    }
}
