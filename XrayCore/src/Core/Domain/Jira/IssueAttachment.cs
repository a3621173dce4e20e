using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Attachment;

namespace XrayCore.Core.Domain.Jira
{
    /// <summary>
    /// A file attached to a Jira issue; DownloadURL is the absolute "content" link of the file.
    /// </summary>
    public class IssueAttachment
    {
        public int Id { get; internal set; }
        public string FileName { get; internal set; }
        public string DownloadURL { get; internal set; }

        public IssueAttachment(int id, string fileName, string downloadURL)
        {
            Id = id;
            FileName = fileName;
            DownloadURL = downloadURL;
        }

        public static IssueAttachment FromDTO(JiraIssueAttachmentDTO dto)
        {
            return new IssueAttachment(dto.Id, dto.FileName, dto.DownloadURL);
        }
    }
}
