/*
 * Displays a run file attachment by its file name. Besides wrapping a RunFileAttachment, it can be
 * built empty or from a description alone; in that case no Content is given and Description holds
 * the passed text.
 */
using XrayCore.Core.Domain.TestRunModels;

namespace XrayCore.ViewModels.Element.TestRunDetails.ListElement
{
    public class AttachmentElementViewModel: BaseElementViewModel<RunFileAttachment>
    {
        public AttachmentElementViewModel()
        { }

        public AttachmentElementViewModel(RunFileAttachment attachment)
            :base(attachment)
        { }

        public AttachmentElementViewModel(string description)
        {
            Description = description;
        }

        protected override void UpdateAttributes()
        {
            Description = Content.FileName;
        }
    }
}
