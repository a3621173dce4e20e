using XrayCore.Core.Services.Implementations.Web.Response.DTO.ProjectVersion;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO
{
    /// <summary>
    /// A version as an issue lists it (fields.fixVersions): the same JSON as ProjectVersionDTO
    /// but without projectId.
    /// </summary>
    public class ProjectVersionReferenceDTO : ProjectVersionDTO
    {
    }
}
