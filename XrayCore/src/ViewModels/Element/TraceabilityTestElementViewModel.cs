/*
 * Turns one test from a traceability report into a nested list element. The element carries the
 * test key as title, the summary as description, the workflow status, the requirement status name
 * and color, and child elements for its runs and defects. UpdateAttributes builds these from
 * Content. The string setters notify only on an ordinal change, and the collection setters notify
 * only when a different list instance is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain;


namespace XrayCore.ViewModels.Element
{
    public class TraceabilityTestElementViewModel : BaseElementViewModel<TraceabilityReportTest>
	{
		private string _issueStatus;
		private string _requirementStatus;
		private string _requirementColorHex;
		private List<TraceabilityTestRunElementViewModel> _testRuns;
		private List<TraceabilityDefectElementViewModel> _testDefects;

		public string IssueStatusHeader => "Status:";

		public string IssueStatus
		{
			get => _issueStatus;
			internal set
			{
				if (string.Equals(_issueStatus, value, StringComparison.Ordinal))
					return;

				_issueStatus = value;
				RaisePropertyChanged();
			}
		}

		public string RequirementStatus
		{
			get => _requirementStatus;
			internal set
			{
				if (string.Equals(_requirementStatus, value, StringComparison.Ordinal))
					return;

				_requirementStatus = value;
				RaisePropertyChanged();
			}
		}

		public string RequirementColorHex
		{
			get => _requirementColorHex;
			internal set
			{
				if (string.Equals(_requirementColorHex, value, StringComparison.Ordinal))
					return;

				_requirementColorHex = value;
				RaisePropertyChanged();
			}
		}

		public List<TraceabilityTestRunElementViewModel> TestRuns 
        {
            get => _testRuns;
            internal set  
            {
                if (object.Equals(_testRuns, value))
                    return;

				_testRuns = value;
				RaisePropertyChanged();
            }
        }

		public List<TraceabilityDefectElementViewModel> TestDefects
		{
			get => _testDefects;
			internal set
			{
				if (object.Equals(_testDefects, value))
					return;

				_testDefects = value;
				RaisePropertyChanged();
			}
		}

		public TraceabilityTestElementViewModel(TraceabilityReportTest content) : base(content) { }

		protected override void UpdateAttributes()
		{
			Title = Content.Key;
			Description = Content.Summary;
			IssueStatus = Content.WkfStatusName;
            // Both the color and the name come from Status, which is not null-checked.
            RequirementColorHex = Content.Status.ColorHexCode;
            RequirementStatus = Content.Status.Name;

            // Null TestRuns or TestDefects leave the matching list null rather than empty; each
            // item gets its own child element.
            TestRuns = Content.TestRuns?.Select(arg => new TraceabilityTestRunElementViewModel(arg)).ToList();
			TestDefects = Content.TestDefects?.Select(arg => new TraceabilityDefectElementViewModel(arg)).ToList();
        }
    }
}
