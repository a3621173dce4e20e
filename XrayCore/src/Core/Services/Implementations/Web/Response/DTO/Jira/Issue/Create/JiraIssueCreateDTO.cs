/*
 * Maps the reply to a Jira issue creation: the new issue's numeric id, its key and its self URL.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Create
{
    public class JiraIssueCreateDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "key")]
        public string IssueKey { get; set; }

        [DeserializeAs(Name = "self")]
        public string SelfUrl { get; set; }
    }
}
