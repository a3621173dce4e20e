/*
 * Project holds a Jira project's name, key, id, description, icon URL and version ids. FromDTO
 * builds it from a ProjectDTO, and the VersionsIds setter guarantees a non-null array. MatchString
 * runs the KeepString extension over four fields for text filtering. Equals and GetHashCode are
 * overridden together.
 */
using System.Linq;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Project;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain
{
    public class Project
    {
        /// <summary>
        /// Never null once set, because the setter replaces null with an empty array.
        /// </summary>
        private int[] _versionsIds;

        public Project(string name, string key, int id, string description, string iconURL = null, int[] versionIds = null)
        {
            Name = name;
            Description = description;
            Key = key;
            Id = id;
            IconURL = iconURL;
            VersionsIds = versionIds;
        }

        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string Key { get; internal set; }
        public int Id { get; internal set; }
        public string IconURL { get; internal set; }
        public int[] VersionsIds
        {
            get => _versionsIds;
            set
            {
                _versionsIds = value ?? new int[0];
            }
        }

        public bool MatchString(string textConstraint)
        {
            // Each field is tested separately. The non-short-circuit | in the return means all
            // four results are computed even if an earlier one is true.
            var descriptionMatch = Description.KeepString(textConstraint);
            var keyMatch = Key.KeepString(textConstraint);
            var nameMatch = Name.KeepString(textConstraint);
            var idMatch = Id.ToString().KeepString(textConstraint);

            return nameMatch | keyMatch | idMatch | descriptionMatch;
        }

        public static Project FromDTO(ProjectDTO dto)
        {
            // Null when the DTO has no version list; the setter then stores an empty array.
            // AvatarUrls must be non-null.
            var versions = dto.Versions?.Select(versionDTO => versionDTO.Id).ToArray();
            var id = dto.Id;
            var project = new Project(dto.Name, dto.Key, id, dto.Description, dto.AvatarUrls.HugeURL, versions);
            return project;
        }

        /// <summary>
        /// Version ids are not part of equality, so projects differing only in versions are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var project = obj as Project;
            if (project is null) return false;
            return project.Name == Name && project.Description == Description
                && project.Key == Key && project.Id == Id && project.IconURL == IconURL;
        }

        public static bool operator !=(Project one, Project two)
        {
            if (one is null)
                return !(two is null);
            return !one.Equals(two);
        }

        public static bool operator ==(Project one, Project two)
        {
            if (one is null)
                return two is null;
            return one.Equals(two);
        }

        /// <summary>
        /// Hashes fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            // Wraps silently on overflow. For example, Id 5 with key hash k and name hash n gives
            // (5*31 + k)*31 + n; a null key or name contributes 0.
            unchecked
            {
                var hash = Id;
                hash = hash * 31 + (Key?.GetHashCode() ?? 0);
                hash = hash * 31 + (Name?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }
}
