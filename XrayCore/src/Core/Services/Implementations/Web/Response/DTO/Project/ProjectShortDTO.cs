/*
 * Maps a short Jira project record from JSON. Unlike most DTOs here, the id is kept as a string,
 * and avatarUrls is read as a dictionary from string keys to address strings.
 */
using System.Collections.Generic;

using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Project
{
    public class ProjectShortDTO
    {
        [DeserializeAs(Name = "expand")]
        public string Expand { get; set; }

        [DeserializeAs(Name = "self")]
        public string Self { get; set; }

        [DeserializeAs(Name = "id")]
        public string Id { get; set; }

        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "avatarUrls")]
        public Dictionary<string, string> AvatarUrls { get; set; }

        [DeserializeAs(Name = "projectTypeKey")]
        public string ProjectTypeKey { get; set; }
    }
}
