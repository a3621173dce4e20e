/*
 * Builds a Jira search for the test executions that belong to one test plan. The builder collects
 * the shared filters plus the plan key, and Build passes them to the protected constructor. The
 * search base handles paging, sorting and filters, and AppendToJqlQuery then joins the base clause
 * with a plan-link clause and an issue-type clause.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Relational
{
    public class ExecutionsOfPlanRequest : BaseJiraRequest
    {
        public readonly string TestPlanKey;
        public override IDictionary<string, string> Header => null;

        public override object Body => null;
        /// <summary>
        /// No issue type is named here; AppendToJqlQuery selects executions with an explicit
        /// issuetype clause instead.
        /// </summary>
        protected override string IssueType => null;
        /// <summary>
        /// Because the constructor is protected, instances come from Builder.Build. Unlike the
        /// pre-condition request, this one forwards a test-environment filter to the base.
        /// </summary>
        protected ExecutionsOfPlanRequest(int maxResults, int startIndexPosition, string projectKey, string testPlanKey, Optional projectVersion, string[] targetKeys, Optional assignedKey, string reporterKey, Optional resolution, string priorityName, string textConstraint, Optional testEnvironment, SortFieldEnum sortField, SortOrderEnum order) : 
            base(maxResults, 
                startIndexPosition, 
                projectKey, 
                projectVersion, 
                targetKeys, 
                assignedKey, 
                reporterKey, 
                resolution, 
                priorityName, 
                textConstraint, 
                testEnvironment, 
                sortField, 
                order, 
                true, 
                true)
        {
            TestPlanKey = testPlanKey;
        }

        protected override string AppendToJqlQuery()
        {
            // Starts from the base class's clause, so the shared filters are kept and the plan
            // clauses are appended after them.
            var extraQuery = base.AppendToJqlQuery();
            // Returns the separator only when something already precedes it. It reads the current
            // extraQuery on each call, so after the first append it always returns AND.
            string and()
            {
                if (string.IsNullOrWhiteSpace(extraQuery))
                {
                    return string.Empty;
                }
                return " AND ";
            }

            // Example: an empty base clause and plan key TP-5 give issue in
            // testPlanTestExecutions("TP-5") AND issuetype in ("Test Execution", "Sub Test
            // Execution"). A non-empty base clause X gives X AND followed by the same two clauses.
            extraQuery += and() + $"issue in testPlanTestExecutions(\"{TestPlanKey}\")";
            extraQuery += and() + ("issuetype in (\"Test Execution\", \"Sub Test Execution\")");
            return extraQuery;
        }

        public class Builder : BaseBuilder<Builder, ExecutionsOfPlanRequest>
        {
            public string TestPlanKey { get; internal set; }

            /// <summary>
            /// Sets the issue's Key of the TestPlan, from which all executions are listed.
            /// </summary>
            public Builder SetTestPlan(Domain.TestPlan testPlan)
            {
                // A null plan leaves TestPlanKey null, which the interpolation in AppendToJqlQuery
                // turns into empty quotes.
                TestPlanKey = testPlan?.Key;
                return this;
            }

            /// <summary>
            /// Sets the issue's Key of the TestPlan, from which all executions are listed.
            /// </summary>
            public Builder SetTestPlan(string testPlanKey)
            {
                TestPlanKey = testPlanKey;
                return this;
            }

            /// <summary>
            /// Target-key edits throw, since executions are chosen through the plan link and Build
            /// never forwards a key list.
            /// </summary>
            public override Builder AddTargetKey(params string[] targetKeys)
            {
                throw new NotSupportedException("This method is not supported by this builder");
            }

            public override Builder RemoveTargetKey(params string[] targetKeys)
            {
                throw new NotSupportedException("This method is not supported by this builder");
            }

            public override Builder ClearTargetKeys()
            {
                throw new NotSupportedException("This method is not supported by this builder");
            }

            public override ExecutionsOfPlanRequest Build()
            {
                // Passes null for the target keys, so a key list is never part of this request.
                // The base builder's Environment becomes the test-environment filter.
                return new ExecutionsOfPlanRequest(MaxResults, StartIndexPosition, ProjectKey, TestPlanKey, ProjectVersion, null, AssigneeKey, ReporterKey, Resolution, PriorityName, TextConstraint, Environment, SortField, SortOrder);
            }

            protected override Builder This()
            {
                return this;
            }

            public Builder() : base()
            {
            }
        }
    }
}
