/*
 * Displays an issue attachment by its file name. It can also be constructed empty or from a
 * description alone, leaving Content unset.
 */
using XrayCore.Core.Domain.Jira;

namespace XrayCore.ViewModels.Element.TestRunDetails.ListElement
{
    public class IssueAttachmentElementViewModel : BaseElementViewModel<IssueAttachment>
    {
        public IssueAttachmentElementViewModel()
        { }

        public IssueAttachmentElementViewModel(IssueAttachment attachment)
            : base(attachment)
        { }

        public IssueAttachmentElementViewModel(string description)
        {
            Description = description;
        }

        protected override void UpdateAttributes()
        {
            Description = Content.FileName;
        }
    }
}
