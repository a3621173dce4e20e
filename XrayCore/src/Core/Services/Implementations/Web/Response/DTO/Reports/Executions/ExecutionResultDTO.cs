/*
 * Shape for one row of an execution report: identity, dates, a test total, per-status counts in a
 * nested TestCountByStatusDTO, elapsed time, and defect counts with links. Dates and elapsed time
 * stay as raw strings, so any parsing falls to the caller.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Reports.Executions
{
    public class ExecutionResultDTO
    {
        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "summary")]
        public string Summary { get; set; }

        [DeserializeAs(Name = "startDate")]
        public string StartDate { get; set; }

        [DeserializeAs(Name = "endDate")]
        public string EndDate { get; set; }

        /// <summary>
        /// TotalTests sits beside TestCountByStatus.TotalCount; each is read separately, and
        /// nothing here reconciles the two.
        /// </summary>
        [DeserializeAs(Name = "totalTests")]
        public long TotalTests { get; set; }

        [DeserializeAs(Name = "testCountByStatus")]
        public TestCountByStatusDTO TestCountByStatus { get; set; }

        [DeserializeAs(Name = "elapsedTime")]
        public string ElapsedTime { get; set; }

        [DeserializeAs(Name = "openDefects")]
        public long OpenDefects { get; set; }

        [DeserializeAs(Name = "openDefectsLink")]
        public string OpenDefectsLink { get; set; }

        [DeserializeAs(Name = "closedDefects")]
        public long ClosedDefects { get; set; }

        /// <summary>
        /// FixVersions is a single string here, not a list as in the traceability report.
        /// </summary>
        [DeserializeAs(Name = "fixVersions")]
        public string FixVersions { get; set; }

        [DeserializeAs(Name = "closedDefectsLinks")]
        public string ClosedDefectsLinks { get; set; }
    }

    public class TestCountByStatusDTO
    {
        [DeserializeAs(Name = "finalCount")]
        public long FinalCount { get; set; }

        [DeserializeAs(Name = "totalCount")]
        public long TotalCount { get; set; }

        [DeserializeAs(Name = "successCount")]
        public long SuccessCount { get; set; }

        /// <summary>
        /// CountByStatus maps each status name in the response to its count, held as an int, unlike
        /// the long counters beside it.
        /// </summary>
        [DeserializeAs(Name = "countByStatus")]
        public Dictionary<string, int> CountByStatus { get; set; }
    }
}
