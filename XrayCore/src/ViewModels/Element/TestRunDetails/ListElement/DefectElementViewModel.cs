/*
 * Shows a run defect as its issue key and summary. It can also be created empty or from a
 * description alone, without any RunDefect.
 */
using System;
using XrayCore.Core.Domain.TestRunModels;

namespace XrayCore.ViewModels.Element.TestRunDetails.ListElement
{
    public class DefectElementViewModel: BaseElementViewModel<RunDefect>
    {
        public DefectElementViewModel()
        { }

        public DefectElementViewModel(RunDefect defect)
            :base(defect)
        { }

        public DefectElementViewModel(string description)
        {
            Description = description;
        }

        /// <summary>
        /// Null-conditional, so elements built without content return null instead of throwing.
        /// </summary>
        public Uri IconURL => Content?.IconUrl;

        protected override void UpdateAttributes()
        {
            Title = Content.IssueKey;
            Description = Content.Summary;
        }
    }
}
