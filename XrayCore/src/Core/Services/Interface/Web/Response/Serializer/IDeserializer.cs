/*
 * Turns a web response into a T, configured by root element, namespace and date format.
 */
namespace XrayCore.Core.Services.Interface.Web.Response.Serializer
{
    public interface IDeserializer
    {
        string RootElement { get; set; }
        string Namespace { get; set; }
        string DateFormat { get; set; }

        T Deserialize<T>(IWebResponse response);
    }
}
