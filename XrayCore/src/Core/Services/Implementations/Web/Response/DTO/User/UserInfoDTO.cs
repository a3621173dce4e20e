using System.Collections.Generic;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.User
{
    /// <summary>
    /// A Jira user, as "myself" answers it and as an issue's assignee or reporter. AvatarUrls is
    /// keyed by size, e.g. "48x48".
    /// </summary>
    public class UserInfoDTO
    {
        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "displayName")]
        public string DisplayName { get; set; }

        [DeserializeAs(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        [DeserializeAs(Name = "avatarUrls")]
        public Dictionary<string, string> AvatarUrls { get; set; }
    }
}
