/*
 * One defect entry as listed for a test or run; its status arrives as a name string, not an
 * object.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Defect
{
    public class RunDefectDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }
        /// <summary>
        /// The response's "key" is exposed under the name IssueKey.
        /// </summary>
        [DeserializeAs(Name = "key")]
        public string IssueKey { get; set; }
        [DeserializeAs(Name = "summary")]
        public string Summary { get; set; }
        [DeserializeAs(Name = "status")]
        public string StatusName { get; set; }
        [DeserializeAs(Name = "iconUrl")]
        public string IconUrl { get; set; }
    }
}
