/*
 * JiraTestRequest is a search request for issues of the test type. It is created only through its
 * nested Builder, which copies the builder's collected settings into the protected constructor.
 * The constructor hands them to BaseJiraRequest, with no test environment. This class sets only
 * the issue type, and it sends no headers and no body.
 */
using System.Collections.Generic;
using System.Linq;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Test
{
    public class JiraTestRequest : BaseJiraRequest
    {
        #region BaseRequest

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        #endregion

        #region BaseJiraRequest

        /// <summary>
        /// The returned text holds its own double quotes around the type name, so the value is
        /// already quoted wherever the base class places it.
        /// </summary>
        protected override string IssueType => $"\"test\"";

        #endregion

        /// <summary>
        /// The parameters come in the order assigned, resolution, reporter, but they go to the base
        /// in the order assigned, reporter, resolution. Build must follow this constructor's order,
        /// not the base one. The environment argument is null because tests are not filtered by
        /// environment.
        /// </summary>
        protected JiraTestRequest(int maxResults, int startIndexPosition, string projectKey, Optional projectVersion,
            string[] targetKeys, Optional assignedKey, Optional resolution, string reporterKey, string priorityName, string textConstraint,
            SortFieldEnum sortField, SortOrderEnum order) : base(maxResults, startIndexPosition, projectKey, projectVersion, targetKeys, assignedKey, reporterKey, resolution,
                priorityName, textConstraint, null, sortField, order, true, true)
        {
        }

        public class Builder : BaseJiraRequest.BaseBuilder<JiraTestRequest.Builder, JiraTestRequest>
        {
            public override JiraTestRequest Build()
            {
                // ToArray gives the request its own array of target keys, so the builder's
                // collection can change afterwards without changing a request already built.
                return new JiraTestRequest(this.MaxResults, this.StartIndexPosition, this.ProjectKey, this.ProjectVersion,
                    this.targetIssueKeys.ToArray(), this.AssigneeKey, this.Resolution, ReporterKey, this.PriorityName, this.TextConstraint, this.SortField, this.SortOrder);
            }

            /// <summary>
            /// The generic base builder is given this concrete builder type, and This hands back
            /// the instance as that type. Without it, chained calls would lose the derived type.
            /// </summary>
            protected override JiraTestRequest.Builder This()
            {
                return this;
            }
        }

    }
}
