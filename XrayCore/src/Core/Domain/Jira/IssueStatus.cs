/*
 * Holds a workflow status built from its DTO and filters it by name or category name. Equality,
 * hashing and the == and != operators all depend on Id alone.
 */
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Status;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain.Jira
{
    /// <summary>
    /// A workflow status. Two statuses are equal when their ids are.
    /// </summary>
    public class IssueStatus
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string IconUrl { get; internal set; }
        public IssueStatusCategoryDTO StatusCategory { get; internal set; }

        public IssueStatus(int id, string name, string iconUrl, IssueStatusCategoryDTO statusCategory)
        {
            Id = id;
            Name = name;
            IconUrl = iconUrl;
            StatusCategory = statusCategory;
        }

        /// <summary>
        /// A null DTO (an issue without status) gives null.
        /// </summary>
        public static IssueStatus FromDTO(IssueStatusDTO dto)
        {
            return dto == null ? null : new IssueStatus(dto.Id, dto.Name, dto.IconUrl, dto.Category);
        }

        public bool MatchString(string textConstraint)
        {
            // Equality binds tighter than |, so only the category match is compared with true.
            // That comparison turns a null category, whose result is a null bool?, into false.
            return Name.KeepString(textConstraint) | StatusCategory?.Name.KeepString(textConstraint) == true;
        }

        public override bool Equals(object obj)
        {
            // Name, icon and category are ignored, so two statuses with the same Id but different
            // names are equal.
            return obj is IssueStatus other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            // Returning Id keeps the hash consistent with Equals: equal ids give equal hashes.
            return Id;
        }

        public static bool operator ==(IssueStatus one, IssueStatus two)
        {
            // Two nulls are equal. A null right operand fails the type test in Equals and gives
            // false.
            if (one is null)
                return two is null;
            return one.Equals(two);
        }

        public static bool operator !=(IssueStatus one, IssueStatus two)
        {
            // Defined through ==, so the null handling is the same.
            return !(one == two);
        }
    }
}
