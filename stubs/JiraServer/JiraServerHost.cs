// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): the web app, and its in-process host for tests.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace JiraServer
{
    /// <summary>Whether the plug-in's licence is valid; only JiraServerHost.Licensed changes it.</summary>
    internal sealed class Licence
    {
        public volatile bool Valid;
    }

    /// <summary>The server started in-process on a loopback port, for tests.</summary>
    public sealed class JiraServerHost : IAsyncDisposable
    {
        readonly WebApplication app;
        readonly Licence licence;

        JiraServerHost(WebApplication app, Licence licence, JiraData data)
        {
            this.app = app;
            this.licence = licence;
            Data = data;
            BaseUri = new Uri(app.Urls.First().TrimEnd('/') + "/");
        }

        /// <summary>http://127.0.0.1:PORT/</summary>
        public Uri BaseUri { get; }

        /// <summary>The server's data, freshly seeded; lock on it while requests may be running.</summary>
        public JiraData Data { get; }

        /// <summary>The plug-in ships unlicensed: every rest/raven call answers 401 until this is set.</summary>
        public bool Licensed
        {
            get => licence.Valid;
            set => licence.Valid = value;
        }

        /// <summary>Starts a server on 127.0.0.1 (port 0 picks a free one).</summary>
        public static async Task<JiraServerHost> StartAsync(int port = 0)
        {
            var data = JiraData.Load();
            var licence = new Licence();
            var app = CreateApp(new[] { "--urls", $"http://127.0.0.1:{port}" }, data, licence, quiet: true);
            await app.StartAsync();
            return new JiraServerHost(app, licence, data);
        }

        public async Task StopAsync()
        {
            await app.StopAsync();
        }

        public async ValueTask DisposeAsync()
        {
            await app.StopAsync();
            await app.DisposeAsync();
        }

        /// <summary>Builds the web app over the data: sign-in, licence check and every endpoint.</summary>
        internal static WebApplication CreateApp(string[] args, JiraData data, Licence licence, bool quiet)
        {
            var directory = Path.GetDirectoryName(typeof(JiraServerHost).Assembly.Location);
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ApplicationName = "JiraServer", ContentRootPath = directory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls("http://127.0.0.1:8080");
            builder.Logging.SetMinimumLevel(quiet ? LogLevel.Warning : LogLevel.Information);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();
            var oauth = new OAuthServer(data);
            var gate = new SemaphoreSlim(1, 1);

            // One request at a time (the handlers also hold the data's lock while they run).
            app.Use(async (c, next) =>
            {
                await gate.WaitAsync();
                try
                {
                    await next();
                }
                finally
                {
                    gate.Release();
                }
            });

            app.Use(async (c, next) =>
            {
                var path = c.Request.Path.Value ?? "";
                bool plugin = path.StartsWith("/rest/raven/") || path.StartsWith("/plugins/servlet/raven/");
                if (plugin || path.StartsWith("/rest/") || path.StartsWith("/secure/attachment/"))
                {
                    var (user, problem) = await oauth.AuthenticateAsync(c);
                    if (user == null)
                    {
                        c.Response.Headers.WWWAuthenticate = $"OAuth realm=\"{c.Request.Scheme}://{c.Request.Host}\", oauth_problem=\"{problem}\"";
                        await Api.Error(401, $"You are not authenticated. Authentication required to perform this operation. (oauth_problem={problem})").ExecuteAsync(c);
                        return;
                    }
                    c.Items["user"] = user;
                    if (plugin && !licence.Valid)
                    {
                        await Api.Error(401, "The test-management plug-in has no valid licence.").ExecuteAsync(c);
                        return;
                    }
                }
                await next();
            });

            oauth.Map(app);
            JiraApi.Map(app, data);
            XrayApi.Map(app, data);
            app.MapGet("/", () => OAuthServer.Page("Jira", "<p>Jira Server with the test-management plug-in is running.</p>"));
            app.MapGet("/secure/BrowseProjects.jspa", () => OAuthServer.Page("Browse projects", "<p>Access granted. You can go back to the app.</p>"));
            app.MapGet("/images/{**path}", (string path) => Results.Text(Api.Icon(path), "image/svg+xml", Encoding.UTF8));
            return app;
        }
    }
}
