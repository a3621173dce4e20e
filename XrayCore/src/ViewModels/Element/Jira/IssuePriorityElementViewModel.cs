/*
 * Exposes an IssuePriority's name, description, icon address and color code as change-notifying
 * properties for display. UpdateAttributes copies the four values from Content, while the
 * constructor only passes the content to the base class. Equality compares those four displayed
 * values, and hashing is left to the base class.
 */
using System;
using XrayCore.Core.Domain.Jira;

namespace XrayCore.ViewModels.Element.Jira
{
    public class IssuePriorityElementViewModel: BaseElementViewModel<IssuePriority>
    {
        string iconUrl;
        public string IconUrl
        {
            get { return iconUrl; }
            internal set
            {
                if (string.Equals(iconUrl, value, System.StringComparison.Ordinal))
                    return;

                iconUrl = value;
                RaisePropertyChanged(nameof(IconUrl));
            }
        }

        string colorHexCode;
        public string ColorHexCode
        {
            get { return colorHexCode; }
            internal set
            {
                if (string.Equals(colorHexCode, value, System.StringComparison.Ordinal))
                    return;

                colorHexCode = value;
                RaisePropertyChanged(nameof(ColorHexCode));
            }
        }

        public IssuePriorityElementViewModel(IssuePriority content)
            : base(content)
        { }

        /// <summary>
        /// Name becomes Title and Description becomes the inherited Description. IconURL and
        /// ColorHexCode are copied as they are.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            Description = Content.Description;
            IconUrl = Content.IconURL;
            ColorHexCode = Content.ColorHexCode;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is IssuePriorityElementViewModel that))
                return false;

            // String == compares ordinally, so values that differ only in case count as different.
            return that.Title == this.Title && that.Description == this.Description && that.IconUrl == this.IconUrl && that.ColorHexCode == this.ColorHexCode;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
