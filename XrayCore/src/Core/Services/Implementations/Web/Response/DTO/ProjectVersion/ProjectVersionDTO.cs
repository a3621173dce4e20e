/*
 * Holds one version entry of a project as RestSharp deserializes it, with one property per
 * response key named in its DeserializeAs attribute; ProjectDTO.Versions holds a list of these.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.ProjectVersion
{
    public class ProjectVersionDTO
    {
        [DeserializeAs(Name = "self")]
        public string SelfUrl { get; set; }
        
        /// <summary>
        /// Id is an int, so a version id in the response must fit in a 32-bit integer.
        /// </summary>
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }
        
        [DeserializeAs(Name = "description")]
        public string Desecription { get; set; }
        
        [DeserializeAs(Name = "name")]
        public string Name { get; set; }
        
        [DeserializeAs(Name = "archived")]
        public bool IsArchived { get; set; }
        
        [DeserializeAs(Name = "Released")]
        public bool IsReleased { get; set; }
        
        [DeserializeAs(Name = "projectId")]
        public int ProjectId { get; set; }
    }
}
