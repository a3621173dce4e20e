/*
 * TestPlanStatusRequest builds a GET request for the execution status of one test plan. It stores
 * the plan key, taken directly or from a domain TestPlan, and puts it in the API path. The request
 * has no parameters, headers or body.
 */
using System.Collections.Generic;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestExecution.StatusBar
{
    public class TestPlanStatusRequest : BaseRequest
    {
        public readonly string TestPlanKey;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => $"/rest/raven/1.0/api/testplan/{this.TestPlanKey}/executionStatus";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// The argument is stored as TestPlanKey whatever its name says.
        /// </summary>
        public TestPlanStatusRequest(string testExecutionKey)
        {
            this.TestPlanKey = testExecutionKey;
        }

        /// <summary>
        /// A null plan gives a null key, and the path then reads ".../testplan//executionStatus".
        /// </summary>
        public TestPlanStatusRequest(Domain.TestPlan plan) : this(plan?.Key)
        {

        }
    }
}
