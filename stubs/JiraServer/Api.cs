// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): request helpers shared by the endpoints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace JiraServer
{
    /// <summary>One request: its parameters, body, signed-in user and base URL, and the JSON views of the data.</summary>
    internal partial class Req
    {
        public HttpContext Http;
        public JiraData Data;
        public User User;
        /// <summary>The server's base URL as the client reached it, ending in "/".</summary>
        public string Base;
        public string Body;
        public IFormCollection Form;

        public string Route(string name) => Http.Request.RouteValues[name]?.ToString();

        /// <summary>A parameter from the query string or a form body.</summary>
        public string Param(string name)
        {
            if (Http.Request.Query.TryGetValue(name, out var v))
                return v.ToString();
            if (Form != null && Form.TryGetValue(name, out v))
                return v.ToString();
            return null;
        }

        public int IntParam(string name, int fallback) => int.TryParse(Param(name), out var n) ? n : fallback;

        public int RouteInt(string name) => int.TryParse(Route(name), out var n) ? n : -1;
    }

    internal static class Api
    {
        /// <summary>Maps an endpoint whose handler runs with the data locked, after the body was read.</summary>
        public static void Map(IEndpointRouteBuilder app, JiraData data, string method, string pattern, Func<Req, IResult> handler)
        {
            app.MapMethods(pattern, new[] { method }, (Func<HttpContext, Task<IResult>>)(async c =>
            {
                var req = new Req { Http = c, Data = data, User = c.Items["user"] as User, Base = $"{c.Request.Scheme}://{c.Request.Host}{c.Request.PathBase}/" };
                if (c.Request.HasFormContentType)
                    req.Form = await c.Request.ReadFormAsync();
                else
                    req.Body = await new StreamReader(c.Request.Body).ReadToEndAsync();
                lock (data)
                    return handler(req);
            }));
        }

        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static IResult Json(JsonNode node, int status = 200) =>
            Results.Text(node?.ToJsonString(JsonOptions) ?? "null", "application/json", Encoding.UTF8, status);

        public static IResult Error(int status, string message) =>
            Json(new JsonObject { ["errorMessages"] = new JsonArray(message), ["errors"] = new JsonObject() }, status);

        public static IResult NotFound(string message) => Error(404, message);

        public static IResult File(Attachment a) =>
            a == null ? NotFound("The attachment does not exist.") : Results.Bytes(a.Bytes, a.MimeType, a.FileName);

        public static JsonArray Array<T>(IEnumerable<T> items, Func<T, JsonNode> view) => new JsonArray(items.Select(view).ToArray());

        public static JsonArray Strings(IEnumerable<string> items) => new JsonArray(items.Select(s => (JsonNode)s).ToArray());

        /// <summary>Jira's time format, e.g. 2024-03-01T10:15:00.000+0000.</summary>
        public static string Time(DateTime t) => t.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "+0000";

        /// <summary>The plug-in's ISO format, e.g. 2024-03-01T10:15:00Z.</summary>
        public static string Iso(DateTime? t) => t?.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);

        /// <summary>Wiki text as the plug-in renders it: escaped, one paragraph, line breaks kept.</summary>
        public static string Html(string raw) =>
            string.IsNullOrEmpty(raw) ? "" : "<p>" + WebUtility.HtmlEncode(raw).Replace("\r\n", "\n").Replace("\n", "<br/>") + "</p>";

        public static JsonObject Wiki(string raw) => new JsonObject { ["raw"] = raw ?? "", ["rendered"] = Html(raw) };

        public static string Size(int bytes) => (bytes / 1024.0).ToString("0.0", CultureInfo.InvariantCulture) + " kB";

        /// <summary>A small SVG for any icon or avatar path: a coloured square with the name's first letter.</summary>
        public static string Icon(string path)
        {
            var name = Path.GetFileNameWithoutExtension(path ?? "?");
            var hue = Math.Abs(name.Aggregate(17, (h, ch) => h * 31 + ch)) % 360;
            var letter = WebUtility.HtmlEncode(name.Length > 0 ? name.Substring(0, 1).ToUpperInvariant() : "?");
            return $"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"48\" height=\"48\" viewBox=\"0 0 48 48\"><rect width=\"48\" height=\"48\" rx=\"6\" fill=\"hsl({hue},55%,50%)\"/>" +
                   $"<text x=\"24\" y=\"32\" font-size=\"24\" text-anchor=\"middle\" fill=\"#fff\">{letter}</text></svg>";
        }

        /// <summary>Reads a JSON body, or null when it is not JSON.</summary>
        public static JsonNode Parse(string body)
        {
            try
            {
                return string.IsNullOrWhiteSpace(body) ? null : JsonNode.Parse(body);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
