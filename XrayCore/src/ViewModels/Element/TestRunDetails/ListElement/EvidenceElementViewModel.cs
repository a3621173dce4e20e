/*
 * Displays a run file attachment used as evidence by its file name. It can also be built empty or
 * with only a description, in which case there is no Content.
 */
using XrayCore.Core.Domain.TestRunModels;

namespace XrayCore.ViewModels.Element.TestRunDetails.ListElement
{
    public class EvidenceElementViewModel: BaseElementViewModel<RunFileAttachment>
    {
        public EvidenceElementViewModel()
        { }

        public EvidenceElementViewModel(RunFileAttachment evidence)
            :base(evidence)
        { }

        public EvidenceElementViewModel(string description)
        {
            Description = description;
        }

        protected override void UpdateAttributes()
        {
            Description = Content.FileName;
        }
    }
}
