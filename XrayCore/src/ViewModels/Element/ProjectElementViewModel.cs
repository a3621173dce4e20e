/*
 * Wraps a Project as a list element, with its key as the title and its name as the description,
 * and exposes the project icon for binding. The favorite state is read from the project repository
 * resolved from the app container on each access. IgnoreFavorite holds the constructor flag, which
 * defaults to true. Two elements are equal when title, description and icon URL match, and
 * GetHashCode combines the same three values.
 */
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Repository;

namespace XrayCore.ViewModels.Element
{
    public class ProjectElementViewModel : BaseElementViewModel<Project>
    {
        #region Public Properties

        /// <summary>
        /// Asks the repository on every read, so it reflects the repository's current state.
        /// </summary>
        public bool IsFavorite => projectRepo.IsFavorite(Content);
        public readonly bool IgnoreFavorite;

        #endregion

        #region Injected Properties 

        private readonly IAuthenticationService _authenticationService = App.Container.Resolve<IAuthenticationService>();
        private readonly IProjectRepository projectRepo = App.Container.Resolve<IProjectRepository>();

        #endregion

        #region Constructors

        public ProjectElementViewModel(Project content, bool ignoreFavorite = true) : base(content)
        {
            IgnoreFavorite = ignoreFavorite;
        }

        /// <summary>
        /// Form without content; here IgnoreFavorite stays false, unlike the default of true in the
        /// content constructor.
        /// </summary>
        public ProjectElementViewModel(string title, string description) : base(title, description) { }

        #endregion

        #region Interface Properties (Bindable)

        public string IconURL => Content?.IconURL;

        #endregion

        #region Protected Methods

        protected override void UpdateAttributes()
        {
            Title = Content.Key;
            Description = Content.Name;
        }

        #endregion


        #region Core logic overrides

        /// <summary>
        /// Compares displayed values, not Project instances, so wrappers of different projects with
        /// the same key, name and icon are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var new_project = obj as ProjectElementViewModel;
            if (new_project == null) return false;
            return new_project.Title == Title && new_project.Description == Description && new_project.IconURL == IconURL;
        }

        #region GetHashCode auto-generated - Don't MODIFY

        /// <summary>
        /// Derived from the same fields that Equals compares: Title, Description and IconURL.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies and adds with seeds 17 and 23. Unchecked lets the product wrap
                // instead of throwing on overflow, and a null field adds 0.
                int hash = 17;
                hash = hash * 23 + (Title?.GetHashCode() ?? 0);
                hash = hash * 23 + (Description?.GetHashCode() ?? 0);
                hash = hash * 23 + (IconURL?.GetHashCode() ?? 0);
                return hash;
            }
        }

        #endregion
        #endregion


    }
}
