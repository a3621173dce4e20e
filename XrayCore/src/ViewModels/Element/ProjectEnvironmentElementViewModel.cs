/*
 * Shows a project environment name as a list element, or one of two synthetic entries of type All
 * or Empty that carry a default title instead of content. ElementType says which kind an instance
 * is. The string constructor always produces Specific, and the typed constructor refuses Specific.
 */
#region Using Directives

using System;
using XrayCore.Core.Domain;

#endregion

namespace XrayCore.ViewModels.Element
{
    /// <summary>
    /// View model for displaying a project environment.
    /// </summary>
    public class ProjectEnvironmentElementViewModel : BaseElementViewModel<string>
    {
        #region Public Enum

        /// <summary>
        /// Specific is a real environment taken from content; All and Empty are built only by the
        /// typed constructor.
        /// </summary>
        public enum GroupType { Specific, All, Empty }

        #endregion

        #region Public Properties

        public GroupType ElementType
        {
            get => elementType;
            internal set { if (elementType != value) { elementType = value; RaisePropertyChanged(); } }
        }

        #endregion

        #region Constructor

        public ProjectEnvironmentElementViewModel(string content) : base(content)
        {
            ElementType = GroupType.Specific;
        }
        /// <summary>
        /// Passes empty strings rather than nulls to the base. The title default depends on the
        /// type, so GroupType.All with no title shows "All Environments".
        /// </summary>
        public ProjectEnvironmentElementViewModel(GroupType elementType, string title = null, string description = null) : base(title ?? String.Empty, description ?? String.Empty)
        {
            ElementType = elementType;
            switch (elementType)
            {
                case GroupType.All:
                    Title = title ?? "All Environments";
                    break;
                case GroupType.Empty:
                    Title = title ?? "Empty";
                    break;
                case GroupType.Specific:
                    // Refused because a Specific element needs an environment string, which only
                    // the other constructor accepts.
                    throw new ArgumentException("Specific Element View Model should only be used with associated Data structure");
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The environment string itself becomes the title; no description is set here.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content;
        }

        #endregion

        #region Private Properties

        private GroupType elementType;

        #endregion
    }
}
