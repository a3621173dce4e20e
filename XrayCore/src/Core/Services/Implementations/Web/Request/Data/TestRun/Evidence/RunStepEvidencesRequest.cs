/*
 * RunStepEvidencesRequest builds a GET request that lists the attachments of one step in a test
 * run. The run id and step id come directly or from a TestRun and a RunStep, and they form the
 * path. The request has no parameters, headers or body.
 */
using System.Collections.Generic;
using EvidenceStepTestRun = XrayCore.Core.Domain.TestRun;
using EvidenceStepModel = XrayCore.Core.Domain.TestRunModels.RunStep;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunStepEvidencesRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly int RunStepId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        /// <summary>
        /// For example, run 10 and step 2 give "/rest/raven/1.0/api/testrun/10/step/2/attachment".
        /// </summary>
        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/step/{RunStepId}/attachment";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// Both objects are dereferenced, so neither may be null.
        /// </summary>
        public RunStepEvidencesRequest(EvidenceStepTestRun testRun, EvidenceStepModel step) : this(testRun.Id, step.Id)
        {
        }

        public RunStepEvidencesRequest(int testRunId, int stepId)
        {
            this.TestRunId = testRunId;
            this.RunStepId = stepId;
        }
    }
}
