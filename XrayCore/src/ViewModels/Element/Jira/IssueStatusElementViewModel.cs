/*
 * Wraps a Jira issue status for display, or represents an "Any" choice that has optional custom
 * text. Real content sets the title from the status name, the description from its category name,
 * and the icon URL. ContentType tells real statuses apart from the "Any" entry, and SetContent
 * resets it to Specific.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;

namespace XrayCore.ViewModels.Element.Jira
{
    public class IssueStatusElementViewModel : BaseElementViewModel<IssueStatus>
    {
        public enum ElementType
        {
            Specific,
            Any
        }

        public IssueStatusElementViewModel(IssueStatus content) : base(content)
        {
            Title = content.Name;
            Description = content.StatusCategory.Name;
            IconUrl = content.IconUrl;
            ContentType = ElementType.Specific;
        }

        /// <summary>
        /// Nulls are passed to the base as empty strings, while the Any case below applies its own
        /// defaults for null arguments.
        /// </summary>
        public IssueStatusElementViewModel(ElementType type, string title = default, string description = default) : base(title ?? string.Empty, description ?? string.Empty)
        {
            ContentType = type;

            switch (type)
            {
                case ElementType.Any:
                    {
                        Title = title ?? "Any";
                        Description = description ?? "Any issue status";
                        break;
                    }
                case ElementType.Specific:
                    {
                        // Specific must come from an IssueStatus, so this constructor refuses it.
                        throw new ArgumentException("Specific Element View Model should only be used with associated Data structure");
                    }
            }
        }

        private ElementType _ContentType;

        private string _IconUrl;
        public ElementType ContentType { get => _ContentType; internal set => Set(ref _ContentType, value); }

        public string IconUrl { get => _IconUrl; internal set => Set(ref _IconUrl, value, StringComparison.Ordinal); }

        public override void SetContent(IssueStatus content)
        {
            base.SetContent(content);
            ContentType = ElementType.Specific;
        }

        /// <summary>
        /// Refreshes only title and description. The icon URL is set in the content constructor,
        /// not here.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            Description = Content.StatusCategory.Name;
        }
    }
}
