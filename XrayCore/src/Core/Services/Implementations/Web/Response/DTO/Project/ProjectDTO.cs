/*
 * Plain property bags that RestSharp fills from a project response. Each DeserializeAs attribute
 * binds one response key to one property, so the attribute's name, not the C# property name,
 * decides what gets read. ProjectDTO nests a list of ProjectVersionDTO and one AvatarURL object.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.ProjectVersion;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Project
{
    public class ProjectDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }
        
        [DeserializeAs(Name = "key")]
        public string Key { get; set; }
        
        [DeserializeAs(Name = "description")]
        public string Description { get; set; }
        
        [DeserializeAs(Name = "name")]
        public string Name { get; set; }
        
        [DeserializeAs(Name = "projectTypeKey")]
        public string ProjectType { get; set; }
        
        [DeserializeAs(Name = "archived")]
        public bool archived { get; set; }
        
        [DeserializeAs(Name = "versions")]
        public List<ProjectVersionDTO> Versions { get; set; }
        
        [DeserializeAs(Name = "avatarUrls")]
        public AvatarURL AvatarUrls { get; set; }
    }

    /// <summary>
    /// Keys such as "48x48" are not valid C# identifiers, so only the attributes link them to
    /// properties. For example, "48x48" fills HugeURL and "16x16" fills SmallURL.
    /// </summary>
    public class AvatarURL
    {
        [DeserializeAs(Name = "48x48")]
        public string HugeURL { get; set; }
        
        [DeserializeAs(Name = "32x32")]
        public string LargeURL { get; set; }
        
        [DeserializeAs(Name = "24x24")]
        public string NormalURL { get; set; }
        
        [DeserializeAs(Name = "16x16")]
        public string SmallURL { get; set; }
    }
}
