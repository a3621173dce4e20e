/*
 * Builds a Jira issue search for the Pre-Condition issues linked to one test, on top of the shared
 * search base. The builder gathers the common filters, and Build passes them with the test key to
 * the internal constructor. The base class supplies paging, sorting and the shared filters, while
 * this class names the issue type and supplies its own clause through AppendToJqlQuery. The
 * builder rejects any edit of the target-key list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.PreCondition
{
    public class JiraPreConditionRequest : BaseJiraRequest
    {
        public readonly string TestKey;
        public override IDictionary<string, string> Header => null;
        public override object Body => null;

        protected override string IssueType => "Pre-Condition";

        /// <summary>
        /// No test-environment filter is offered here: null is passed in that slot, and the two
        /// trailing flags are fixed to true.
        /// </summary>
        internal JiraPreConditionRequest(int maxResults, int startIndexPosition, string projectKey, string testKey, Optional projectVersion, string[] targetKeys, Optional assignedKey, string reporterKey, Optional resolution, string priorityName, string textConstraint, SortFieldEnum sortField, SortOrderEnum order) : 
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
                null, 
                sortField, 
                order, 
                true, 
                true)
        {
            TestKey = testKey;
        }

        /// <summary>
        /// Returns only the test-link clause without calling the base version, so this override
        /// replaces whatever the base would add through this hook. Example: test key ABC-1 yields
        /// key in testPreConditions("ABC-1").
        /// </summary>
        protected override string AppendToJqlQuery()
        {
            return $"key in testPreConditions(\"{ TestKey }\")";
        }

        public class Builder : BaseBuilder<Builder, JiraPreConditionRequest>
        {
            public string TestKey { get; internal set; }
            public override JiraPreConditionRequest Build()
            {
                // TestKey is not checked here; if no SetTestKey call was made, the null key is
                // interpolated as empty text, giving testPreConditions("").
                return new JiraPreConditionRequest(MaxResults, StartIndexPosition, ProjectKey, TestKey, ProjectVersion, targetIssueKeys.ToArray(), AssigneeKey, ReporterKey, Resolution, PriorityName, TextConstraint, SortField, SortOrder);
            }
            /// <summary>
            /// All three target-key operations throw NotSupportedException, because the selection
            /// here comes from the test link rather than from a key list.
            /// </summary>
            public override Builder AddTargetKey(params string[] targetKeys)
            {
                throw new NotSupportedException("This method is not supported by this builder");
            }
            public override Builder ClearTargetKeys()
            {
                throw new NotSupportedException("This method is not supported by this builder");
            }
            public override Builder RemoveTargetKey(params string[] targetKeys)
            {
                throw new NotSupportedException("This method is not supported by this builder");
            }
            /// <summary>
            /// Sets the issue's Key of the Test, from which all PreConditions are listed.
            /// </summary>
            public Builder SetTestKey(Domain.Test.Test test)
            {
                // A null test leaves TestKey null instead of throwing.
                TestKey = test?.Key;
                return this;
            }

            /// <summary>
            /// Sets the issue's Key of the Test, from which all PreConditions are listed.
            /// </summary>
            public Builder SetTestKey(string testKey)
            {
                TestKey = testKey;
                return this;
            }

            protected override Builder This()
            {
                return this;
            }
        }
    }
}
