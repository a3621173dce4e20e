// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): OAuth 1.0a sign-in and RSA-SHA1 request checks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Routing;

namespace JiraServer
{
    /// <summary>
    /// Issues request and access tokens as Jira does and checks every signed request against the
    /// public key of the app's certificate (the consumer's key as an application link holds it).
    /// </summary>
    public class OAuthServer
    {
        const string CertificatePassword = "CERTIFICATE_PASSWORD_PLACEHOLDER";
        const int AccessTokenSeconds = 157680000;
        const int AuthorizationSeconds = 160272000;

        class RequestToken
        {
            public string Secret;
            public string Callback;
            public string User;
            public string Verifier;
        }

        class AccessToken
        {
            public string User;
            public DateTime Expires;
        }

        readonly JiraData data;
        readonly RSA publicKey;
        /// <summary>
        /// Tokens live only in these in-memory dictionaries, so a restart of this stub drops every
        /// request and access token; Jira keeps its OAuth tokens in its database, where they
        /// survive a restart.
        /// </summary>
        readonly Dictionary<string, RequestToken> requestTokens = new Dictionary<string, RequestToken>();
        readonly Dictionary<string, AccessToken> accessTokens = new Dictionary<string, AccessToken>();

        public OAuthServer(JiraData data)
        {
            this.data = data;
            using var stream = typeof(OAuthServer).Assembly.GetManifestResourceStream("certificate.p12");
            using var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            using var certificate = X509CertificateLoader.LoadPkcs12(buffer.ToArray(), CertificatePassword);
            publicKey = certificate.GetRSAPublicKey();
        }

        public void Map(IEndpointRouteBuilder app)
        {
            app.MapPost("/plugins/servlet/oauth/request-token", (Func<HttpContext, Task<IResult>>)RequestTokenAsync);
            // Sign-in happens inside this one form, which offers only Allow; Jira instead sends a
            // user without a session to its login page first, then shows an Allow and a Deny
            // choice.
            app.MapGet("/plugins/servlet/oauth/authorize", (HttpContext c) => AuthorizePage(c.Request.Query["oauth_token"], null));
            app.MapPost("/plugins/servlet/oauth/authorize", (Func<HttpContext, Task<IResult>>)AuthorizeAsync);
            app.MapPost("/plugins/servlet/oauth/access-token", (Func<HttpContext, Task<IResult>>)AccessTokenAsync);
        }

        async Task<IResult> RequestTokenAsync(HttpContext c)
        {
            var (p, problem) = await CheckSignatureAsync(c);
            if (problem != null)
                return Problem(c, problem);
            var token = new RequestToken { Secret = NewSecret(), Callback = p.GetValueOrDefault("oauth_callback") };
            var key = NewSecret();
            requestTokens[key] = token;
            return Form(("oauth_token", key), ("oauth_token_secret", token.Secret), ("oauth_callback_confirmed", "true"));
        }

        async Task<IResult> AuthorizeAsync(HttpContext c)
        {
            var form = await c.Request.ReadFormAsync();
            string key = form["oauth_token"], name = form["os_username"], password = form["os_password"];
            if (key == null || !requestTokens.TryGetValue(key, out var token))
                return AuthorizePage(key, null);
            var user = data.User(name);
            if (user == null || user.Password != password)
                return AuthorizePage(key, "Sorry, your username and password are incorrect - please try again.");
            token.User = user.Name;
            token.Verifier = NewSecret();
            if (string.IsNullOrEmpty(token.Callback) || token.Callback == "oob")
                return Page("Access granted", $"<p>Your verification code is <b>{token.Verifier}</b>.</p>");
            var separator = token.Callback.Contains('?') ? "&" : "?";
            return Results.Redirect($"{token.Callback}{separator}oauth_token={Uri.EscapeDataString(key)}&oauth_verifier={Uri.EscapeDataString(token.Verifier)}");
        }

        async Task<IResult> AccessTokenAsync(HttpContext c)
        {
            var (p, problem) = await CheckSignatureAsync(c);
            if (problem != null)
                return Problem(c, problem);
            var key = p.GetValueOrDefault("oauth_token");
            if (key == null || !requestTokens.TryGetValue(key, out var token))
                return Problem(c, "token_rejected");
            if (token.User == null || token.Verifier != p.GetValueOrDefault("oauth_verifier"))
                return Problem(c, "permission_unknown");
            requestTokens.Remove(key);
            var access = NewSecret();
            accessTokens[access] = new AccessToken { User = token.User, Expires = DateTime.UtcNow.AddSeconds(AccessTokenSeconds) };
            return Form(("oauth_token", access), ("oauth_token_secret", NewSecret()), ("oauth_expires_in", AccessTokenSeconds.ToString()),
                        ("oauth_session_handle", NewSecret()), ("oauth_authorization_expires_in", AuthorizationSeconds.ToString()));
        }

        /// <summary>
        /// The user of a REST call signed with an access token this server issued, or null and the
        /// OAuth problem.
        /// </summary>
        public async Task<(User User, string Problem)> AuthenticateAsync(HttpContext c)
        {
            if (!c.Request.Headers.Authorization.ToString().StartsWith("OAuth ", StringComparison.OrdinalIgnoreCase))
                return (null, "parameter_absent");
            var (p, problem) = await CheckSignatureAsync(c);
            if (problem != null)
                return (null, problem);
            if (!accessTokens.TryGetValue(p.GetValueOrDefault("oauth_token") ?? "", out var token))
                return (null, "token_rejected");
            if (token.Expires < DateTime.UtcNow)
                return (null, "token_expired");
            return (data.User(token.User), null);
        }

