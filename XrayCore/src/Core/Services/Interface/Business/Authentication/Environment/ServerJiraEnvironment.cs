/*
 * Describes a Jira Server instance whose OAuth 1.0a request-token, authorize and access-token URLs
 * are built by appending servlet paths to Endpoint; they are left out of JSON, so only the
 * endpoint is stored.
 */
using System;
using Newtonsoft.Json;
using XrayCore.Extensions;

namespace XrayCore.Core.Services.Interface.Business.Authentication.Environment
{
    /// <summary>
    /// A Jira Server instance, signed in to with OAuth 1.0a through its oauth servlet.
    /// </summary>
    public class ServerJiraEnvironment : JiraEnvironment
    {
        /// <summary>
        /// A null identifier makes Identifier fall back to the endpoint's absolute URI.
        /// </summary>
        [JsonConstructor]
        public ServerJiraEnvironment(Uri endpoint) : base(null, endpoint.AbsoluteUri)
        {
        }

        [JsonIgnore]
        public Uri RequestTokenEndpoint => new Uri(Endpoint.AbsoluteUri.UriCombine("plugins/servlet/oauth/request-token"));

        [JsonIgnore]
        public Uri AuthorizeEndpoint => new Uri(Endpoint.AbsoluteUri.UriCombine("plugins/servlet/oauth/authorize"));

        [JsonIgnore]
        public Uri AccessTokenEndpoint => new Uri(Endpoint.AbsoluteUri.UriCombine("plugins/servlet/oauth/access-token"));
    }
}
