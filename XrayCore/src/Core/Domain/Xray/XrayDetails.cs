using RestSharp.Deserializers;

namespace XrayCore.Core.Domain.Xray
{
    /// <summary>
    /// The installed plug-in. Version may carry a suffix after "_", e.g. "4.0.0_BGS000-SNAPSHOT".
    /// </summary>
    public class XrayDetails
    {
        [DeserializeAs(Name = "version")]
        public string Version { get; set; }
    }
}
