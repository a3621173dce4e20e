/*
 * Turns a traceability report requirement into a list element. The element holds the issue key and
 * summary, an absolute icon URL, the workflow status, fix versions, the requirement status and its
 * color, child test elements, and totals of tests, runs and defects. UpdateAttributes derives all
 * of these from Content. The icon is resolved against the endpoint of the current authentication
 * environment. Each test becomes a TraceabilityTestElementViewModel. The header properties are
 * fixed English labels and are not localized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Business.Authentication;


namespace XrayCore.ViewModels.Element
{
	public class TraceabilityRequirementElementViewModel : BaseElementViewModel<TraceabilityReportRequirement>
	{
		private string _iconUrl;
		private string _issueStatus;
		private string _version;
		private int _testsCounter;
		private int _runsCounter;
		private int _defectsCounter;
		private string _requirementStatus;
		private string _requirementColorHex;
		private List<TraceabilityTestElementViewModel> _tests;

		public string IconURL
		{
			get => _iconUrl;
			internal set
			{
				if (string.Equals(_iconUrl, value, StringComparison.Ordinal))
					return;

				_iconUrl = value;
				RaisePropertyChanged();
			}
		}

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

		public string VersionHeader => "Version:";

		public string Version
		{
			get => _version;
			internal set
			{
				if (string.Equals(_version, value, StringComparison.Ordinal))
					return;

				_version = value;
				RaisePropertyChanged();
			}
		}

		public string TestsHeader => "Tests:";

		public int TestsCounter
		{
			get => _testsCounter;
			internal set
			{
				if (_testsCounter == value)
					return;

				_testsCounter = value;
				RaisePropertyChanged();
			}
		}

		public string RunsHeader => "Runs:";

		public int RunsCounter
		{
			get => _runsCounter;
			internal set
			{
				if (_runsCounter == value)
					return;

				_runsCounter = value;
				RaisePropertyChanged();
			}
		}

		public string DefectsHeader => "Defects:";

		public int DefectsCounter
		{
			get => _defectsCounter;
			internal set
			{
				if (_defectsCounter == value)
					return;

				_defectsCounter = value;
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

		/// <summary>
		/// List comparison is by reference, so a notification is raised when a different list is
		/// assigned, not when items inside the same list change.
		/// </summary>
		public List<TraceabilityTestElementViewModel> Tests 
        {
            get => _tests;
            internal set  
            {
                if (object.Equals(_tests, value))
                    return;

				_tests = value;
				RaisePropertyChanged();
            }
        }

		public TraceabilityRequirementElementViewModel(TraceabilityReportRequirement content) : base(content) { }

		protected override void UpdateAttributes()
		{
			Title = Content.IssueKey;
			Description = Content.IssueSummary;

			var auth = App.Container.Resolve<IAuthenticationService>();
			var endpoint = auth.CurrentEnvironment.Endpoint;
			// A relative icon path is resolved against the endpoint base URI, while an icon value
			// that is already an absolute URI is used as it is.
			var url = new Uri(endpoint, Content.IssueIcon);
			IconURL = url.AbsoluteUri;

			IssueStatus = Content.WkfStatusName;
			// Versions are joined with a comma and a space; FixVersions is not null-checked here.
			Version = string.Join(", ", Content.FixVersions.ToArray());
			RequirementStatus = Content.Status;
            // The color is looked up from the status name through FromName rather than taken from
            // the report.
            RequirementColorHex = Core.Domain.TestStatus.RequirementStatus.FromName(Content.Status).ColorHexCode;

            // Null Tests leaves the list null rather than empty.
            Tests = Content.Tests?.Select(arg => new TraceabilityTestElementViewModel(arg)).ToList();

            // Null collections at any level count as zero. Runs and defects are added onto the
            // current counter values: each test adds its run count, each run adds its defects, and
            // each test adds its own TestDefects. For example, starting from zero, two tests with
            // 2 and 1 runs, one run holding 1 defect and one test with 2 test defects give
            // TestsCounter 2, RunsCounter 3 and DefectsCounter 3.
            TestsCounter = Content.Tests?.Count() ?? 0;
            foreach (var test in Content.Tests ?? new List<TraceabilityReportTest>())
            {
                RunsCounter += test.TestRuns?.Count() ?? 0;
                foreach (var run in test.TestRuns ?? new List<TestRun>())
                {
                    DefectsCounter += run.Defects?.Count() ?? 0;
                }
                DefectsCounter += test.TestDefects?.Count ?? 0;
            }
        }
    }
}
