using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestStatus
{
    /// <summary>
    /// A test or test step status of the plug-in's settings. Rank is numeric text;
    /// RequirementName is the coverage status it counts as (OK, NOK, NOTRUN, UNKNOWN).
    /// </summary>
    public class TestStatusDTO
    {
        [DeserializeAs(Name = "id")]
        public string Id { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }

        [DeserializeAs(Name = "rank")]
        public string Rank { get; set; }

        [DeserializeAs(Name = "isFinal")]
        public bool IsFinal { get; set; }

        [DeserializeAs(Name = "color")]
        public string ColorHex { get; set; }

        [DeserializeAs(Name = "requirementStatusName")]
        public string RequirementName { get; set; }
    }
}
