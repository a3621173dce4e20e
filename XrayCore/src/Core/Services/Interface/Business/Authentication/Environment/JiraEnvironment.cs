using System;
using Newtonsoft.Json;

namespace XrayCore.Core.Services.Interface.Business.Authentication.Environment
{
    /// <summary>
    /// A Jira instance the app signs in to. Identifier keys its stored account; Endpoint is the
    /// base of every request.
    /// </summary>
    public abstract class JiraEnvironment
    {
        private string identifier;

        /// <summary>
        /// Without an identifier of its own, the environment is known by its endpoint.
        /// </summary>
        public string Identifier
        {
            get => identifier ?? Endpoint?.AbsoluteUri;
            set => identifier = value;
        }

        public Uri Endpoint { get; set; }

        protected JiraEnvironment()
        {
        }

        protected JiraEnvironment(string identifier, string endpoint)
        {
            Identifier = identifier;
            Endpoint = new Uri(endpoint);
        }

        public virtual string ToJson() => JsonConvert.SerializeObject(this);
    }
}
