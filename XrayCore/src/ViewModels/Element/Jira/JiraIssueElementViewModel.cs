/*
 * Wraps a Jira issue for display in a list. The issue key is the title and the summary is the
 * description, along with the issue icon and the requirement coverage status name and colour. The
 * requirement fields are null when the issue has no requirement status. Equality needs matching
 * text and the same Content under the == operator.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;

namespace XrayCore.ViewModels.Element.Jira
{
    public class JiraIssueElementViewModel : BaseElementViewModel<JiraIssue>
    {
        public JiraIssueElementViewModel(JiraIssue content) : base(content)
        {

        }
        private string _IconURL;

        private string _RequirementName;

        private string _RequirementColorHex;
        public string IconURL { get => _IconURL; internal set => Set(ref _IconURL, value, StringComparison.Ordinal); }

        /// <summary>
        /// Looked up from the localization service on every read, never stored.
        /// </summary>
        public string RequirementStatusHeader => _localizationService.GetTextFor(Core.Services.Implementations.Localization.LC.JiraIssue_Coverage_Requriement_Status_Header);

        public string RequirementName { get => _RequirementName; internal set => Set(ref _RequirementName, value, StringComparison.Ordinal); }

        public string RequirementColorHex { get => _RequirementColorHex; internal set => Set(ref _RequirementColorHex, value, StringComparison.Ordinal); }
       

        protected override void UpdateAttributes()
        {
            Title = Content.Key;
            Description = Content.Summary;
            // The null-conditional leaves both requirement fields null for issues without a
            // requirement status.
            RequirementName = Content.RequirementStatus?.Name;
            RequirementColorHex = Content.RequirementStatus?.ColorHexCode;
            IconURL = Content.IconUrl;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is JiraIssueElementViewModel item)) return false;

            // Content is compared with ==, so for JiraIssue this is reference equality unless that
            // type overloads the operator.
            return item.Title == this.Title && item.Description == this.Description && item.Content == this.Content;
        }
        public override int GetHashCode() => base.GetHashCode();
    }

}
