using System;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Defect;

namespace XrayCore.Core.Domain.TestRunModels
{
    /// <summary>
    /// An issue linked to a test run, a step or a traceability test as a defect. IconUrl is null
    /// when the server sent no absolute icon address.
    /// </summary>
    public class RunDefect
    {
        public int Id { get; internal set; }
        public string IssueKey { get; internal set; }
        public string Summary { get; internal set; }
        public string StatusName { get; internal set; }
        public Uri IconUrl { get; internal set; }

        public RunDefect(int id, string issueKey, string summary, string statusName, Uri iconUrl)
        {
            Id = id;
            IssueKey = issueKey;
            Summary = summary;
            StatusName = statusName;
            IconUrl = iconUrl;
        }

        public static RunDefect FromDTO(RunDefectDTO dto)
        {
            Uri.TryCreate(dto.IconUrl, UriKind.Absolute, out var iconUrl);
            return new RunDefect(dto.Id, dto.IssueKey, dto.Summary, dto.StatusName, iconUrl);
        }
    }
}
