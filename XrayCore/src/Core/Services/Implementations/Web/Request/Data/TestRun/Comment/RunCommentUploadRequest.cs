/*
 * Two PUT requests that replace a comment are defined here: one on a whole test run, and one on a
 * single run step. Each stores its target id and the comment text. The path is built from the id,
 * the comment text is returned as the body, and a JSON Content-Type header is sent. The step
 * variant turns the numeric step id into text and uses a path outside the api segment.
 */
using System.Collections.Generic;
using CommentTestRun = XrayCore.Core.Domain.TestRun;
using CommentStepModel = XrayCore.Core.Domain.TestRunModels.RunStep;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Comment
{
    public class RunCommentUploadRequest : BaseRequest
    {
        public readonly int TestRunId;
        public readonly string Comment;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.PUT;

        public override string Path => $"/rest/raven/1.0/api/testrun/{TestRunId}/comment";

        public override IDictionary<string, string> Parameters => null;

        /// <summary>
        /// The header key here is "Content-Type", matching the "Content-Type" key used by
        /// the defect and evidence requests.
        /// </summary>
        public override IDictionary<string, string> Header => new Dictionary<string, string>() { { "Content-Type", "application/json" }};

        /// <summary>
        /// The body is the plain comment string, not an object that wraps it.
        /// </summary>
        public override object Body => this.Comment;

        /// <summary>
        /// testRun is dereferenced for its id, so it must not be null.
        /// </summary>
        public RunCommentUploadRequest(CommentTestRun testRun, string comment) : this(testRun.Id, comment)
        {
        }

        public RunCommentUploadRequest(int testRunId, string comment)
        {
            this.TestRunId = testRunId;
            this.Comment = comment;
        }
    }

    /// <summary>
    /// RunStepCommentUploadRequest updates the comment on one run step. The step id is kept as a
    /// string because it is only joined into the path.
    /// </summary>
    public class RunStepCommentUploadRequest : BaseRequest
    {
        public readonly string RunStepId;
        public readonly string Comment;

        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.PUT;

        /// <summary>
        /// Concatenation turns a null RunStepId into empty text. With step id 42 the path is
        /// "/rest/raven/1.0/testrun/steps/42/comment".
        /// </summary>
        public override string Path => "/rest/raven/1.0/testrun/steps/" + this.RunStepId + "/comment";

        public override IDictionary<string, string> Parameters => null;

        /// <summary>
        /// A new header dictionary is built on each access, so changing a returned dictionary does
        /// not change the request.
        /// </summary>
        public override IDictionary<string, string> Header => new Dictionary<string, string>() { { "Content-Type", "application/json" } };

        public override object Body => this.Comment;

        /// <summary>
        /// The numeric step id becomes text here. For example, Id 7 gives "7".
        /// </summary>
        public RunStepCommentUploadRequest(CommentStepModel step, string comment) : this(step.Id.ToString(), comment)
        {
        }

        public RunStepCommentUploadRequest(string stepId, string comment)
        {
            this.RunStepId = stepId;
            this.Comment = comment;
        }
    }
}
