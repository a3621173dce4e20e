/*
 * Maps a Jira issue resolution, binding its self URL, numeric id, name and description to their
 * JSON keys through RestSharp DeserializeAs.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Resolution
{
    public class IssueResolutionDTO
    {
        [DeserializeAs(Name = "self")]
        public string SelfUrl { get; set; }

        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }
    }
}
