/*
 * TestExecutionsRequest is a search request for issues of the Test Execution type. Its nested
 * Builder gathers the filters and calls the protected constructor, which passes them to
 * BaseJiraRequest. Unlike the test and test plan searches, this one also sends the builder's
 * Environment value as the test environment filter. It has no headers and no body.
 */
using System.Collections.Generic;
using System.Linq;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestExecution
{
    public class TestExecutionsRequest : BaseJiraRequest
    {
        #region BaseRequest

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        #endregion

        #region BaseJiraRequest

        /// <summary>
        /// The type name has a space in it, and the surrounding double quotes are part of the
        /// returned value.
        /// </summary>
        protected override string IssueType => $"\"Test Execution\"";

        #endregion

        /// <summary>
        /// The parameter order is assigned, reporter, resolution, then environment. This is the
        /// same as the base order, and Build passes its arguments in this order.
        /// </summary>
        protected TestExecutionsRequest(int maxResults, int startIndexPosition, string projectKey, Optional projectVersion,
            string[] targetKeys, Optional assignedKey, string reporterKey, Optional resolution, string priorityName, string textConstraint,
            Optional testEnvironment,
            SortFieldEnum sortField, SortOrderEnum order) : base(maxResults, startIndexPosition, projectKey, projectVersion, targetKeys, assignedKey, reporterKey, resolution,
                priorityName, textConstraint, testEnvironment, sortField, order, true, true)
        {
        }

        public class Builder : BaseJiraRequest.BaseBuilder<TestExecutionsRequest.Builder, TestExecutionsRequest>
        {
            public override TestExecutionsRequest Build()
            {
                // Environment is the only builder value used here and not in the test or test plan
                // builders. The target keys are copied into a new array.
                return new TestExecutionsRequest(this.MaxResults, this.StartIndexPosition, this.ProjectKey, this.ProjectVersion,
                    this.targetIssueKeys.ToArray(), this.AssigneeKey, ReporterKey, this.Resolution, this.PriorityName, this.TextConstraint, this.Environment, this.SortField, this.SortOrder);
            }

            /// <summary>
            /// Returns the builder typed as TestExecutionsRequest.Builder so chained calls on the
            /// generic base keep this type.
            /// </summary>
            protected override TestExecutionsRequest.Builder This()
            {
                return this;
            }
        }

    }
}
