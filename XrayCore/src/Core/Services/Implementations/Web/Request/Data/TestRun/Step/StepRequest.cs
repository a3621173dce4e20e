/*
 * StepRequest builds a GET request for one step of a test run. It stores the run id and step id,
 * given directly or read from a TestRun and a RunStep, and builds the path from both. The request
 * has no parameters, headers or body.
 */
using System.Collections.Generic;
using StepTestRun = XrayCore.Core.Domain.TestRun;
using StepModel = XrayCore.Core.Domain.TestRunModels.RunStep;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Step
{
    public class StepRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly int RunStepId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        /// <summary>
        /// For example, run 10 and step 2 give "/rest/raven/1.0/api/testrun/10/step/2".
        /// </summary>
        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/step/{RunStepId}";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// Both objects are dereferenced, so neither may be null.
        /// </summary>
        public StepRequest(StepTestRun testRun, StepModel step) : this(testRun.Id, step.Id)
        {
        }

        public StepRequest(int testRunId, int stepId)
        {
            this.TestRunId = testRunId;
            this.RunStepId = stepId;
        }
    }
}
