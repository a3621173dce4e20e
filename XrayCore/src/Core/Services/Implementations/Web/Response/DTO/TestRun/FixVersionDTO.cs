using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun
{
    /// <summary>
    /// A fix version as a test run or a report lists it; the id comes as text.
    /// </summary>
    public class FixVersionDTO
    {
        [DeserializeAs(Name = "id")]
        public string Id { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }
    }
}
