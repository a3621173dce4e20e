/*
 * Holds a priority's id, name, description, icon URL and colour code, and matches a text filter
 * against its name and description.
 */
using XrayCore.Extensions;

namespace XrayCore.Core.Domain.Jira
{
    public class IssuePriority
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string IconURL { get; internal set; }
        public string ColorHexCode { get; internal set; }

        /// <summary>
        /// Sets every property. Each setter is internal, so only this assembly can change values
        /// afterwards.
        /// </summary>
        public IssuePriority(int id, string name, string description, string iconURL, string colorHexCode)
        {
            Id = id;
            Name = name;
            Description = description;
            IconURL = iconURL;
            ColorHexCode = colorHexCode;
        }

        /// <summary>
        /// A priority known only by name, as the coverage report gives it; Id is 0.
        /// </summary>
        public IssuePriority(string name)
        {
            // Description stays null, so MatchString passes a null receiver to KeepString. As an
            // extension call, that alone does not throw.
            Name = name;
        }

        public bool MatchString(string textConstraint)
        {
            // The non-short-circuit | always evaluates both KeepString calls.
            return Name.KeepString(textConstraint) | Description.KeepString(textConstraint);
        }
    }
}
