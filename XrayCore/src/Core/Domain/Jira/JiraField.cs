/*
 * Describes a Jira field and its flags, and matches a text filter against both its id and its
 * name.
 */
using XrayCore.Extensions;

namespace XrayCore.Core.Domain.Jira
{
    /// <summary>
    /// A Jira field; custom fields have ids like "customfield_10300".
    /// </summary>
    public class JiraField
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public bool IsCustom { get; internal set; }
        /// <summary>
        /// The three capability flags are stored as given and never derived from IsCustom.
        /// </summary>
        public bool IsOrderable { get; internal set; }
        public bool IsNavigable { get; internal set; }
        public bool IsSearchable { get; internal set; }

        /// <summary>
        /// The id is stored as given. Nothing checks it against the customfield pattern, even when
        /// isCustom is true.
        /// </summary>
        public JiraField(string id, string name, bool isCustom, bool isOrderable, bool isNavigable, bool isSearchable)
        {
            Id = id;
            Name = name;
            IsCustom = isCustom;
            IsOrderable = isOrderable;
            IsNavigable = isNavigable;
            IsSearchable = isSearchable;
        }

        public bool MatchString(string textConstraint)
        {
            // The id is searched as well as the name, so a filter such as "customfield" finds
            // custom fields. Both sides are evaluated, because | does not short-circuit.
            return Id.KeepString(textConstraint) | Name.KeepString(textConstraint);
        }
    }
}
