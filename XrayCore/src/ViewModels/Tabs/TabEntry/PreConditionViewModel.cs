using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// One pre-condition of a test: summary, description and attachments, loaded from Jira.
    /// </summary>
    public class PreConditionViewModel : BaseIssueDetailViewModel
    {
        private PreConditionNavigation Context;

        public override string SummaryTitle => _localizationService.GetTextFor(LC.PreCondition_Title_Summary);
        public override string DescriptionTitle => _localizationService.GetTextFor(LC.PreCondition_Title_Description);
        public override string AttachmentsTitle => _localizationService.GetTextFor(LC.PreCondition_Title_Attachments);

        protected override string IssueKey => Context?.PreCondition?.Key;

        /// <summary>
        /// A different pre-condition is shown from the bundle at once; the screen loads it when it
        /// opens.
        /// </summary>
        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);

            if (bundle == null)
            {
                Context = null;
            }
            else if (bundle is PreConditionNavigation navigation && Context != navigation)
            {
                Context = navigation;
                var preCondition = navigation.PreCondition;
                ShowIssue(preCondition?.Key, preCondition?.Summary, preCondition?.Description, preCondition?.Attachments);
            }
        }
    }
}
