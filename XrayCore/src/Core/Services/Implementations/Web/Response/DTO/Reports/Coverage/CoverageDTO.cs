/*
 * Shapes for a coverage report. DetailDTO pairs a status, a group reference and a query string
 * with its list of RequirementDTO rows, and each row carries counts plus one query string per
 * count. ResultsetDTO carries no DeserializeAs attributes and pairs a status and a priority with a
 * count. This RequirementDTO is a different class from the one in the Traceability namespace, so
 * which one a caller gets depends on its using directives.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Reports.Coverage
{
    public class DetailDTO
    {
        /// <summary>
        /// Status is typed as StatusEnum, so the response's text must bind to that enum during
        /// deserialization.
        /// </summary>
        [DeserializeAs(Name = "status")]
        public StatusEnum Status { get; set; }

        [DeserializeAs(Name = "group")]
        public GroupDTO Group { get; set; }

        [DeserializeAs(Name = "jqlQuery")]
        public string JqlQuery { get; set; }

        [DeserializeAs(Name = "requirements")]
        public List<RequirementDTO> Requirements { get; set; }
    }

    public class GroupDTO
    {
        [DeserializeAs(Name = "id")]
        public string Id { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }
    }

    public class RequirementDTO
    {
        [DeserializeAs(Name = "issueId")]
        public long IssueId { get; set; }

        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "summary")]
        public string Summary { get; set; }

        /// <summary>
        /// Total, Ok, Nok and NotRun are separate long counters, each paired with its own query
        /// string; nothing here checks that the parts add up to Total.
        /// </summary>
        [DeserializeAs(Name = "total")]
        public long Total { get; set; }

        [DeserializeAs(Name = "total_jqlQuery")]
        public string TotalJqlQuery { get; set; }

        [DeserializeAs(Name = "ok")]
        public long Ok { get; set; }

        [DeserializeAs(Name = "ok_jqlQuery")]
        public string OkJqlQuery { get; set; }

        [DeserializeAs(Name = "nok")]
        public long Nok { get; set; }

        [DeserializeAs(Name = "nok_jqlQuery")]
        public string NokJqlQuery { get; set; }

        [DeserializeAs(Name = "notRun")]
        public long NotRun { get; set; }

        [DeserializeAs(Name = "notRun_jqlQuery")]
        public string NotRunJqlQuery { get; set; }

        [DeserializeAs(Name = "completeness")]
        public double Completeness { get; set; }
    }

    //This is additional model, not listed in  DTO
    public class ResultsetDTO
    {
        public StatusEnum Status { get; set; }
        public string Priority { get; set; }

        public int Count { get; set; }
    }
}
