/*
 * ExecutionStatusRequest builds a GET request for the execution status of one test execution. The
 * key is taken either directly or from a domain TestExecution. It is then placed in the path, and
 * the request has no parameters, headers or body.
 */
using System.Collections.Generic;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestExecution.StatusBar
{
    public class ExecutionStatusRequest : BaseRequest
    {
        public readonly string TestExecutionKey;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => $"/rest/raven/1.0/testexec/{this.TestExecutionKey}/executionStatus";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public ExecutionStatusRequest(string testExecutionKey)
        {
            this.TestExecutionKey = testExecutionKey;
        }

        /// <summary>
        /// A null execution is accepted here and gives a null key. String interpolation turns that
        /// into empty text, so the path becomes "/rest/raven/1.0/testexec//executionStatus".
        /// </summary>
        public ExecutionStatusRequest(Domain.TestExecution execution) : this(execution?.Key)
        {

        }
    }
}
