/*
 * Presents a test run in a traceability view: execution key, test summary, status with color, fix
 * versions, environments, executor, finish date and its defects. UpdateAttributes flattens the
 * version and environment collections into comma-separated strings and wraps each RunDefect in a
 * TraceabilityDefectElementViewModel. The executor and finish date are assigned only when the run
 * has a finish time. Most displayed values have a paired constant header label.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using XrayCore.Core.Domain;

namespace XrayCore.ViewModels.Element
{
    public class TraceabilityTestRunElementViewModel: BaseElementViewModel<TestRun>
    {
        /// <summary>
        /// The header labels are fixed English strings rather than localized text.
        /// </summary>
        public string VersionHeader => "Version:";
        string version;
        public string Version {
            get { return version; }
            internal set
            {
                if (string.Equals(version, value, StringComparison.Ordinal))
                    return;
                
                version = value;
                RaisePropertyChanged(nameof(Version));
            }
        }

        public string ExecutedHeader => "Executed by:";
        string user;
        public string User {
            get { return user; }
            internal set
            {
                if (string.Equals(user, value, StringComparison.Ordinal))
                    return;

                user = value;
                RaisePropertyChanged(nameof(User));
            }
        }

        public string FinishedHeader => "Finished:";
        string finishDate;
        public string FinishDate
        {
            get { return finishDate; }
            internal set
            {
                if (string.Equals(finishDate, value, StringComparison.Ordinal))
                    return;

                finishDate = value;
                RaisePropertyChanged(nameof(FinishDate));
            }
        }

        public string EnvironmentHeader => "Environment:";
        string environment;
        public string Environment
        {
            get { return environment; }
            internal set
            {
                if (string.Equals(environment, value, StringComparison.Ordinal))
                    return;

                environment = value;
                RaisePropertyChanged(nameof(Environment));
            }
        }

        string status;
        public string Status
        {
            get { return status; }
            internal set
            {
                if (string.Equals(status, value, StringComparison.Ordinal))
                    return;

                status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        string colorHex;
        public string StatusColorHex
        {
            get { return colorHex; }
            internal set
            {
                if (string.Equals(colorHex, value, StringComparison.Ordinal))
                    return;

                colorHex = value;
                RaisePropertyChanged(nameof(StatusColorHex));
            }
        }

        List<TraceabilityDefectElementViewModel> defects;
        /// <summary>
        /// Rebuilt as a new list on each UpdateAttributes, so the reference-based guard raises a
        /// change every time unless both the old and new values are null.
        /// </summary>
        public List<TraceabilityDefectElementViewModel> Defects {
            get { return defects; }
            internal set
            {
                if (Equals(defects, value))
                    return;

                defects = value;
                RaisePropertyChanged(nameof(Defects));
            }
        }

        public TraceabilityTestRunElementViewModel(TestRun content) : base(content)
        {
            
        }

        protected override void UpdateAttributes()
        {
            Title = Content.TestExecKey;
            Description = Content.TestSummary;
            Status = Content.Status;
            StatusColorHex = Content.ColorHex;

            // A null FixVersions gives an empty string; versions named A and B give "A, B".
            Version = string.Join(", ", Content.FixVersions?.Select(v => v.Name) ?? new List<string>());
            // A null TestEnvironments array gives an empty string instead of throwing.
            Environment = string.Join(", ", Content.TestEnvironments ?? new string[0]);

            // For an unfinished run, User and FinishDate are not touched, so they keep any earlier
            // values, which are null at first.
            if (Content.FinishedOn != null)
            {
                User = Content.ExecutedBy;
                // Formats as year-month-day with a trailing space and drops the time of day.
                FinishDate = Content.FinishedOn.Value.ToString("yyyy-MM-dd ");
            }

            // When Content.Defects is null, the Defects property stays null rather than becoming
            // an empty list.
            var defects = Content.Defects?.Select(arg => new TraceabilityDefectElementViewModel(arg)).ToList();
            Defects = defects;
        }
    }
}
