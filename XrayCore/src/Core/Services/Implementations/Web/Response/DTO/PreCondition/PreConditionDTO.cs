/*
 * Maps an Xray precondition issue from JSON: identity, rank, reporter and assignee keys, type and
 * condition text. Its attachments reuse JiraIssueAttachmentDTO for each element.
 */
using System;
using System.Collections.Generic;

using RestSharp.Deserializers;

using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Attachment;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.PreCondition
{
    public class PreConditionDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "rank")]
        public int Rank { get; set; }

        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "self")]
        public string SelfURL { get; set; }

        [DeserializeAs(Name = "reporter")]
        public string ReporterKey { get; set; }

        [DeserializeAs(Name = "assignee")]
        public string AssgineeKey { get; set; }

        [DeserializeAs(Name = "type")]
        public string Type { get; set; }

        [DeserializeAs(Name = "condition")]
        public string ConditionDescription { get; set; }

        /// <summary>
        /// Read from the singular attachment key into a list, with one attachment DTO per JSON
        /// array element.
        /// </summary>
        [DeserializeAs(Name = "attachment")]
        public List<JiraIssueAttachmentDTO> Attachments { get; set; }
    }
}
