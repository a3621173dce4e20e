/*
 * ExecutionReportTest holds one test row of an execution report: its key, summary, total count,
 * per-status counts, fix versions and open and closed defect keys. FromDTO turns the DTO's
 * comma-separated defect link strings into trimmed key lists and wraps the single fix-version
 * string in a one-element list.
 */
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Reports.Executions;

namespace XrayCore.Core.Domain
{
    public class ExecutionReportTest
    {
        // The test key
        public string IssueKey { get; set; }

        // The issue Summary
        public string IssueSummary { get; set; }

        // Total number of tests
        public long TotalCount { get; set; }

        // Dictionary with the count for each possible status { "PASS" : 1, "FAIL" : 2, "EXECUTING" : 0, "TODO" : 1 }
        public Dictionary<string, int> StatusCount { get; set; }

        // Versions that tested in this plan
        public List<string> FixVersions { get; set; }
        
        // List of Open defects
        public List<string> OpenDefectsKeys { get; set; }
        
        // List of Closed defects
        public List<string> CloseDefectsKeys { get; set; }


        public ExecutionReportTest(string issueKey, string issueSummary, long totalCount, Dictionary<string,int> statusCount,
            List<string> fixVersions, List<string> openDefectsKeys, List<string> closeDefectsKeys)
        {
            IssueKey = issueKey;
            IssueSummary = issueSummary;
            TotalCount = totalCount;
            StatusCount = statusCount;
            FixVersions = fixVersions;
            OpenDefectsKeys = openDefectsKeys;
            CloseDefectsKeys = closeDefectsKeys;
        }

        public static ExecutionReportTest FromDTO(ExecutionResultDTO dto)
        {
            // For example, "DEF-1, DEF-2" becomes ["DEF-1", "DEF-2"] and a null string becomes an
            // empty list. An empty string still yields one empty entry.
            var openDefects = dto.OpenDefectsLink?.Split(',').Select(arg => arg.Trim()).ToList() ?? new List<string>();
            var closedDefects = dto.ClosedDefectsLinks?.Split(',').Select(arg => arg.Trim()).ToList() ?? new List<string>();
            // FixVersions is not split, so a null value gives a list holding one null.
            // TestCountByStatus must be non-null because it is dereferenced directly.
            return new ExecutionReportTest(dto.Key, dto.Summary, dto.TotalTests, dto.TestCountByStatus.CountByStatus,
                new List<string>() { dto.FixVersions }, openDefects, closedDefects);
        }
    }
}
