using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// One defect linked to a test run: summary, description and attachments, loaded from Jira by
    /// the defect's issue key.
    /// </summary>
    public class DefectViewModel : BaseIssueDetailViewModel
    {
        private DefectNavigation Context;

        public override string SummaryTitle => _localizationService.GetTextFor(LC.Defect_Title_Summary);
        public override string DescriptionTitle => _localizationService.GetTextFor(LC.Defect_Title_Description);
        public override string AttachmentsTitle => _localizationService.GetTextFor(LC.Defect_Title_Attachments);

        protected override string IssueKey => Context?.Defect?.IssueKey;

        /// <summary>
        /// A different defect is shown from the bundle at once (key and summary); the screen loads
        /// the rest when it opens.
        /// </summary>
        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);

            if (bundle == null)
            {
                Context = null;
            }
            else if (bundle is DefectNavigation navigation && Context != navigation)
            {
                Context = navigation;
                ShowIssue(navigation.Defect?.IssueKey, navigation.Defect?.Summary, null, null);
            }
        }
    }
}
