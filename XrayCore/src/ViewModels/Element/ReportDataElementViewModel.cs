/*
 * Presents report data as a list element. The title is the project key followed by a localized
 * project heading. The description is a localized prefix chosen by report type, followed by the
 * test plan key, version name or no-selection text in parentheses. Environment and fix version
 * values are turned into display strings, with fallbacks when they are missing.
 * DidTapFavoriteButton is an action for the view to invoke; nothing in this class calls it.
 */
#region Using Directives

using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;

#endregion

namespace XrayCore.ViewModels.Element
{
    public class ReportDataElementViewModel : BaseElementViewModel<ReportData>
    {
        #region Public Properties

        public Action DidTapFavoriteButton;
        #endregion

        #region Constructor

        public ReportDataElementViewModel(ReportData content) : base(content)
        {

        }

        #endregion

        #region Interface Properties (Bindable)

        /// <summary>
        /// Joins the localized prefix and the project name with a space; Content and its Project
        /// must be set.
        /// </summary>
        public string ProjectTitle
        {
            get
            {
                string pretitle = _localizationService.GetTextFor(LC.Coverage_Title_PreFix);
                return pretitle + " " + Content.Project.Name;
            }
        }

        public string VersionTitle
        {
            get
            {
                var subtitle_prefix = "";
                // Coverage and Traceability share one prefix. Overall and ByVersion have the same
                // value as Coverage, and Execution the same as Test, so they take the same
                // branches.
                switch (Content.ReportType)
                {
                    case Report.ReportType.Coverage:
                        subtitle_prefix = _localizationService.GetTextFor(LC.Coverage_SubTitle_PreFix);
                        break;
                    case Report.ReportType.Test:
                        subtitle_prefix = _localizationService.GetTextFor(LC.ExecutionCoverage_SubTitle_PreFix);
                        break;
                    case Report.ReportType.Traceability:
                        subtitle_prefix = _localizationService.GetTextFor(LC.Coverage_SubTitle_PreFix);
                        break;
                }

                // A test plan takes precedence over a version. A plan gives its key, otherwise a
                // version gives its name, otherwise the localized no-selection text is used; the
                // result then goes inside parentheses after the prefix.
                var keyVersion = Content?.TestPlan != default(TestPlan) ? Content.TestPlan.Key : Content?.Version != default(ProjectVersion) ? Content.Version.Name : _localizationService.GetTextFor(LC.Listing_Version_No_Selection);

                return subtitle_prefix + " (" + keyVersion + ")";

            }
        }

        public string EnvironmentTitle => "Environment:";

        /// <summary>
        /// Covers three cases: null gives "All Environments", an empty string gives "Empty", and
        /// any other value is shown as it is.
        /// </summary>
        public string Environment => Content?.Environment != default(string) ? String.IsNullOrEmpty(Content.Environment) ? "Empty" : Content.Environment : "All Environments";

        public string FixVersionTitle => "Fix Version:";

        /// <summary>
        /// A missing fix version shows as "All".
        /// </summary>
        public string FixVersion => Content?.FixVersion != default(ProjectVersion) ? Content.FixVersion.Name : "All";

        #endregion

        #region Protected Methods

        /// <summary>
        /// Joins the project key and ProjectTitle with " - ", so key ABC gives "ABC - " followed by
        /// the localized prefix and the project name.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content.Project.Key + " - " + ProjectTitle;
            Description = VersionTitle;
        }

        #endregion
    }
}
