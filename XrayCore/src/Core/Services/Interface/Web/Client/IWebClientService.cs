/*
 * Web client contract tied to a Jira environment. Execute sends an IWebRequest and returns either
 * an untyped response or one typed as TOutput. The typed call may also take a map from content
 * type to IDeserializer. ExecuteDownload either returns the body as bytes or takes a save file
 * path and returns a bool. Each call defaults to a 30000 ms timeout and accepts a cancellation
 * token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Web.Request;
using XrayCore.Core.Services.Interface.Web.Response;
using XrayCore.Core.Services.Interface.Web.Response.Serializer;

namespace XrayCore.Core.Services.Interface.Web.Client
{
    public interface IWebClientService
    {
        JiraEnvironment Environment { get; }

        Task<IWebResponse> Execute(
            IWebRequest request,
            int timeout_ms = 30000, CancellationToken ct = default(CancellationToken));

        Task<IWebResponse<TOutput>> Execute<TOutput>(
            IWebRequest request,
            int timeout_ms = 30000, CancellationToken ct = default(CancellationToken),
            IDictionary<string, IDeserializer> contentTypeDeserializer = null) where TOutput : class, new();

        Task<byte[]> ExecuteDownload(
            IWebRequest request,
            int timeout_ms = 30000, CancellationToken ct = default(CancellationToken));

        Task<bool> ExecuteDownload(
            IWebRequest request, string saveFilePath,
            int timeout_ms = 30000, CancellationToken ct = default(CancellationToken));
    }
}
