/*
 * Shows one test from an execution report, with its total run count and one child element per
 * status that has at least one run. The report element takes a preprocessed status list at
 * construction, sets Content itself and calls UpdateAttributes, which builds the
 * ExecutionStatusElementViewModel children. Each child copies name, color, count and percentage
 * from its Status and also holds the parent's total.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain;

#endregion

namespace XrayCore.ViewModels.Element
{
    /// <summary>
    /// View model for displaying the execution report of a test.
    /// </summary>
    public class TestExecutionReportElementViewModel : BaseElementViewModel<ExecutionReportTest>
    {
        #region Public Properties

        public long TotalRunCount
        {
            get => totalRunCount;
            internal set { if (totalRunCount != value) { totalRunCount = value; RaisePropertyChanged(); } }
        }

        /// <summary>
        /// Replaced as a whole array. The setter also raises StatusCountMessage, whose text depends
        /// on Statuses.
        /// </summary>
        public ExecutionStatusElementViewModel[] Statuses 
        { 
            get => statuses; 
            internal set 
            { 
                // Object.Equals on arrays compares references, so each rebuild in UpdateAttributes
                // counts as a change even when the contents match.
                if (!Object.Equals(statuses, value)) 
                { 
                    statuses = value; 
                    RaisePropertyChanged(nameof(StatusCountMessage));
                    RaisePropertyChanged(); 
                }
            }
        }
        /// <summary>
        /// Counts status entries, not runs: three statuses with runs give "3 Tests", and a null
        /// array gives "0 Tests".
        /// </summary>
        public string StatusCountMessage => $"{Statuses?.Length ?? 0} Tests";

        #endregion

        #region Constructor

        /// <summary>
        /// Goes through the base parameterless constructor. Content and ProcessedStatus are set
        /// before UpdateAttributes is called, because UpdateAttributes reads ProcessedStatus.
        /// </summary>
        public TestExecutionReportElementViewModel (ExecutionReportTest content, List<Status> processedStatus)
        {
            Content = content;
            ProcessedStatus = processedStatus;
            UpdateAttributes();
        }

        #endregion

        #region Protected Methods

        protected override void UpdateAttributes()
        {
            Title = Content?.IssueKey;
            Description = Content?.IssueSummary;
            TotalRunCount = Content.TotalCount;
            // Drops statuses with a zero count and gives each remaining one TotalRunCount, so
            // counts 4, 0 and 2 produce two children.
            Statuses = ProcessedStatus
                .Where((arg) => arg.Count > 0)
                .Select((status) => new ExecutionStatusElementViewModel(status, TotalRunCount))
                .ToArray();
        }

        private readonly List<Status> ProcessedStatus;
        private long totalRunCount;
        private ExecutionStatusElementViewModel[] statuses;
        #endregion
    }

    public class ExecutionStatusElementViewModel : BaseElementViewModel<Status>
    {
        #region Public Properties

        public string ColorHex
        {
            get => colorHex;
            protected set { if (!String.Equals(colorHex, value)) { colorHex = value; RaisePropertyChanged(); } }
        }

        public int Count
        {
            get => count;
            protected set { if (count != value) { count = value; RaisePropertyChanged(); } }
        }

        public long TotalCount
        {
            get => totalCount;
            protected set { if (totalCount != value) { totalCount = value; RaisePropertyChanged(); } }
        }

        public float Percentage
        {
            get => percentage;
            protected set { if (percentage != value) { percentage = value; RaisePropertyChanged(); } }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// TotalCount comes from the caller, not from Content, and UpdateAttributes never changes
        /// it.
        /// </summary>
        public ExecutionStatusElementViewModel(Status content, long totalCount) : base(content)
        {
            TotalCount = totalCount;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Takes the name and color from Content.TestStatus, and the count and percentage from the
        /// Status itself.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content.TestStatus.Name;
            ColorHex = Content.TestStatus.ColorHexCode;
            Count = Content.Count;
            Percentage = Content.Percentage;
        }

        #endregion

        #region Private Properties

        private string colorHex;
        private int count;
        private long totalCount;
        private float percentage;

        #endregion
    }
}
