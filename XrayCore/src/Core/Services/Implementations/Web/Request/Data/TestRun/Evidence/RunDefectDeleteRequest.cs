/*
 * RunDefectDeleteRequest builds a DELETE request that removes one defect from one test run. It
 * stores the run id and the run defect id, taken directly or from domain objects, and puts both
 * into the path. The request has no parameters, headers or body.
 */
using System.Collections.Generic;
using DefectTestRun = XrayCore.Core.Domain.TestRun;
using DefectModel = XrayCore.Core.Domain.TestRunModels.RunDefect;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunDefectDeleteRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly int TestRunDefectId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.DELETE;

        /// <summary>
        /// Both ids are needed. For example, run 10 and defect 3 give
        /// "/rest/raven/1.0/api/testrun/10/defect/3".
        /// </summary>
        public override string Path => $"/rest/raven/1.0/api/testrun/{this.TestRunId}/defect/{this.TestRunDefectId}";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// The run and the defect are both dereferenced, so neither may be null.
        /// </summary>
        public RunDefectDeleteRequest(DefectTestRun testRun, DefectModel defect) : this(testRun.Id, defect.Id)
        {
        }

        public RunDefectDeleteRequest(int testRunId, int testRunDefectId)
        {
            this.TestRunId = testRunId;
            this.TestRunDefectId = testRunDefectId;
        }
    }
}