        /// <summary>
        /// Rebuilds the signature base string from the request (method, URL without query, and the
        /// sorted parameters of the query, a form body and the OAuth header) and checks the
        /// RSA-SHA1 signature. Returns the signed parameters or the OAuth problem.
        /// </summary>
        async Task<(Dictionary<string, string>, string)> CheckSignatureAsync(HttpContext c)
        {
            var request = c.Request;
            var target = c.Features.Get<IHttpRequestFeature>().RawTarget;
            int q = target.IndexOf('?');
            var path = q >= 0 ? target.Substring(0, q) : target;
            var parameters = new Dictionary<string, string>();

            var query = HttpUtility.ParseQueryString(q >= 0 ? target.Substring(q) : "");
            foreach (string key in query)
                if (key != null)
                    parameters[key] = query[key];
            if (request.HasFormContentType)
                foreach (var field in await request.ReadFormAsync())
                    parameters[field.Key] = field.Value.ToString();
            var header = request.Headers.Authorization.ToString();
            if (header.StartsWith("OAuth ", StringComparison.OrdinalIgnoreCase))
                foreach (Match m in Regex.Matches(header, "([A-Za-z0-9_]+)=\"([^\"]*)\""))
                    if (m.Groups[1].Value != "realm")
                        parameters[m.Groups[1].Value] = Uri.UnescapeDataString(m.Groups[2].Value);

            // Only the signature, consumer key and signature method are checked here, so
            // oauth_timestamp and oauth_nonce are never looked at and a replayed request passes;
            // Jira refuses a stale timestamp or a reused nonce (timestamp_refused, nonce_used).
            if (!parameters.Remove("oauth_signature", out var signature) || !parameters.ContainsKey("oauth_consumer_key"))
                return (null, "parameter_absent");
            if (parameters["oauth_consumer_key"] != data.ConsumerKey)
                return (null, "consumer_key_unknown");
            if (parameters.GetValueOrDefault("oauth_signature_method") != "RSA-SHA1")
                return (null, "signature_method_rejected");

            var url = new Uri(new Uri($"{request.Scheme}://{request.Host}{path}").GetLeftPart(UriPartial.Path)).AbsoluteUri;
            var baseString = new StringBuilder(request.Method.ToUpperInvariant()).Append('&').Append(Encode(url)).Append('&');
            var separator = "";
            foreach (var key in parameters.Keys.OrderBy(k => k))
            {
                baseString.Append(Encode(separator + Encode(key) + "=" + Encode(parameters[key])));
                separator = "&";
            }
            try
            {
                // A '+' that came through as a space when the query was decoded is put back.
                var bytes = Convert.FromBase64String(signature.Replace(' ', '+'));
                if (publicKey.VerifyData(Encoding.ASCII.GetBytes(baseString.ToString()), bytes, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1))
                    return (parameters, null);
            }
            catch (FormatException)
            {
            }
            return (null, "signature_invalid");
        }

        /// <summary>OAuth percent-encoding: unreserved characters stay, every other UTF-8 byte becomes %XX.</summary>
        static string Encode(string value)
        {
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(value ?? ""))
            {
                char ch = (char)b;
                if (char.IsAsciiLetterOrDigit(ch) || ch == '-' || ch == '.' || ch == '_' || ch == '~')
                    sb.Append(ch);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        static string NewSecret() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();

        public static IResult Problem(HttpContext c, string problem)
        {
            c.Response.Headers.WWWAuthenticate = $"OAuth realm=\"{c.Request.Scheme}://{c.Request.Host}\", oauth_problem=\"{problem}\"";
            return Results.Text($"oauth_problem={problem}", "application/x-www-form-urlencoded", Encoding.UTF8, 401);
        }

        static IResult Form(params (string Key, string Value)[] fields) =>
            Results.Text(string.Join("&", fields.Select(f => $"{Uri.EscapeDataString(f.Key)}={Uri.EscapeDataString(f.Value)}")), "application/x-www-form-urlencoded", Encoding.UTF8);

        IResult AuthorizePage(string token, string error)
        {
            if (string.IsNullOrEmpty(token) || !requestTokens.ContainsKey(token))
                return Page("Invalid request", "<p>The request token is not valid or has already been used.</p>", 400);
            var e = error == null ? "" : $"<p class=\"error\" id=\"error\">{WebUtility.HtmlEncode(error)}</p>";
            return Page("Welcome to Jira", $@"{e}
<p>An application would like to read and write your data on this Jira server. Sign in to allow it.</p>
<form method=""post"" action=""/plugins/servlet/oauth/authorize"">
  <input type=""hidden"" name=""oauth_token"" value=""{WebUtility.HtmlEncode(token)}"" />
  <label for=""os_username"">Username</label> <input type=""text"" id=""os_username"" name=""os_username"" />
  <label for=""os_password"">Password</label> <input type=""password"" id=""os_password"" name=""os_password"" />
  <input type=""submit"" id=""approve"" name=""approve"" value=""Allow"" />
</form>");
        }

        public static IResult Page(string title, string body, int status = 200) =>
            Results.Content($"<!DOCTYPE html>\n<html><head><title>{title}</title></head><body><h1>{title}</h1>\n{body}\n</body></html>", "text/html; charset=utf-8", Encoding.UTF8, status);
    }
}
