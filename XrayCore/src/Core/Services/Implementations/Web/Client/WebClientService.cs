/*
 * Every call goes through Send. Send builds the URL from the signed-in account's current
 * environment, unless the request already holds an absolute one. It then copies query parameters,
 * headers and a JSON body onto a new RestSharp request and adds the auth header. Transport
 * failures and 400 or 5xx answers become exceptions. The Execute methods wrap what Send returns in
 * a private WebResponse that forwards every property to the RestSharp response; the generic one
 * also fills Data, choosing a deserializer by content type. The download methods return the raw
 * bytes or write them to a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json;
using RestSharp;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Web.Client;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Core.Services.Interface.Web.Request;
using XrayCore.Core.Services.Interface.Web.Response;
using XrayCore.Core.Services.Interface.Web.Response.Serializer;
using XrayCore.Extensions;

namespace XrayCore.Core.Services.Implementations.Web.Client
{
    /// <summary>
    /// Sends requests to the current environment with RestSharp, each signed with the OAuth header
    /// of the signed-in account. HTTP answers come back as responses, apart from 400 and server
    /// errors, which throw RequestFailedException; a host that cannot be reached throws
    /// EndpointNotReachableException.
    /// </summary>
    public class WebClientService : IWebClientService
    {
        /// <summary>
        /// Resolved from the container on every read, so each request uses whatever environment is
        /// current at that moment.
        /// </summary>
        public JiraEnvironment Environment => App.Container.Resolve<IAuthenticationService>().CurrentEnvironment;

        /// <summary>
        /// Returns whatever Send lets through, including 401 or 404 answers, so callers must check
        /// IsSuccessful.
        /// </summary>
        public async Task<IWebResponse> Execute(IWebRequest request, int timeout_ms = 30000, CancellationToken ct = default(CancellationToken))
        {
            return new WebResponse(request, await Send(request, timeout_ms, ct));
        }

        /// <summary>
        /// Data is set only for a successful answer with a non-empty body; otherwise it stays null.
        /// The keys of contentTypeDeserializer are bare media types such as "application/json",
        /// without parameters.
        /// </summary>
        public async Task<IWebResponse<TOutput>> Execute<TOutput>(IWebRequest request, int timeout_ms = 30000, CancellationToken ct = default(CancellationToken),
            IDictionary<string, IDeserializer> contentTypeDeserializer = null) where TOutput : class, new()
        {
            var response = new WebResponse<TOutput>(request, await Send(request, timeout_ms, ct));

            if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content))
            {
                // Drops the parameters, so "application/json; charset=utf-8" becomes
                // "application/json" before the lookup in contentTypeDeserializer.
                var contentType = response.ContentType?.Split(';')[0].Trim();
                IDeserializer deserializer = null;
                if (contentType != null)
                    contentTypeDeserializer?.TryGetValue(contentType, out deserializer);

                // Without a matching deserializer, RestSharp's JSON serializer is used, and it
                // reads the DeserializeAs names on the DTOs.
                response.Data = deserializer != null
                    ? deserializer.Deserialize<TOutput>(response)
                    : new RestSharp.Serialization.Json.JsonSerializer().Deserialize<TOutput>(response.RestResponse);
            }

            return response;
        }

        /// <summary>
        /// Returns null for any answer that is not successful, such as 404; 400, 5xx and
        /// unreachable hosts still throw from Send.
        /// </summary>
        public async Task<byte[]> ExecuteDownload(IWebRequest request, int timeout_ms = 30000, CancellationToken ct = default(CancellationToken))
        {
            var response = await Send(request, timeout_ms, ct);
            return response.IsSuccessful ? response.RawBytes : null;
        }

        /// <summary>
        /// Returns false without touching the disk when nothing was downloaded.
        /// </summary>
        public async Task<bool> ExecuteDownload(IWebRequest request, string saveFilePath, int timeout_ms = 30000, CancellationToken ct = default(CancellationToken))
        {
            var bytes = await ExecuteDownload(request, timeout_ms, ct);
            if (bytes == null)
                return false;

            // Creates any missing folders of the target path; File.WriteAllBytes then replaces an
            // existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(saveFilePath));
            File.WriteAllBytes(saveFilePath, bytes);
            return true;
        }

        private async Task<IRestResponse> Send(IWebRequest request, int timeout_ms, CancellationToken ct)
        {
            // Read once, so the URL and the auth header are taken from the same environment.
            var environment = Environment;
            // A path from the server (an attachment's content link) is already absolute.
            var url = Uri.IsWellFormedUriString(request.Path, UriKind.Absolute)
                ? request.Path
                : environment.Endpoint.AbsoluteUri.UriCombine(request.Path);

            // A new client for each call, bound to the full URL; Timeout is in milliseconds, so
            // the default 30000 is 30 seconds.
            var client = new RestClient(url) { Timeout = timeout_ms };
            // Maps by name: request.Method must have a member of the same name in
            // RestSharp.Method, or Enum.Parse throws ArgumentException.
            var restRequest = new RestRequest((RestSharp.Method)Enum.Parse(typeof(RestSharp.Method), request.Method.ToString()));

            // Null parameters become an empty dictionary, so both the query loop and the auth call
            // below have something to iterate.
            var parameters = request.Parameters ?? new Dictionary<string, string>();
            foreach (var parameter in parameters)
                restRequest.AddQueryParameter(parameter.Key, parameter.Value);

            if (request.Header != null)
                foreach (var header in request.Header)
                    restRequest.AddHeader(header.Key, header.Value);

            // The body is serialised with Json.NET and sent as the raw request body with content
            // type application/json.
            if (request.Body != null)
                restRequest.AddParameter("application/json", JsonConvert.SerializeObject(request.Body), ParameterType.RequestBody);

            if (environment != null)
            {
                // The header is computed from the same method, final URL and query parameters that
                // are sent; the parameters are passed as a copy, so the authentication service
                // gets its own dictionary.
                var auth = App.Container.Resolve<IAuthenticationService>()
                    .RequestAuthHeader(environment, request.Method.ToString(), url, new Dictionary<string, string>(parameters));
                restRequest.AddHeader(auth.key, auth.value);
            }

            var response = await client.ExecuteTaskAsync(restRequest, ct);
            // A cancelled call returns as a response that is not Completed; throwing here keeps it
            // from being reported as an unreachable endpoint below.
            ct.ThrowIfCancellationRequested();

            // Order matters here: a timeout is also not Completed, so it must be tested first to
            // surface as a 408 RequestFailedException.
            if (response.ResponseStatus == ResponseStatus.TimedOut)
                throw new RequestFailedException(HttpStatusCode.RequestTimeout, response.ErrorMessage, response.ErrorException);
            if (response.ResponseStatus != ResponseStatus.Completed)
                throw new EndpointNotReachableException(response.ErrorMessage, response.ErrorException);
            // Only 400 and codes of 500 and above throw; 401, 403, 404 and other answers return
            // normally with IsSuccessful false.
            if (response.StatusCode == HttpStatusCode.BadRequest || (int)response.StatusCode >= 500)
                throw new RequestFailedException(response.StatusCode, response.Content);

            return response;
        }

        /// <summary>
        /// Adapts a RestSharp response to IWebResponse; every property reads through to
        /// RestResponse on each access.
        /// </summary>
        private class WebResponse : IWebResponse
        {
            internal readonly IRestResponse RestResponse;

            internal WebResponse(IWebRequest request, IRestResponse response)
            {
                Request = request;
                RestResponse = response;
            }

            public IWebRequest Request { get; }
            public string ErrorMessage => RestResponse.ErrorMessage;
            /// <summary>
            /// Cast through int, so CompletionStatus must keep the same numeric values as
            /// RestSharp's ResponseStatus.
            /// </summary>
            public Interface.Web.Response.CompletionStatus ResponseStatus => (Interface.Web.Response.CompletionStatus)(int)RestResponse.ResponseStatus;
            /// <summary>
            /// Built anew on each read. Headers repeated under one name are joined with commas, so
            /// two Set-Cookie values "a" and "b" give "a,b"; grouping uses the exact,
            /// case-sensitive name.
            /// </summary>
            public IDictionary<string, string> Headers => RestResponse.Headers
                .GroupBy(h => h.Name)
                .ToDictionary(g => g.Key, g => string.Join(",", g.Select(h => h.Value?.ToString())));
            public string Server => RestResponse.Server;
            public Uri ResponseUri => RestResponse.ResponseUri;
            public Exception ErrorException => RestResponse.ErrorException;
            public byte[] RawBytes => RestResponse.RawBytes;
            public bool IsSuccessful => RestResponse.IsSuccessful;
            public HttpStatusCode StatusCode => RestResponse.StatusCode;
            public string Content => RestResponse.Content;
            public string ContentEncoding => RestResponse.ContentEncoding;
            public long ContentLength => RestResponse.ContentLength;
            public string ContentType => RestResponse.ContentType;
            public string StatusDescription => RestResponse.StatusDescription;
            public Version ProtocolVersion => RestResponse.ProtocolVersion;
        }

        private class WebResponse<TOutput> : WebResponse, IWebResponse<TOutput> where TOutput : class, new()
        {
            internal WebResponse(IWebRequest request, IRestResponse response) : base(request, response)
            {
            }

            /// <summary>
            /// Set by Execute&lt;TOutput&gt; after construction; the setter is internal, so callers
            /// can only read it.
            /// </summary>
            public TOutput Data { get; internal set; }
        }
    }
}
