/*
 * Describes one evidence file with its id, name, size, creation time, author and download link,
 * all as sent.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Evidence
{
    public class RunEvidenceDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }
        [DeserializeAs(Name = "fileName")]
        public string FileName { get; set; }
        /// <summary>
        /// FileSize and Timestamp are strings, so the caller must parse sizes and times before
        /// doing any arithmetic on them.
        /// </summary>
        [DeserializeAs(Name = "fileSize")]
        public string FileSize { get; set; }
        [DeserializeAs(Name = "created")]
        public string Timestamp { get; set; }
        [DeserializeAs(Name = "author")]
        public string AuthorKey { get; set; }
        [DeserializeAs(Name = "fileURL")]
        public string DownloadURL { get; set; }
    }
}
