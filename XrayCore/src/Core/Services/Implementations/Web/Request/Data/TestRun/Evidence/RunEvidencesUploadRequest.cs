/*
 * RunEvidencesUploadRequest builds a POST request that attaches a file to one test run. Every
 * constructor ends in the one that takes base64 text. Those that take raw bytes encode them first,
 * and those that take a TestRun read its id. The body is a RequestBody object holding the encoded
 * data, the file name and the content type, and a JSON Content-Type header goes with it.
 */
using System.Collections.Generic;
using EvidenceTestRun = XrayCore.Core.Domain.TestRun;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunEvidencesUploadRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly string FileName;
        public readonly string FileContentType;
        public readonly string FileData;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.POST;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/attachment";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => new Dictionary<string, string>() { { "Content-Type", "application/json" }};

        /// <summary>
        /// A new RequestBody is built on each access from the stored fields.
        /// </summary>
        public override object Body => new RequestBody(FileData, FileName, FileContentType);

        public RunEvidencesUploadRequest(EvidenceTestRun testRun, string fileName, string contentType, byte[] data) : this(testRun.Id, fileName, contentType, data)
        {

        }

        /// <summary>
        /// The bytes are encoded with Convert.ToBase64String, so the bytes 1, 2, 3 are sent as
        /// "AQID". A null array makes Convert throw ArgumentNullException.
        /// </summary>
        public RunEvidencesUploadRequest(int testRunId, string fileName, string contentType, byte[] data) : this(testRunId, fileName, contentType, System.Convert.ToBase64String(data))
        {

        }

        /// <summary>
        /// This overload is for data that is already base64 text. It is stored as given and not
        /// encoded again.
        /// </summary>
        public RunEvidencesUploadRequest(EvidenceTestRun testRun, string fileName, string contentType, string base64Data) : this(testRun.Id, fileName, contentType, base64Data)
        {

        }

        public RunEvidencesUploadRequest(int testRunId, string fileName, string contentType, string base64Data)
        {
            this.TestRunId = testRunId;
            this.FileName = fileName;
            this.FileContentType = contentType;
            this.FileData = base64Data;
        }
    }

    /// <summary>
    /// RequestBody is the payload shape shared by the run and run-step attachment uploads in this
    /// namespace. Its lower-case property names are the names that a serializer which uses member
    /// names would write.
    /// </summary>
    internal class RequestBody
    {
        public string data { get; set; }
        public string filename { get; set; }
        public string contentType { get; set; }

        internal RequestBody(string data, string filename, string contentType)
        {
            this.data = data;
            this.filename = filename;
            this.contentType = contentType;
        }
    }
}
