/*
 * HTTP verbs a web request can carry, including MERGE and COPY.
 */
namespace XrayCore.Core.Services.Interface.Web.Request
{
    public enum Method
    {
        GET, POST, PUT, DELETE, HEAD, OPTIONS, PATCH, MERGE, COPY
    }
}
