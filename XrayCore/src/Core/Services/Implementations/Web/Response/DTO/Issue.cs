using System.Collections.Generic;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO
{
    /// <summary>
    /// One Jira issue of a search answer.
    /// </summary>
    public class Issue
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "fields")]
        public IssueFieldsDTO Fields { get; set; }

        /// <summary>
        /// The same "fields" object as raw values keyed by field id, for the custom fields
        /// ("customfield_10300") that IssueFieldsDTO cannot name.
        /// </summary>
        [DeserializeAs(Name = "fields")]
        public Dictionary<string, object> AllFields { get; set; }
    }
}
