/*
 * Maps one Jira issue attachment from JSON. Size and creation time stay raw strings, and the
 * content key, read into DownloadURL, holds the address of the file itself.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Attachment
{
    public class JiraIssueAttachmentDTO
    {
        #region Jira base fields

        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "filename")]
        public string FileName { get; set; }

        [DeserializeAs(Name = "size")]
        public string FileSize { get; set; }

        [DeserializeAs(Name = "created")]
        public string CreationTimestamp { get; set; } // java.time.Instant

        [DeserializeAs(Name = "author")]
        public string AuthorKey { get; set; }

        [DeserializeAs(Name = "content")]
        public string DownloadURL { get; set; }

        #endregion
    }
}
