/*
 * Shapes for a traceability report. TraceabilityReportDTO holds a run count and a list of
 * RequirementDTO rows. Each row carries its issue details; ok, nok, not-run and unknown counts,
 * each with a percentage and a query; paging values; its TestIssueDTO list; its fix versions; and
 * a StatusCountDTO. Test issues nest a TestStatusDTO and RunDefectDTO entries, and the status
 * count nests lists of TestRunDTO grouped under string keys. RestSharp fills everything from the
 * keys in the DeserializeAs attributes.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Defect;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Step;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestStatus;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Reports.Traceability
{
    public class TraceabilityReportDTO
    {
        [DeserializeAs(Name = "testRunsCount")]
        public long TestRunsCount { get; set; }

        [DeserializeAs(Name = "requirements")]
        public List<RequirementDTO> RequirementsDto { get; set; }
    }

    /// <summary>
    /// This RequirementDTO shares its name with the coverage report's class, which has a different
    /// shape, so files importing both namespaces must qualify which one they mean.
    /// </summary>
    public class RequirementDTO
    {
        [DeserializeAs(Name = "issueKey")]
        public string IssueKey { get; set; }

        [DeserializeAs(Name = "issueIcon")]
        public string IssueIcon { get; set; }

        [DeserializeAs(Name = "issueSummary")]
        public string IssueSummary { get; set; }

        [DeserializeAs(Name = "status")]
        public string Status { get; set; }

        [DeserializeAs(Name = "statusStyle")]
        public string StatusStyle { get; set; }

        [DeserializeAs(Name = "wkfStatusColor")]
        public string WkfStatusColor { get; set; }

        [DeserializeAs(Name = "wkfStatusName")]
        public string WkfStatusName { get; set; }

        [DeserializeAs(Name = "ok")]
        public long Ok { get; set; }

        /// <summary>
        /// Each outcome has three fields, a count, a percentage and a query string, and Ok, Nok,
        /// Notrun and Unknown all follow this pattern.
        /// </summary>
        [DeserializeAs(Name = "okPercent")]
        public long OkPercent { get; set; }

        [DeserializeAs(Name = "okJql")]
        public string OkJql { get; set; }

        [DeserializeAs(Name = "nok")]
        public long Nok { get; set; }

        [DeserializeAs(Name = "nokPercent")]
        public long NokPercent { get; set; }

        [DeserializeAs(Name = "nokJql")]
        public string NokJql { get; set; }

        [DeserializeAs(Name = "notrun")]
        public long Notrun { get; set; }

        [DeserializeAs(Name = "notrunPercent")]
        public long NotrunPercent { get; set; }

        [DeserializeAs(Name = "notRunJql")]
        public string NotRunJql { get; set; }

        [DeserializeAs(Name = "unknown")]
        public long Unknown { get; set; }

        [DeserializeAs(Name = "unknownPercent")]
        public long UnknownPercent { get; set; }

        [DeserializeAs(Name = "unknownJql")]
        public string UnknownJql { get; set; }

        /// <summary>
        /// Start, Total and PageSize are copied as sent; nothing here slices TestIssues by them.
        /// </summary>
        [DeserializeAs(Name = "start")]
        public long Start { get; set; }

        [DeserializeAs(Name = "total")]
        public long Total { get; set; }

        [DeserializeAs(Name = "pageSize")]
        public long PageSize { get; set; }

        [DeserializeAs(Name = "testIssues")]
        public List<TestIssueDTO> TestIssues { get; set; }

        [DeserializeAs(Name = "fixVersions")]
        public List<FixVersionDTO> FixVersions { get; set; }

        [DeserializeAs(Name = "statusCount")]
        public StatusCountDTO StatusCount { get; set; }
    }

    /// <summary>
    /// One test linked to a requirement, with its status as a nested TestStatusDTO and the defects
    /// from the test as RunDefectDTO entries.
    /// </summary>
    public class TestIssueDTO
    {
        [DeserializeAs(Name = "id")]
        public long Id { get; set; }

        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "summary")]
        public string Summary { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }

        [DeserializeAs(Name = "type")]
        public string Type { get; set; }

        [DeserializeAs(Name = "wkfStatusName")]
        public string WkfStatusName { get; set; }

        [DeserializeAs(Name = "wkfStatusColor")]
        public string WkfStatusColor { get; set; }

        [DeserializeAs(Name = "status")]
        public TestStatusDTO Status { get; set; }

        [DeserializeAs(Name = "defectsFromTest")]
        public List<RunDefectDTO> testDefects { get; set; }
    }

    /// <summary>
    /// Grouping of outcomes for one issue. The two dictionaries hold lists of TestRunDTO under
    /// string keys, and the four long lists are bound from the okTests, nokTests, notRunTests and
    /// unknownTests keys.
    /// </summary>
    public class StatusCountDTO
    {
        /// <summary>
        /// GroupedTestRuns and OverallGroupedTestRuns share a shape but are bound from separate
        /// keys, so their contents can differ.
        /// </summary>
        [DeserializeAs(Name = "groupedTestRuns")]
        public Dictionary<string, List<TestRunDTO>> GroupedTestRuns { get; set; }
        [DeserializeAs(Name = "overallGroupedTestRuns")]
        public Dictionary<string, List<TestRunDTO>> OverallGroupedTestRuns { get; set; }

        [DeserializeAs(Name = "issueId")]
        public long IssueId { get; set; }

        /// <summary>
        /// An id that appears in more than one of these lists is kept as sent; nothing here
        /// deduplicates them.
        /// </summary>
        [DeserializeAs(Name = "okTests")]
        public List<long> OkTests { get; set; }

        [DeserializeAs(Name = "nokTests")]
        public List<long> NokTests { get; set; }

        [DeserializeAs(Name = "notRunTests")]
        public List<long> NotRunTests { get; set; }

        [DeserializeAs(Name = "unknownTests")]
        public List<long> UnknownTests { get; set; }
    }
}
