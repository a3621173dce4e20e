/*
 * Defines Report, a plain holder of a report type with its name and description text, and a list
 * element that shows that name and description.
 */
using System;
namespace XrayCore.ViewModels.Element
{
    public class Report
    {
        /// <summary>
        /// Overall and ByVersion share Coverage's value and Execution shares Test's, so at run time
        /// they cannot be told apart and compare equal.
        /// </summary>
        public enum ReportType { Coverage, Test, Traceability, Overall = Coverage, Execution = Test, ByVersion = Coverage }

        public Report(ReportType type, String name, String description)
        {
            Name = name;
            Description = description;
            Type = type;
        }

        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public ReportType Type { get; internal set; }
    }

    public class ReportTypeElementViewModel : BaseElementViewModel<Report>
    {
        #region Constructor

        public ReportTypeElementViewModel(Report content) : base(content) { }

        #endregion

        #region Protected Methods

        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            Description = Content.Description;
        }

        #endregion
    }
}
