/*
 * RunExamplesRequest builds a GET request for the examples of one test run. The numeric run id
 * comes directly or from a domain TestRun, and it is placed in the path. The request has no
 * parameters, headers or body.
 */
using System.Collections.Generic;
using ExampleTestRun = XrayCore.Core.Domain.TestRun;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Example
{
    public class RunExamplesRequest : BaseRequest
    {
        public readonly int TestRunId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/example";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// testRun must not be null, since its Id is read when the constructor arguments are worked
        /// out.
        /// </summary>
        public RunExamplesRequest(ExampleTestRun testRun) : this(testRun.Id)
        {

        }

        public RunExamplesRequest(int testRunId)
        {
            this.TestRunId = testRunId;
        }
    }
}
