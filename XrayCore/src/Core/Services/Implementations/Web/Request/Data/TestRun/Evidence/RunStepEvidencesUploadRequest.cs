/*
 * RunStepEvidencesUploadRequest builds a POST request that attaches a file to one step of a test
 * run. Its four constructors all end in the one that takes base64 text. Byte overloads encode
 * their data first, and the domain-object overloads read the run and step ids. The body reuses
 * RequestBody from the run-level upload, and a JSON Content-Type header goes with it.
 */
using System.Collections.Generic;
using EvidenceStepTestRun = XrayCore.Core.Domain.TestRun;
using EvidenceStepModel = XrayCore.Core.Domain.TestRunModels.RunStep;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunStepEvidencesUploadRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly int RunStepId;
        public readonly string FileName;
        public readonly string FileContentType;
        public readonly string FileData;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.POST;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/step/{RunStepId}/attachment";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => new Dictionary<string, string>() { { "Content-Type", "application/json" }};

        /// <summary>
        /// RequestBody is the internal class declared alongside the run-level upload in this
        /// namespace. A new one is made on each access.
        /// </summary>
        public override object Body => new RequestBody(FileData, FileName, FileContentType);

        public RunStepEvidencesUploadRequest(EvidenceStepTestRun testRun, EvidenceStepModel step, string fileName, string contentType, byte[] data) : this(testRun.Id, step.Id, fileName, contentType, data)
        {

        }

        /// <summary>
        /// Raw bytes are turned into base64 here, so the bytes 1, 2, 3 become "AQID". A null array
        /// throws ArgumentNullException.
        /// </summary>
        public RunStepEvidencesUploadRequest(int testRunId, int stepId, string fileName, string contentType, byte[] data) : this(testRunId, stepId, fileName, contentType, System.Convert.ToBase64String(data))
        {

        }

        /// <summary>
        /// Use this overload when the data is already base64. Passing it to the byte overloads
        /// would encode the text a second time.
        /// </summary>
        public RunStepEvidencesUploadRequest(EvidenceStepTestRun testRun, EvidenceStepModel step, string fileName, string contentType, string base64Data) : this(testRun.Id, step.Id, fileName, contentType, base64Data)
        {

        }

        public RunStepEvidencesUploadRequest(int testRunId, int stepId, string fileName, string contentType, string base64Data)
        {
            this.TestRunId = testRunId;
            this.RunStepId = stepId;
            this.FileName = fileName;
            this.FileContentType = contentType;
            this.FileData = base64Data;
        }
    }
}
