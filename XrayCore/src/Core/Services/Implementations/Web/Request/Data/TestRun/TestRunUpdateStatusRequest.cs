/*
 * TestRunUpdateStatusRequest builds a PUT request that sets the status of one whole test run. The
 * run id goes into the path and the status name goes into the "status" query parameter. The values
 * are given directly or read from a TestRun and a TestStatus. The request has no body and no
 * headers.
 */
using System.Collections.Generic;
using TestRunModel = XrayCore.Core.Domain.TestRun;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun
{
    public class TestRunUpdateStatusRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly string TestStatusName;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.PUT;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/status";

        /// <summary>
        /// A null status name is still sent, as an empty "status" value.
        /// </summary>
        public override IDictionary<string, string> Parameters => new Dictionary<string, string>() { { "status", this.TestStatusName ?? ""} };

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// status may be null, which gives a null name. testRun must not be null.
        /// </summary>
        public TestRunUpdateStatusRequest(TestRunModel testRun, Domain.TestStatus status) : this(testRun.Id, status?.Name)
        {

        }

        public TestRunUpdateStatusRequest(int testRunId, string testStatusName)
        {
            this.TestRunId = testRunId;
            this.TestStatusName = testStatusName;
        }
    }
}
