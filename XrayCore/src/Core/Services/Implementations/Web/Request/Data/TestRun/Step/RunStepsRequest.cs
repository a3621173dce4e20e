/*
 * RunStepsRequest builds a GET request for all steps of one test run. It stores the numeric run
 * id, given directly or read from a domain TestRun, and puts it in the path. The request has no
 * parameters, headers or body.
 */
using System.Collections.Generic;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Step
{
    public class RunStepsRequest : BaseRequest
    {
        public readonly int TestRunId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/step";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// A null testRun throws when its Id is read.
        /// </summary>
        public RunStepsRequest(Domain.TestRun testRun) : this(testRun.Id)
        {
        }

        public RunStepsRequest(int testRunId)
        {
            this.TestRunId = testRunId;
        }
    }
}
