/*
 * Shows a run defect in a traceability view as its issue key, summary and status name, with a
 * fixed "Status:" label beside the status. UpdateAttributes copies these values from Content.
 */
using System;
using XrayCore.Core.Domain.TestRunModels;

namespace XrayCore.ViewModels.Element
{
    public class TraceabilityDefectElementViewModel: BaseElementViewModel<RunDefect>
    {
        /// <summary>
        /// A fixed English label, not taken from localization.
        /// </summary>
        public string IssueStatusHeader => "Status:";
        string issueStatus;
        public string IssueStatus
        {
            get { return issueStatus; }
            internal set
            {
                if (string.Equals(issueStatus, value, StringComparison.Ordinal))
                    return;

                issueStatus = value;
                RaisePropertyChanged(nameof(IssueStatus));
            }
        }

        public TraceabilityDefectElementViewModel(RunDefect content) : base(content)
        {
        }

        protected override void UpdateAttributes()
        {
            Title = Content.IssueKey;
            Description = Content.Summary;
            IssueStatus = Content.StatusName; 
        }
    }
}
