/*
 * Shows a project version as a list element, or one of the synthetic entries Any and None, which
 * carry fixed or localized texts instead of a version. For a real version, the title is the
 * version name and the description is the owning project's key and name, looked up in the project
 * repository's LocalQuery. SetContent resets the kind to Specific, so an element reused for a real
 * version no longer reports a synthetic type. Equality compares only title and description.
 */
#region Using Directives

using System;
using System.Linq;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;

#endregion

namespace XrayCore.ViewModels.Element
{
    /// <summary>
    /// View model for displaying a project version.
    /// </summary>
    public class ProjectVersionElementViewModel : BaseElementViewModel<ProjectVersion>
    {
        #region Public Enum

        public enum GroupType { Specific, Any, None }

        #endregion

        #region Public Properties

        private GroupType versionElementType;

        public GroupType VersionElementType
        {
            get => versionElementType;
            internal set { if (versionElementType != value) { versionElementType = value; RaisePropertyChanged(); } }
        }

        #endregion

        #region Constructor

        public ProjectVersionElementViewModel(ProjectVersion content) : base(content)
        {
            VersionElementType = GroupType.Specific;
        }

        /// <summary>
        /// Any falls back to fixed English texts, while None falls back to localized texts; a given
        /// title or description overrides either. Specific is refused because it needs a
        /// ProjectVersion.
        /// </summary>
        public ProjectVersionElementViewModel(GroupType elementType, string title = null, string description = null) : base(title ?? String.Empty, description ?? String.Empty)
        {
            VersionElementType = elementType;
            switch (elementType)
            {
                case GroupType.Any:
                    Title = title ?? "All";
                    Description = description ?? "All issue regardless of project version";
                    break;
                case GroupType.None:
                    Title = title ?? _localizationService.GetTextFor(LC.Listing_Version_No_Selection);
                    Description = description ?? _localizationService.GetTextFor(LC.Listing_Version_Tester_No_Selection_Description);
                    break;
                case GroupType.Specific:
                    throw new ArgumentException("Specific Element View Model should only be used with associated Data structure");
            }

        }

        #endregion

        #region Interface Properties (Bindable)


        /// <summary>
        /// Content set later always makes the element Specific, even if it was built as Any or
        /// None.
        /// </summary>
        public override void SetContent(ProjectVersion content)
        {
            base.SetContent(content);
            VersionElementType = GroupType.Specific;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The Property Title and Description are calculated using the fields of the Content Element
        /// If Content changes, Title and Description must change accordingly.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content?.Name;
            var projectId = Content?.ProjectId;
            // Searches LocalQuery only. A version whose project is not found there gets an empty
            // description. A project with key ABC and name Demo gives "ABC - Demo".
            var proj = projRepo.LocalQuery.Where(project => project.Id == projectId).FirstOrDefault();
            if (proj == null)
            {
                Description = string.Empty;
                return;
            }
            Description = proj?.Key + " - " + proj?.Name;
        }

        #endregion

        #region Local Properties

        /// <summary>
        /// Resolved from the app container in a field initializer. Such initializers run before the
        /// base constructor, so the field is set even if base construction calls UpdateAttributes.
        /// </summary>
        private readonly IProjectRepository projRepo = App.Container.Resolve<IProjectRepository>();

        #endregion

        #region Core logic overrides

        /// <summary>
        /// Elements match on the displayed title and description only; VersionElementType is not
        /// compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var new_project_version = obj as ProjectVersionElementViewModel;
            if (new_project_version == null) return false;
            return new_project_version.Title == Title && new_project_version.Description == Description;
        }

        #region GetHashCode auto-generated - Don't MODIFY

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #endregion

    }
}
