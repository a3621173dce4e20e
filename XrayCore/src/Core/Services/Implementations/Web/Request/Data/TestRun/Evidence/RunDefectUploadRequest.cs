/*
 * Two requests are defined here that send a list of defect keys. They link the defects either to a
 * whole test run, by POST, or to a single run step, by PUT. The keys come from a params array and
 * form the JSON body, and a Content-Type header marks it as JSON. The step variant takes a numeric
 * step id, turns it into text, and uses a path outside the api segment.
 */
using System.Collections.Generic;
using DefectTestRun = XrayCore.Core.Domain.TestRun;
using DefectStepModel = XrayCore.Core.Domain.TestRunModels.RunStep;


namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence
{
    public class RunDefectUploadRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly string[] DefectKeys;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.POST;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/defect";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => new Dictionary<string, string>() { { "Content-Type", "application/json" }};

        /// <summary>
        /// If the keys array is null, which happens when null is passed explicitly, the body is an
        /// empty array rather than null. A call with no keys at all already gets an empty params
        /// array.
        /// </summary>
        public override object Body => this.DefectKeys ?? new string[0];

        /// <summary>
        /// The keys are forwarded as they are. testRun is dereferenced and must not be null.
        /// </summary>
        public RunDefectUploadRequest(DefectTestRun testRun, params string[] defectKeys) : this(testRun.Id, defectKeys)
        {
        }

        public RunDefectUploadRequest(int testRunId, params string[] defectKey)
        {
            this.TestRunId = testRunId;
            this.DefectKeys = defectKey;
        }
    }

    /// <summary>
    /// RunStepDefectUploadRequest links defects to one run step. It uses PUT, while the run-level
    /// request uses POST.
    /// </summary>
    public class RunStepDefectUploadRequest : BaseRequest
    {
        public readonly string RunStepId;
        public readonly string[] DefectKeys;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.PUT;

        /// <summary>
        /// With step id 5 the path is "/rest/raven/1.0/testrun/steps/5/defect". A null id leaves an
        /// empty segment.
        /// </summary>
        public override string Path => "/rest/raven/1.0/testrun/steps/" + this.RunStepId + "/defect";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => new Dictionary<string, string>() { { "Content-Type", "application/json" } };

        /// <summary>
        /// The same null rule applies here as in the run-level request: null keys are sent as an
        /// empty array.
        /// </summary>
        public override object Body => this.DefectKeys ?? new string[0];

        /// <summary>
        /// The numeric step id is turned into text with ToString before it is stored.
        /// </summary>
        public RunStepDefectUploadRequest(DefectStepModel step, params string[] defectKeys) : this(step.Id.ToString(), defectKeys)
        {
        }

        public RunStepDefectUploadRequest(string stepId, params string[] defectKey)
        {
            this.DefectKeys = defectKey;
            this.RunStepId = stepId;
        }
    }
}
