/*
 * RunCommentRequest builds a GET request for the comment of one test run, identified by its
 * numeric id. The id comes either directly or from a domain TestRun, and it is put into the path.
 * The request carries no parameters, headers or body.
 */
using System.Collections.Generic;
using CommentRequestTestRun = XrayCore.Core.Domain.TestRun;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Comment
{
    public class RunCommentRequest : BaseRequest
    {
        public readonly int TestRunId;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/comment";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// The id is read from testRun before the other constructor runs, so a null testRun throws
        /// NullReferenceException.
        /// </summary>
        public RunCommentRequest(CommentRequestTestRun testRun) : this(testRun.Id)
        {

        }

        public RunCommentRequest(int testRunId)
        {
            this.TestRunId = testRunId;
        }
    }
}
