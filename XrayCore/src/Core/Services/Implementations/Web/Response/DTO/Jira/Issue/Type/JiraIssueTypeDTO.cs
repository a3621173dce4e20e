/*
 * Maps Jira issue types from JSON. XrayIssueMappingDTO groups them into two lists read from the
 * requirements and defects keys, and each list element is deserialized as a full JiraIssueTypeDTO.
 */
using System.Collections.Generic;

using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Type
{

    public class JiraIssueTypeDTO
    {
        #region Jira base fields

        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }

        [DeserializeAs(Name = "iconUrl")]
        public string IconUrl { get; set; }

        /// <summary>
        /// Boolean flag telling whether the type is used for subtasks.
        /// </summary>
        [DeserializeAs(Name = "subtask")]
        public bool IsSubTask { get; set; }

        [DeserializeAs(Name = "self")]
        public string SelfUrl { get; set; }

        #endregion
    }

    public class XrayIssueMappingDTO
    {
        [DeserializeAs(Name = "requirements")]
        public List<JiraIssueTypeDTO> Requirements { get; set; }

        [DeserializeAs(Name = "defects")]
        public List<JiraIssueTypeDTO> Defects { get; set; }
    }

}
