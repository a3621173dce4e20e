/*
 * Holds a resolution's id, name and description, built directly or from its DTO, and matches a
 * text filter against the name or description.
 */
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Resolution;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain.Jira
{
    public class IssueResolution
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }

        public IssueResolution(int id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public static IssueResolution FromDTO(IssueResolutionDTO dto)
        {
            // Reads dto without a null check, so dto must not be null.
            return new IssueResolution(dto.Id, dto.Name, dto.Description);
        }

        public bool MatchString(string textConstraint)
        {
            // Both operands are always evaluated, because | does not short-circuit.
            return Name.KeepString(textConstraint) | Description.KeepString(textConstraint);
        }
    }
}
