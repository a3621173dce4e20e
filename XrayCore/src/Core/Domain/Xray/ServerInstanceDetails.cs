using RestSharp.Deserializers;

namespace XrayCore.Core.Domain.Xray
{
    /// <summary>
    /// Answer of the plug-in's installation settings: {"xray": {"version": "4.2.0"}}.
    /// </summary>
    public class ServerInstanceDetails
    {
        [DeserializeAs(Name = "xray")]
        public XrayDetails Xray { get; set; }
    }
}
