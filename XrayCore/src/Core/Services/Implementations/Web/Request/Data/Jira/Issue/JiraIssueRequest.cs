/*
 * Builds a Jira issue search request that adds JQL clauses for status, issue type, requirement
 * coverage and test-run results on top of the base Jira request. The nested Builder gathers filter
 * values in lists and properties. Build copies them into arrays and strings and passes them to the
 * constructor, which keeps them in readonly fields. When the request is sent, Parameters adds the
 * target keys, and AppendToJqlQuery joins the non-empty clauses with " and ". Adding requirements
 * or test-execution statuses switches off the builder's AppendEnvironment and AppendProjectVersion
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using static XrayCore.Core.Domain.TestStatus;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue
{
    public class JiraIssueRequest : BaseJiraRequest
    {
        /// <summary>
        /// Starts from the base dictionary and adds "keys" only when at least one target key
        /// exists, joining them with semicolons, so {"A-1","A-2"} becomes "A-1;A-2". A null or
        /// empty TargetKeys leaves the base parameters as they are.
        /// </summary>
        public override IDictionary<string, string> Parameters
        {
            get
            {
                var parameters = base.Parameters;

                if (TargetKeys != null && TargetKeys.Length >= 1)
                    parameters["keys"] = string.Join(";", TargetKeys);

                return parameters;
            }
        }

        /// <summary>
        /// This request sends no extra headers and no body; everything travels in the query
        /// parameters and JQL.
        /// </summary>
        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// Status id as text; a null, empty or whitespace value leaves out the status clause.
        /// </summary>
        public readonly string IssueStatusDesignator;

        public readonly string[] IssueTypes;

        public readonly string[] RequirementNames;

        public readonly string TestPlanKey;

        public readonly string TestExecutionKey;

        /// <summary>
        /// Status names joined with "|"; they take effect only when TestExecutionKey is also set.
        /// </summary>
        public readonly string[] TestRunStatus;

        /// <summary>
        /// When false, the query adds a clause that excludes subtask issue types.
        /// </summary>
        public readonly bool IncludeSubTaskTypes;

        protected override string IssueType => null;

        /// <summary>
        /// The paging, project, people, sort and append settings go to the base constructor, while
        /// the test plan key and the issue-specific filters are stored here.
        /// </summary>
        internal JiraIssueRequest
        (
            int maxResults,
            int startIndexPosition,
            string projectKey,
            Optional projectVersion,
            string testPlanKey,
            Optional testEnvironment,
            string[] targetKeys,
            Optional assignedKey,
            string reporterKey,
            Optional resolution,
            string priorityName,
            string textConstraint,
            string issueStatusDesignator,
            string[] issueTypes,
            string[] requirementNames,
            string testExecutionKey,
            string[] testRunStatus,
            SortFieldEnum sortField,
            SortOrderEnum order,
            bool appendVersion,
            bool appendEnvironment,
            bool includeSubtaskTypes
        ) : base(
            maxResults,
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
            appendEnvironment,
            appendVersion
        )
        {
            IssueStatusDesignator = issueStatusDesignator;
            IssueTypes = issueTypes;
            RequirementNames = requirementNames;
            TestPlanKey = testPlanKey;
            TestExecutionKey = testExecutionKey;
            TestRunStatus = testRunStatus;
            IncludeSubTaskTypes = includeSubtaskTypes;

        }

        /// <summary>
        /// Clauses are added in a fixed order: subtask exclusion, status, issue types,
        /// requirements, test execution. Each one is added only when its input is non-empty, and an
        /// empty string is returned when none apply. Example: IncludeSubTaskTypes false, status "3"
        /// and types {"Bug","Task"} give issuetype not in subtaskIssueTypes() and status="3" and
        /// (issuetype="Bug" OR issuetype="Task").
        /// </summary>
        protected override string AppendToJqlQuery()
        {
            // Returns " and " only when the query already has content, so the first clause gets no
            // leading connector.
            string and(string query)
            {
                if (string.IsNullOrEmpty(query))
                    return string.Empty;
                return " and ";
            }

            // Backslashes are doubled first, so the backslashes added before quotes are not
            // doubled again; for example a"b becomes a\"b. A null value stays null.
            string escape(string value)
            {
                return value?.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'");
            }

            //Get status JQL query
            var query = string.Empty;
            var statusQuery = !string.IsNullOrWhiteSpace(IssueStatusDesignator) ?
                                "status=\"" + escape(IssueStatusDesignator) + "\"" : string.Empty;

            //Get issue types JQL query
            var _issueTypes = string.Empty;
            // A null IssueTypes gives a null array, which skips the clause. The types are
            // OR-joined and wrapped in parentheses so the OR does not mix with the surrounding
            // "and" clauses.
            var issueTypes = IssueTypes?.Select(typeStr => $"issuetype=\"{escape(typeStr)}\"")?.ToArray();
            if (issueTypes?.Length > 0)
            {
                _issueTypes = string.Join(" OR ", issueTypes);
                _issueTypes = "(" + _issueTypes + ")";
            }

            // All requirement statuses are passed as one "|"-separated argument, for example
            // {"OK","NOK"} becomes "OK|NOK".
            var requirementsStr = RequirementNames != null && RequirementNames.LongLength > 0 ?
                                  string.Join("|", RequirementNames) : string.Empty;
            var requirementsQuery = string.Empty;
            if (!string.IsNullOrWhiteSpace(requirementsStr))
            {
                var env = string.Empty;
                // Environment argument: an empty string when there is no environment, "__NULL__"
                // when one is set but empty, and otherwise its Id.
                if (TestEnvironment != null)
                    env = TestEnvironment.IsEmpty ? "__NULL__" : TestEnvironment.Id;

                // With a test plan key, the filter is requirementsWithStatusByTestPlan(statuses,
                // plan, env). Without one, it is requirements(statuses, project, version or empty,
                // env).
                if (!string.IsNullOrWhiteSpace(TestPlanKey))
                    requirementsQuery += $"(issue in requirementsWithStatusByTestPlan('{escape(requirementsStr)}', \"{escape(TestPlanKey)}\", \"{escape(env)}\"))";
                else
                    requirementsQuery += $"(issue in requirements('{escape(requirementsStr)}', \"{escape(ProjectKey)}\", \"{escape(ProjectVersion?.Id ?? string.Empty)}\",\"{escape(env)}\"))";
            }
            
            var testRunStatusStr = TestRunStatus != null && TestRunStatus.LongLength > 0 ?
                                  string.Join("|", TestRunStatus) : string.Empty;
            var testExecutionQuery = string.Empty;

            // Both the statuses and the execution key are required; either one alone adds no
            // clause.
            if (!string.IsNullOrWhiteSpace(testRunStatusStr) && !string.IsNullOrWhiteSpace(TestExecutionKey))
                testExecutionQuery += $"(issue in testExecutionTests('{escape(TestExecutionKey)}', '{escape(testRunStatusStr)}'))";

            if (!IncludeSubTaskTypes)
                query += and(query) + "issuetype not in subtaskIssueTypes()";            
            if (!string.IsNullOrWhiteSpace(statusQuery))
                query += and(query) + statusQuery;
            if (!string.IsNullOrWhiteSpace(_issueTypes))
                query += and(query) + _issueTypes;
            if (!string.IsNullOrWhiteSpace(requirementsQuery))
                query += and(query) + requirementsQuery;
            if (!string.IsNullOrWhiteSpace(testExecutionQuery))
                query += and(query) + testExecutionQuery;

            return query;
        }

        /// <summary>
        /// Fluent builder; each setter returns Builder so calls can be chained before Build.
        /// </summary>
        public class Builder :
            BaseBuilder<Builder, JiraIssueRequest>
        {
            public IssueStatus IssueStatus { get; set; }

            /// <summary>
            /// Subtask types are included by default; setting this to false adds the exclusion
            /// clause.
            /// </summary>
            public bool IncludeSubTasksTypes { get; set; } = true;

            private readonly List<string> issueTypes = new List<string>();
            public IReadOnlyList<string> IssueTypes => issueTypes.AsReadOnly();

            private List<RequirementStatus> requirements = new List<RequirementStatus>();
            public IReadOnlyList<RequirementStatus> Requirements => requirements.AsReadOnly();

            public string TestPlanKey { get; set; }

            public string TestExecutionKey { get; set; }

            private List<Domain.TestStatus> testExecutionStatus = new List<Domain.TestStatus>();
            public IReadOnlyList<Domain.TestStatus> TestExecutionStatus => testExecutionStatus.AsReadOnly();

            /// <summary>
            /// Takes a snapshot of the current builder state. The lists are copied into new arrays,
            /// so later changes to the builder do not reach a request already built. A null
            /// IssueStatus gives a null designator. Requirements map to Type.ToString() and
            /// statuses map to Name.
            /// </summary>
            public override JiraIssueRequest Build()
            {
                var _maxResults = MaxResults;
                var _startResultsHere = StartIndexPosition;
                var _projectKey = ProjectKey;
                var _projectVersion = ProjectVersion;
                var _testPlanKey = TestPlanKey;
                var _environment = Environment;
                var _targetKeys = targetIssueKeys.ToArray();
                var _assigneeKey = AssigneeKey;
                var _reporterKey = ReporterKey;
                var _resolution = Resolution;
                var _priorityName = PriorityName;
                var _textConstraint = TextConstraint;
                var _issueStatusDesignator = IssueStatus?.Id.ToString();
                var _issueTypes = issueTypes.ToArray();
                var _requirements = Requirements?.Select(status => status.Type.ToString())?.ToArray();
                var _testExecutionKey = TestExecutionKey;
                var _testExecutionStatus = TestExecutionStatus?.Select(status => status.Name)?.ToArray();
                
                return new JiraIssueRequest
                (
                    maxResults:           _maxResults,
                    startIndexPosition:   _startResultsHere,
                    projectKey:           _projectKey,
                    projectVersion:       _projectVersion,
                    testPlanKey:          _testPlanKey,
                    testEnvironment:      _environment,
                    targetKeys:           _targetKeys,
                    assignedKey:          _assigneeKey,
                    reporterKey:          _reporterKey,
                    resolution:           _resolution,
                    priorityName:         _priorityName,
                    textConstraint:       _textConstraint,
                    issueStatusDesignator:_issueStatusDesignator,
                    issueTypes:           _issueTypes,
                    requirementNames:     _requirements,
                    testExecutionKey:     _testExecutionKey,
                    testRunStatus:        _testExecutionStatus,
                    sortField:            SortField,
                    order:                SortOrder,
                    appendVersion:        AppendProjectVersion,
                    appendEnvironment:    AppendEnvironment,
                    includeSubtaskTypes:  IncludeSubTasksTypes
                );
            }

            /// <summary>
            /// Lets the shared BaseBuilder methods return the concrete Builder type when chaining.
            /// </summary>
            protected override Builder This()
            {
                return this;
            }

            /// <summary>
            /// Null or whitespace types are ignored.
            /// </summary>
            public Builder AddIssueType(string issueType)
            {
                if (!string.IsNullOrWhiteSpace(issueType))
                    issueTypes.Add(issueType);
                
                return this;
            }

            /// <summary>
            /// Adds every item without the blank check the single-item overload uses; a null
            /// sequence is ignored.
            /// </summary>
            public Builder AddIssueType(IEnumerable<string> issueTypes)
            {
                if (issueTypes != null) this.issueTypes.AddRange(issueTypes);
                return this;
            }

            public Builder ClearIssueTypes()
            {
                issueTypes.Clear();
                return this;
            }

            /// <summary>
            /// Turns off AppendEnvironment and AppendProjectVersion; they stay off even if
            /// ClearRequirements is called later.
            /// </summary>
            public Builder AddRequirement(RequirementStatus requirement)
            {
                requirements?.Add(requirement);
                AppendEnvironment = false;
                AppendProjectVersion = false;

                return this;
            }

            /// <summary>
            /// The flags are turned off only when the given sequence has items; the sequence is
            /// enumerated twice, once by AddRange and once by Any.
            /// </summary>
            public Builder AddRequirement(IEnumerable<RequirementStatus> requirements)
            {
                if (requirements == null)
                    return this;

                this.requirements.AddRange(requirements);
                if (requirements.Any())
                {
                    AppendEnvironment = false;
                    AppendProjectVersion = false;
                }                

                return this;
            }

            public Builder ClearRequirements()
            {
                requirements.Clear();
                return this;
            }

            /// <summary>
            /// Like AddRequirement, this turns off both append flags every time it is called.
            /// </summary>
            public Builder AddTestExecutionStatus(Domain.TestStatus status)
            {
                testExecutionStatus?.Add(status);
                AppendEnvironment = false;
                AppendProjectVersion = false;

                return this;
            }

            /// <summary>
            /// Any checks the whole status list, not just the added sequence, so an empty sequence
            /// still turns off the flags if earlier statuses exist.
            /// </summary>
            public Builder AddTestExecutionStatus(IEnumerable<Domain.TestStatus> statuses)
            {
                if (statuses == null)
                    return this;

                testExecutionStatus.AddRange(statuses);
                if (testExecutionStatus.Any())
                {
                    AppendEnvironment = false;
                    AppendProjectVersion = false;
                }

                return this;
            }

            /// <summary>
            /// Clearing the statuses does not turn the append flags back on.
            /// </summary>
            public Builder ClearTestExecutionStatus()
            {
                testExecutionStatus.Clear();
                return this;
            }
        }
    }
}
