/*
 * Receives the fields object of a Jira issue: RestSharp's deserializer matches each DeserializeAs
 * name to a JSON key. Nested objects map onto their own DTOs, and a property whose key is missing
 * keeps its default, null.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Attachment;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Priority;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Resolution;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Status;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Type;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Project;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.User;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO
{
    /// <summary>
    /// The standard Jira fields of an issue. Times stay as Jira's text, e.g.
    /// "2020-03-01T10:15:00.000+0000".
    /// </summary>
    public class IssueFieldsDTO
    {
        [DeserializeAs(Name = "summary")]
        public string Summary { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }

        [DeserializeAs(Name = "issuetype")]
        public JiraIssueTypeDTO IssueType { get; set; }

        /// <summary>
        /// Read from "status", although the property is named IssueStatus.
        /// </summary>
        [DeserializeAs(Name = "status")]
        public IssueStatusDTO IssueStatus { get; set; }

        [DeserializeAs(Name = "priority")]
        public JiraIssuePriorityDTO Priority { get; set; }

        /// <summary>
        /// Stays null for an issue that Jira sends without a resolution.
        /// </summary>
        [DeserializeAs(Name = "resolution")]
        public IssueResolutionDTO Resolution { get; set; }

        [DeserializeAs(Name = "assignee")]
        public UserInfoDTO Assignee { get; set; }

        [DeserializeAs(Name = "reporter")]
        public UserInfoDTO Reporter { get; set; }

        [DeserializeAs(Name = "project")]
        public ProjectDTO Project { get; set; }

        /// <summary>
        /// Filled from "fixVersions", so it lists the issue's fix versions.
        /// </summary>
        [DeserializeAs(Name = "fixVersions")]
        public List<ProjectVersionReferenceDTO> Versions { get; set; }

        [DeserializeAs(Name = "attachment")]
        public List<JiraIssueAttachmentDTO> Attachments { get; set; }

        /// <summary>
        /// Kept as Jira's text; its offset has no colon, as in "+0000", which matters to any code
        /// that parses it.
        /// </summary>
        [DeserializeAs(Name = "created")]
        public string CreationTime { get; set; }

        [DeserializeAs(Name = "updated")]
        public string UpdatedTime { get; set; }
    }
}
