/*
 * Holds an issue type's id, name, description, icon URL and sub-task flag, and matches a text
 * filter against its name and description.
 */
using XrayCore.Extensions;

namespace XrayCore.Core.Domain.Jira
{
    public class IssueType
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string IconURL { get; internal set; }
        public bool IsSubTask { get; internal set; }

        /// <summary>
        /// Sets every property. The internal setters keep later changes inside this assembly.
        /// </summary>
        public IssueType(int id, string name, string description, string iconURL, bool isSubTask)
        {
            Id = id;
            Name = name;
            Description = description;
            IconURL = iconURL;
            IsSubTask = isSubTask;
        }

        public bool MatchString(string textConstraint)
        {
            // Both operands always run, because | does not short-circuit.
            return Name.KeepString(textConstraint) | Description.KeepString(textConstraint);
        }
    }
}
