/*
 * ProjectVersion represents a Jira project version with name, key, id, description, owning project
 * id and plan ids. The FromDTO overloads build it from a full version DTO or a version reference;
 * the reference carries no project id. Equals, the operators and GetHashCode are kept consistent
 * through the shared Id field.
 */
using XrayCore.Core.Services.Implementations.Web.Response.DTO.ProjectVersion;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain
{
    public class ProjectVersion
    {
        /// <summary>
        /// Kept non-null: assigning null stores an empty array instead.
        /// </summary>
        private string[] _planIds;

        public ProjectVersion(string name, string key, int id, string description, int projectId , string[] planIds = null)
        {
            Name = name;
            Description = description;
            Id = id;
            Key = key;
            ProjectId = projectId;
            PlanIds = planIds;
        }

        /// <summary>
        /// Reads project.Id immediately, so a null project throws.
        /// </summary>
        public ProjectVersion(string name, string key, int id, string description, Project project, string[] planIds = null)
            : this(name, key, id, description, project.Id, planIds)
        {

        }

        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string Key { get; internal set; }
        public int Id { get; internal set; }
        public string[] PlanIds
        {
            get => _planIds;
            set
            {
                _planIds = value ?? new string[0];
            }
        }
        public int ProjectId { get; internal set; }

        public bool MatchString(string textConstraint)
        {
            var nameMatch = Name.KeepString(textConstraint);
            var keyMatch = Key.KeepString(textConstraint);
            var idMatch = Id.ToString().KeepString(textConstraint);
            var descriptionMatch = Description.KeepString(textConstraint);

            return nameMatch | keyMatch | idMatch | descriptionMatch;
        }


        /// <summary>
        /// Key is the id rendered as text, and ProjectId comes from the DTO.
        /// </summary>
        public static ProjectVersion FromDTO(ProjectVersionDTO dto)
        {
            var versionId = dto.Id;
            return new ProjectVersion(dto.Name, dto.Id.ToString(), versionId, dto.Desecription, dto.ProjectId);
        }

        /// <summary>
        /// Reference DTOs give no project id, so ProjectId is set to -1. Versions mapped this way,
        /// as in Defect.FromDTO, carry -1.
        /// </summary>
        public static ProjectVersion FromDTO(Services.Implementations.Web.Response.DTO.ProjectVersionReferenceDTO dto)
        {
            var versionId = dto.Id;
            return new ProjectVersion(dto.Name, dto.Id.ToString(), versionId, dto.Desecription, -1);
        }

        /// <summary>
        /// ProjectId and PlanIds are ignored, so the same version from either FromDTO overload
        /// compares equal when name, description, key and id match.
        /// </summary>
        public override bool Equals(object obj)
        {
            var version = obj as ProjectVersion;
            if (version is null) return false;
            return version.Name == Name && version.Description == Description
                && version.Key == Key && version.Id == Id;
        }

        /// <summary>
        /// Handles null on either side by calling Equals on whichever side is non-null. Two nulls
        /// are not unequal.
        /// </summary>
        public static bool operator !=(ProjectVersion one, ProjectVersion two)
        {
            if (!(one is null))
                return !one.Equals(two);
            else if (!(two is null))
                return !two.Equals(one);
            else
                return false;
        }

        /// <summary>
        /// Mirror of !=: two nulls are equal, and one null side makes the other side's Equals
        /// return false.
        /// </summary>
        public static bool operator == (ProjectVersion one, ProjectVersion two)
        {
            if (!(one is null))
                return one.Equals(two);
            else if (!(two is null))
                return two.Equals(one);
            else
                return true;
        }

        /// <summary>
        /// Hashes Id, which Equals also compares, so equal versions share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
