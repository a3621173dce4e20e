/*
 * RunStepUpdateRequest builds a PUT request that sets the status of one step in a test run. The
 * run id and step id go into the path, and the status name is sent as the "status" query
 * parameter, not in a body. The ids and the name come either as raw values or from TestRun,
 * RunStep and TestStatus objects.
 */
using System.Collections.Generic;
using RunStepTestRun = XrayCore.Core.Domain.TestRun;
using RunStepModel = XrayCore.Core.Domain.TestRunModels.RunStep;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Step
{
    public class RunStepUpdateRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly int TestRunStepId;
        public readonly string TestStatusName;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.PUT;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/step/{TestRunStepId}/status";

        /// <summary>
        /// A null status name is sent as an empty "status" value rather than being left out.
        /// </summary>
        public override IDictionary<string, string> Parameters => new Dictionary<string, string>() { { "status", this.TestStatusName ?? "" } };

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// testStatus may be null, and then the status name is null. testRun and runStep are
        /// dereferenced and must not be null.
        /// </summary>
        public RunStepUpdateRequest(RunStepTestRun testRun, RunStepModel runStep, Domain.TestStatus testStatus) : this(testRun.Id, runStep.Id, testStatus?.Name)
        {

        }

        public RunStepUpdateRequest(int testRunId, int testRunStepId, string testStatusName)
        {
            this.TestRunId = testRunId;
            this.TestRunStepId = testRunStepId;
            this.TestStatusName = testStatusName;
        }
    }
}
