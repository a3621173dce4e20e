/*
 * RunDefectsRequest builds a GET request for the defects linked to one test run. The numeric run
 * id comes directly or from a domain TestRun, and it forms the path. The request has no
 * parameters, headers or body.
 */
using System.Collections.Generic;
using DefectRunTestRun = XrayCore.Core.Domain.TestRun;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Defect
{
    public class RunDefectsRequest : BaseRequest
    {
        public readonly int TestRunId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/defect";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// testRun must not be null, because its Id is read while the constructor arguments are
        /// being worked out.
        /// </summary>
        public RunDefectsRequest(DefectRunTestRun testRun) : this(testRun.Id)
        {
        }

        public RunDefectsRequest(int testRunId)
        {
            this.TestRunId = testRunId;
        }
    }
}
