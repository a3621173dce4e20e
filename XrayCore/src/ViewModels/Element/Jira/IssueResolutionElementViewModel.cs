/*
 * Wraps a Jira issue resolution for display, or stands in for the two pseudo-choices "Unresolved"
 * and "Any" with localized title and description. The constructor that takes content leaves
 * ResolutionType at its default of Specific, and SetContent resets it to Specific whenever real
 * content is assigned. The group constructor rejects Specific, because that case needs real data.
 * Equality compares displayed text and group type, not content.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;

namespace XrayCore.ViewModels.Element.Jira
{
    public class IssueResolutionElementViewModel : BaseElementViewModel<IssueResolution>
    {
        public enum GroupType
        {
            Specific,
            Unresolved,
            Any
        }

        public IssueResolutionElementViewModel(IssueResolution content) : base(content)
        {

        }

        /// <summary>
        /// The base is given empty title and description, which the switch then replaces with
        /// localized text for the pseudo-choice.
        /// </summary>
        public IssueResolutionElementViewModel(GroupType resolutionType) : base(string.Empty, string.Empty)
        {
            ResolutionType = resolutionType;
            switch (resolutionType)
            {
                case GroupType.Unresolved:
                    {
                        Title = _localizationService.GetTextFor(Core.Services.Implementations.Localization.LC.Issue_Resolution_Unresolved);
                        Description = _localizationService.GetTextFor(Core.Services.Implementations.Localization.LC.Issue_Resolution_Description_Unresolved);
                        break;
                    }
                case GroupType.Any:
                    {
                        Title = _localizationService.GetTextFor(Core.Services.Implementations.Localization.LC.Issue_Resolution_ALL);
                        // "Any" uses the same localized text for both title and description.
                        Description = _localizationService.GetTextFor(Core.Services.Implementations.Localization.LC.Issue_Resolution_ALL);
                        break;
                    }
                case GroupType.Specific:
                    {
                        throw new ArgumentException("Specific Element View Model should only be used with associated Data structure");
                    }
            }
        }
        private GroupType _ResolutionType;


        public GroupType ResolutionType { get { return _ResolutionType; } internal set => Set(ref _ResolutionType, value); }

        /// <summary>
        /// Marks the element as a real resolution once content is assigned, even if it was built as
        /// a pseudo-choice.
        /// </summary>
        public override void SetContent(IssueResolution content)
        {
            base.SetContent(content);
            ResolutionType = GroupType.Specific;
        }


        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            Description = Content.Description;
        }
        public override bool Equals(object obj)
        {
            if (!(obj is IssueResolutionElementViewModel item)) return false;

            // Two elements with the same text but different groups, such as a real resolution
            // named like the Unresolved entry, are not equal.
            return item.Title == this.Title && item.Description == this.Description && item.ResolutionType == this.ResolutionType;
        }
        public override int GetHashCode() => base.GetHashCode();
    }
}
