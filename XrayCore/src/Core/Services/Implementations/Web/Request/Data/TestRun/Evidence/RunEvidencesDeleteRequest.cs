/*
 * RunEvidencesDeleteRequest builds a DELETE request that removes one attachment from a test run.
 * Both ids come directly or from a domain TestRun and a RunFileAttachment, and they form the path.
 * The request has no parameters, headers or body.
 */
using System.Collections.Generic;
using EvidenceTestRun = XrayCore.Core.Domain.TestRun;
using EvidenceModel = XrayCore.Core.Domain.TestRunModels.RunFileAttachment;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunEvidencesDeleteRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly int TestRunAttachmentId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.DELETE;

        /// <summary>
        /// For example, run 10 and attachment 4 give "/rest/raven/1.0/api/testrun/10/attachment/4".
        /// </summary>
        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/attachment/{TestRunAttachmentId}";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// Both objects are dereferenced for their ids, so a null for either one throws.
        /// </summary>
        public RunEvidencesDeleteRequest(EvidenceTestRun testRun, EvidenceModel evidence) : this(testRun.Id, evidence.Id)
        {

        }

        public RunEvidencesDeleteRequest(int testRunId, int testRunAttachmentId)
        {
            this.TestRunId = testRunId;
            this.TestRunAttachmentId = testRunAttachmentId;
        }
    }
}
