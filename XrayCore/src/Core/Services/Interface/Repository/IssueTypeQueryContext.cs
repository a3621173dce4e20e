/*
 * Carries an optional project and an optional defect-or-requirement type filter, both settable
 * after construction. AcceptContent ignores both and accepts every IssueType.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class IssueTypeQueryContext : IRepositoryQueryContext<IssueType>
    {
        public Project Project { get; set; }

        public TypeFilter? Type { get; set; }

        public enum TypeFilter
        {
            Defect,
            Requirement
        }

        public bool AcceptContent(IssueType content)
        {
            return true;
        }
    }
}
