/*
 * TestRunRequest builds a GET request for one test run by its numeric id. The id is given directly
 * or read from a domain TestRun. The request has no parameters, headers or body.
 */
using System.Collections.Generic;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun
{
    public class TestRunRequest : BaseRequest
    {
        public readonly int TestRunId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        /// <summary>
        /// This path ends with a slash, unlike the other test run paths here.
        /// </summary>
        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// This overload sets the id itself instead of chaining. A null testRun throws when its Id
        /// is read.
        /// </summary>
        public TestRunRequest(Domain.TestRun testRun)
        {
            this.TestRunId = testRun.Id;
        }

        public TestRunRequest(int testRunId)
        {
            this.TestRunId = testRunId;
        }
    }
}
