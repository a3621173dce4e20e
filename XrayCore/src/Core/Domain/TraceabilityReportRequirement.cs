/*
 * Builds a traceability report from response DTOs: each requirement holds its linked tests, and
 * each test holds its status, defects and the runs recorded for it.
 * TraceabilityReportRequirement.FromDTO walks the requirement's test issues, looks up each test's
 * runs by test key in the requirement's grouped run map, and passes both to
 * TraceabilityReportTest.FromDTO, which converts the runs with TestRun.FromDTO. Fix versions are
 * reduced to their names.
 */
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain
{
    public class TraceabilityReportRequirement
    {
        public string IssueKey { get; set; }
        public string IssueIcon { get; set; }
        public string IssueSummary { get; set; }

        public string Status { get; set; }
        public string StatusStyle { get; set; }

        public string WkfStatusColor { get; set; }
        public string WkfStatusName { get; set; }

        public List<TraceabilityReportTest> Tests { get; set; }
        /// <summary>
        /// Version names only, flattened from the DTO's version objects by FromDTO.
        /// </summary>
        public List<string> FixVersions { get; set; }

        public TraceabilityReportRequirement(string issueKey, string issueIcon, string issueSummary, string status,
            string statusStyle, string wkfStatusColor, string wkfStatusName, List<TraceabilityReportTest> tests, List<string> fixVersions)
        {
            IssueKey = issueKey;
            IssueIcon = issueIcon;
            IssueSummary = issueSummary;
            Status = status;
            StatusStyle = statusStyle;
            WkfStatusColor = wkfStatusColor;
            WkfStatusName = wkfStatusName;
            Tests = tests;
            FixVersions = fixVersions;
        }

        /// <summary>
        /// True when the issue key or summary passes KeepString; no other field is searched.
        /// </summary>
        public bool MatchString(string textConstraint)
        {
            var issueKey = (IssueKey).KeepString(textConstraint);
            var issueSummary = (IssueSummary).KeepString(textConstraint);

            return (issueKey || issueSummary);
        }
        
        public static TraceabilityReportRequirement FromDTO(Core.Services.Implementations.Web.Response.DTO.Reports.Traceability.RequirementDTO dto)
        {
            // A null TestIssues list gives an empty test list.
            var mergedTests =
                dto.TestIssues?.Select(test =>
                {
                    // Stays null when StatusCount is null or the test key is absent from the map,
                    // and is then replaced by an empty list, so every test receives a non-null run
                    // list.
                    List<Core.Services.Implementations.Web.Response.DTO.TestRun.TestRunDTO> testruns = null;
                    dto.StatusCount?.GroupedTestRuns.TryGetValue(test.Key, out testruns);
                    return TraceabilityReportTest.FromDTO(test, testruns ?? new List<Core.Services.Implementations.Web.Response.DTO.TestRun.TestRunDTO>());
                }).ToList() ?? new List<TraceabilityReportTest>();
            
            // Only the name of each version is kept; a null list becomes empty.
            var flatFixVersion = dto.FixVersions?.Select(v => v.Name).ToList() ?? new List<string>();                                      
            return new TraceabilityReportRequirement(dto.IssueKey, dto.IssueIcon, dto.IssueSummary, dto.Status, dto.StatusStyle, dto.WkfStatusColor, dto.WkfStatusName, mergedTests, flatFixVersion);
        }
    }

    /// <summary>
    /// One test inside a requirement's traceability entry, carrying its own runs and defects.
    /// </summary>
    public class TraceabilityReportTest
    {
        public long Id { get; internal set; }
        public string Key { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }

        public TestStatus Status;
        public string WkfStatusColor { get; set; }
        public string WkfStatusName { get; set; }
        
        public List<TestRun> TestRuns { get; set; }
        public List<RunDefect> TestDefects{ get; set; }

        public TraceabilityReportTest(TestStatus status,long id, string key, string summary, string description, string type, string wkfStatusColor,
            string wkfStatusName, List<TestRun> testRuns, List<RunDefect> defects)
        {
            Status = status;
            Id = id;
            Key = key;
            Summary = summary;
            Description = description;
            Type = type;
            WkfStatusColor = wkfStatusColor;
            WkfStatusName = wkfStatusName;
            TestRuns = testRuns;
            TestDefects = defects;
        }
        
        /// <summary>
        /// runs must be non-null, and dto.Status and dto.testDefects are read without null checks.
        /// Runs are converted without a Test, so each one has TestType Unkown and an empty
        /// TestSummary.
        /// </summary>
        public static TraceabilityReportTest FromDTO(Core.Services.Implementations.Web.Response.DTO.Reports.Traceability.TestIssueDTO dto, List<Core.Services.Implementations.Web.Response.DTO.TestRun.TestRunDTO> runs)
        {
            var status = TestStatus.FromDTO(dto.Status);
            var testRuns = runs.Select(arg => TestRun.FromDTO(arg)).ToList();
            var testDefects = dto.testDefects.Select(RunDefect.FromDTO).ToList();
            
            return new TraceabilityReportTest(status, dto.Id, dto.Key, dto.Summary, dto.Description, dto.Type, dto.WkfStatusColor, dto.WkfStatusName, testRuns, testDefects);
        }
    }
}
