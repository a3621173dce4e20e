/*
 * TestPlansRequest is a search request for issues of the test plan type. Its nested Builder copies
 * its settings, including a new array of target keys, into the protected constructor. The
 * constructor forwards them to BaseJiraRequest with no environment filter. The request has no
 * headers and no body.
 */
using System.Collections.Generic;
using System.Linq;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestPlan
{
    public class TestPlansRequest : BaseJiraRequest
    {
        #region BaseRequest

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        #endregion

        #region BaseJiraRequest

        /// <summary>
        /// The quotes belong to the value. The type name is sent as one quoted token.
        /// </summary>
        protected override string IssueType => $"\"test plan\"";

        #endregion

        /// <summary>
        /// The argument order assigned, reporter, resolution matches the base directly. A null
        /// environment leaves plans unfiltered by environment.
        /// </summary>
        protected TestPlansRequest(int maxResults, int startIndexPosition, string projectKey, Optional projectVersion,
            string[] targetKeys, Optional assignedKey, string reporterKey, Optional resolution, string priorityName, string textConstraint,
            SortFieldEnum sortField, SortOrderEnum order) : base(maxResults, startIndexPosition, projectKey, projectVersion, targetKeys, assignedKey, reporterKey, resolution,
                priorityName, textConstraint, null, sortField, order, true, true)
        {
        }

        public class Builder : BaseJiraRequest.BaseBuilder<TestPlansRequest.Builder, TestPlansRequest>
        {
            public override TestPlansRequest Build()
            {
                // The builder's values go in the order this constructor expects, and the key list
                // is copied so later builder changes do not affect the request.
                return new TestPlansRequest(this.MaxResults, this.StartIndexPosition, this.ProjectKey, this.ProjectVersion,
                    this.targetIssueKeys.ToArray(), this.AssigneeKey, ReporterKey, this.Resolution, this.PriorityName, this.TextConstraint, this.SortField, this.SortOrder);
            }

            protected override TestPlansRequest.Builder This()
            {
                return this;
            }
        }

    }
}
