/*
 * Holds a filter for tests that a repository applies through AcceptContent. The constructor is
 * internal, so code outside the assembly creates one through Builder.
 */
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class TestQueryContext : IRepositoryQueryContext<Domain.Test.Test>
    {
        public readonly string AssigneeKey;
        public readonly string ReporterKey;
        public readonly bool IgnoreAssigneeKey;

        internal TestQueryContext(string assigneeKey, string reporterKey, bool ignoreAssigneeKey)
        {
            AssigneeKey = assigneeKey;
            ReporterKey = reporterKey;
            IgnoreAssigneeKey = ignoreAssigneeKey;
        }

        /// <summary>
        /// Unless ignored, a null AssigneeKey matches only unassigned tests. A null ReporterKey
        /// matches any reporter.
        /// </summary>
        public bool AcceptContent(Domain.Test.Test content)
        {
            // With the ignore flag off, the keys must be equal: a null AssigneeKey rejects a test
            // assigned to "user1", and "user1" rejects an unassigned test.
            var matchAssignee = IgnoreAssigneeKey || content.AssigneeKey == AssigneeKey;
            var matchReporter = ReporterKey == null || content.ReporterKey == ReporterKey;
            return matchAssignee && matchReporter;
        }

        public class Builder
        {
            public string AssigneeKey { get; set; }
            public string ReporterKey { get; set; }
            public bool IgnoreAssigneeKey { get; set; }

            /// <summary>
            /// With nothing set, the result accepts only unassigned tests, from any reporter.
            /// </summary>
            public TestQueryContext Build()
            {
                return new TestQueryContext(AssigneeKey, ReporterKey, IgnoreAssigneeKey);
            }
        }
    }
}
