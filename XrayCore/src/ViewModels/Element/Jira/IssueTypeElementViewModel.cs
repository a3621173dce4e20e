/*
 * Wraps a Jira issue type for display, or represents one of the filter entries "Any", "Test Plans
 * only" and "Test Executions only" with fixed English text. UpdateAttributes copies the name,
 * description and icon URL from content. Equality uses the displayed title, description and icon,
 * so a filter entry and a real type with matching text compare as equal.
 */
using System;
using XrayCore.Core.Domain.Jira;

namespace XrayCore.ViewModels.Element.Jira
{
    public class IssueTypeElementViewModel : BaseElementViewModel<IssueType>
    {
        public enum ElementType
        {
            Any,
            TestPlan,
            TestExecution
        }

        public IssueTypeElementViewModel(IssueType content) : base(content)
        {
        }

        /// <summary>
        /// Uses the parameterless base, so no content is attached and only the fixed text below is
        /// shown.
        /// </summary>
        public IssueTypeElementViewModel(ElementType type)
        {
            ContentType = type;
            switch (type)
            {
                case ElementType.Any:
                    {
                        Title = "Any";
                        Description = "Any issue type";
                        break;
                    }
                case ElementType.TestPlan:
                    {
                        Title = "Show Only Test Plans";
                        Description = "Only test plan issues";
                        break;
                    }
                case ElementType.TestExecution:
                    {
                        Title = "Show Only Test Executions";
                        Description = "Only test execution issues";
                        break;
                    }
            }
        }

        private ElementType _ContentType;

        private string _IconUrl;
        public ElementType ContentType { get => _ContentType; internal set => Set(ref _ContentType, value); }

        public string IconUrl { get => _IconUrl; internal set => Set(ref _IconUrl, value, StringComparison.Ordinal); }

        /// <summary>
        /// Also copies the icon URL, spelled IconURL on the domain type.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            Description = Content.Description;
            IconUrl = Content.IconURL;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is IssueTypeElementViewModel item)) return false;

            // ContentType is not compared, so the filter kind does not affect equality.
            return item.Title == this.Title && item.Description == this.Description && item.IconUrl == this.IconUrl;
        }
        public override int GetHashCode() => base.GetHashCode();
    }
}
