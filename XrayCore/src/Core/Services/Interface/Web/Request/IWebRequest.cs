/*
 * Describes one web request: HTTP method, path, parameter and header maps, and an untyped body.
 */
using System.Collections.Generic;

namespace XrayCore.Core.Services.Interface.Web.Request
{
    public interface IWebRequest
    {
        Method Method { get; }
        string Path { get; }
        IDictionary<string, string> Parameters { get; }
        IDictionary<string, string> Header { get; }
        object Body { get; }
    }
}
