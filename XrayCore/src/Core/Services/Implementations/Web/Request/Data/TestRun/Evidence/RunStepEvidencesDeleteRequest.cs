/*
 * RunStepEvidencesDeleteRequest builds a DELETE request that removes one attachment from one step
 * of a test run. It stores the run id, the step id and the attachment id, taken directly or from
 * domain objects. The path is built from them in the order run, step, attachment. The request has
 * no parameters, headers or body.
 */
using System.Collections.Generic;
using EvidenceStepTestRun = XrayCore.Core.Domain.TestRun;
using EvidenceStepModel = XrayCore.Core.Domain.TestRunModels.RunStep;
using EvidenceModel = XrayCore.Core.Domain.TestRunModels.RunFileAttachment;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunStepEvidencesDeleteRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly int TestRunAttachmentId;
        public readonly int RunStepId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.DELETE;

        /// <summary>
        /// For example, run 10, step 2 and attachment 8 give
        /// "/rest/raven/1.0/api/testrun/10/step/2/attachment/8".
        /// </summary>
        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/step/{RunStepId}/attachment/{TestRunAttachmentId}";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public RunStepEvidencesDeleteRequest(EvidenceStepTestRun testRun, EvidenceStepModel step, EvidenceModel evidence) : this(testRun.Id, step.Id, evidence.Id)
        {
        }

        /// <summary>
        /// The argument order is run, step, attachment. The fields are assigned in a different
        /// order, but each one gets its matching argument.
        /// </summary>
        public RunStepEvidencesDeleteRequest(int testRunId, int stepId, int testRunAttachmentId)
        {
            this.TestRunId = testRunId;
            this.TestRunAttachmentId = testRunAttachmentId;
            this.RunStepId = stepId;
        }
    }
}
