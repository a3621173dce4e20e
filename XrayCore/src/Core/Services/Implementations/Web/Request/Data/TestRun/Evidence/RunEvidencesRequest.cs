/*
 * RunEvidencesRequest builds a GET request that lists the attachments of one test run. The numeric
 * run id comes directly or from a domain TestRun, and it is placed in the path. The request has no
 * parameters, headers or body.
 */
using System.Collections.Generic;
using EvidenceRequestTestRun = XrayCore.Core.Domain.TestRun;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunEvidencesRequest : BaseRequest
    {
        public readonly int TestRunId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/attachment";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// A null testRun throws when its Id is read.
        /// </summary>
        public RunEvidencesRequest(EvidenceRequestTestRun testRun) : this(testRun.Id)
        {

        }

        public RunEvidencesRequest(int testRunId)
        {
            this.TestRunId = testRunId;
        }
    }
}
