/*
 * Runs the core's web client and configuration service against a local HttpListener and checks the
 * request line and body, an OAuth 1.0a signature verified with the embedded certificate's public
 * key, the exception each answer status becomes, and language-file texts. The tests share one
 * static container, and each instance gets its own listener on a free port, which it makes the
 * current environment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Auth;
using Xamarin.Essentials;
using XrayCore.Core.Services.Implementations.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.EnvironmentData;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Comment;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Web.Client;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Services.Interfaces.Localization;
using Xunit;

namespace XrayCore.Tests
{
    /// <summary>
    /// The core as its registration joins it, with a signed-in account, against a listener on
    /// 127.0.0.1 that records what arrives and answers with the status a test asks for.
    /// </summary>
    public class WebClientTests : IDisposable
    {
        /// <summary>
        /// Guards the one-time build of the static App.Container, since xUnit creates a new
        /// instance for each test.
        /// </summary>
        static readonly object ContainerLock = new object();
        readonly HttpListener listener = new HttpListener();
        readonly Uri endpoint;
        HttpStatusCode answer = HttpStatusCode.OK;
        string lastRequest, lastAuthorization;

        public WebClientTests()
        {
            lock (ContainerLock)
            {
                if (App.Container == null)
                {
                    // A fresh data folder keeps preference and secure-storage files from earlier
                    // runs out, and it is set before the container is built.
                    var folder = Path.Combine(Path.GetTempPath(), "xraycore-tests", Guid.NewGuid().ToString("N"));
                    FileSystem.AppDataDirectory = Path.Combine(folder, "files");
                    FileSystem.CacheDirectory = Path.Combine(folder, "cache");
                    var builder = App.CreateApp().StartRegistration();
                    // SingleInstance makes every later resolve of IAuthenticationService see the
                    // CurrentEnvironment set at the end of the constructor.
                    builder.RegisterType<AuthenticationServiceBase>().As<IAuthenticationService>().SingleInstance();
                    App.Container = builder.Build();
                }
            }

            // Binding port 0 makes the system pick a free port, and the probe is stopped so that
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            endpoint = new Uri($"http://127.0.0.1:{port}/");
            listener.Prefixes.Add(endpoint.AbsoluteUri);
            listener.Start();
            Task.Run(Serve);

            var environment = new ServerJiraEnvironment(endpoint);
            // The account's token value "token" is what the signature test later expects as
            // oauth_token in the header.
            App.Container.Resolve<ILoginAccountStorageService>().SaveAccount(new Account("tester", new Dictionary<string, string>
            {
                { "oauth_consumer_key", "key" }, { "oauth_consumer_secret", "secret" },
                { "oauth_token", "token" }, { "oauth_token_secret", "token-secret" },
            }), environment);
            App.Container.Resolve<IAuthenticationService>().CurrentEnvironment = environment;
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once the listener is closed, either by Dispose or by the
                // licence test, and that ends the loop.
                try { context = await listener.GetContextAsync(); } catch { return; }
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                // Only the latest request is kept, as its method, its path with query and its
                // body.
                lastRequest = $"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery} {body}";
                lastAuthorization = context.Request.Headers["Authorization"];
                context.Response.StatusCode = (int)answer;
                context.Response.ContentType = "application/json";
                // Every request gets the same JSON body, and only the status varies.
                var bytes = Encoding.UTF8.GetBytes("{\"xray\":{\"version\":\"4.1.0\"}}");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();

        [Fact]
        public async Task RequestArrivesSignedWithTheCertificatesKey()
        {
            var response = await App.Container.Resolve<IWebClientService>().Execute(new RunCommentUploadRequest(7, "looks fine"));

            Assert.True(response.IsSuccessful);
            Assert.Equal("PUT /rest/raven/1.0/api/testrun/7/comment \"looks fine\"", lastRequest);

            // The signature base string of OAuth 1.0a, from the header's own parameters.
            var oauth = lastAuthorization.Substring("OAuth ".Length).Split(',')
                .Select(p => p.Split('=', 2))
                .ToDictionary(p => p[0].Trim(), p => Uri.UnescapeDataString(p[1].Trim('"')));
            // The header is split on ',' and then on the first '='. Spaces and quotes are trimmed
            // and each value is percent-decoded, so the signature is plain Base64 again.
            var signature = Convert.FromBase64String(oauth["oauth_signature"]);
            // Parameters other than the signature are sorted by ordinal key and re-encoded. The
            // URL has no query, so these are all that is signed.
            var normalized = string.Join("&", oauth.Where(p => p.Key != "oauth_signature").OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            // AbsoluteUri already ends in '/', so the path is appended without one.
            var baseString = "PUT&" + Uri.EscapeDataString(endpoint.AbsoluteUri + "rest/raven/1.0/api/testrun/7/comment") + "&" + Uri.EscapeDataString(normalized);

            // Verifying with this certificate's public key shows the request was signed with the
            // matching private key, using RSA with SHA-1 and PKCS#1 padding.
            using var stream = typeof(App).Assembly.GetManifestResourceStream("XrayCore.Core.Oauth.certificate.p12");
            var bytes = new byte[stream.Length];
            stream.ReadExactly(bytes);
            using var certificate = X509CertificateLoader.LoadPkcs12(bytes, "CERTIFICATE_PASSWORD_PLACEHOLDER");
            Assert.Equal("token", oauth["oauth_token"]);
            Assert.True(certificate.GetRSAPublicKey().VerifyData(Encoding.ASCII.GetBytes(baseString), signature, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
        }

        [Fact]
        public async Task LicenceAndInstallationAnswersBecomeTheExceptionsTheAppShows()
        {
            var configuration = App.Container.Resolve<IEnvironmentConfigService>();

            // Serve reads answer for each request, so each call gets its own status: 401 gives
            // InvalidXrayLicenceException, 404 gives XrayNotInstalledException, and 500 gives
            // RequestFailedException carrying the code.
            answer = HttpStatusCode.Unauthorized;
            await Assert.ThrowsAsync<InvalidXrayLicenceException>(() => configuration.SyncConfiguration());

            answer = HttpStatusCode.NotFound;
            await Assert.ThrowsAsync<XrayNotInstalledException>(() => configuration.SyncConfiguration());

            answer = HttpStatusCode.InternalServerError;
            var failed = await Assert.ThrowsAsync<RequestFailedException>(() => configuration.SyncConfiguration());
            Assert.Equal(HttpStatusCode.InternalServerError, failed.Code);

            // With the listener closed nothing answers on the port, which gives
            // EndpointNotReachableException.
            listener.Close();
            await Assert.ThrowsAsync<EndpointNotReachableException>(() => configuration.SyncConfiguration());
        }

        [Fact]
        public void TextsComeFromTheLanguageFileWithAFallback()
        {
            var localization = App.Container.Resolve<ILocalizationService>();
            Assert.Equal("Yes", localization.GetTextFor(LC.Yes));
            // A key missing from the language file comes back as the key followed by " Not
            // Defined".
            Assert.Equal("No such key Not Defined", localization.GetTextFor("No such key"));
        }
    }
}
