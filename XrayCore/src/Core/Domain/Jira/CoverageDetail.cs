using System;
using System.Linq;

namespace XrayCore.Core.Domain.Jira
{
    /// <summary>
    /// One priority group of the coverage report: how many requirements it holds and how they split
    /// over the requirement statuses.
    /// </summary>
    public class CoverageDetail
    {
        public IssuePriority Priority { get; internal set; }
        public int TotalIssues { get; internal set; }
        public RequirementDetail[] RequirementDetails { get; internal set; }

        /// <summary>
        /// Each coverage entry is (status, count, requirement keys).
        /// </summary>
        public CoverageDetail(IssuePriority priority, int totalIssues, Tuple<TestStatus.RequirementStatus, int, string[]>[] coverage)
        {
            Priority = priority;
            TotalIssues = totalIssues;
            RequirementDetails = coverage
                .Select(entry => new RequirementDetail(entry.Item1, entry.Item2, totalIssues, entry.Item3))
                .ToArray();
        }

        public class RequirementDetail
        {
            public TestStatus.RequirementStatus RequirementStatus { get; internal set; }
            public int Count { get; internal set; }
            public string[] IssueKeys { get; internal set; }

            /// <summary>
            /// Share of the group, 0 to 100: 3 of 12 gives 25.
            /// </summary>
            public float Percentage { get; internal set; }

            public RequirementDetail(TestStatus.RequirementStatus requirementStatus, int count, int total, string[] issueKeys)
            {
                RequirementStatus = requirementStatus;
                Count = count;
                IssueKeys = issueKeys;
                Percentage = total == 0 ? 0 : count * 100f / total;
            }
        }
    }
}
