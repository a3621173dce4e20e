/*
 * Maps a Jira issue priority from JSON by RestSharp DeserializeAs names. The status color and icon
 * address are kept as plain strings, unparsed.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Priority
{
    public class JiraIssuePriorityDTO
    {
        #region Jira base fields

        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }

        [DeserializeAs(Name = "iconUrl")]
        public string IconURL { get; set; }

        [DeserializeAs(Name = "statusColor")]
        public string StatusHexColor { get; set; }

        [DeserializeAs(Name = "selfUrl")]
        public string SelfURL { get; set; }

        #endregion
    }
}
