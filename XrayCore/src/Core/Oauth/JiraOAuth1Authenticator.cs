/*
 * Runs a three-legged OAuth 1.0 login against Jira through Xamarin.Auth, signing each call with
 * JiraOAuth1. GetInitialUrlAsync posts to the request-token URL, keeps the returned token and
 * token secret, and yields the authorize URL for the browser. When the browser reaches the
 * callback URL, OnPageLoaded reads the verifier and starts GetAccessTokenAsync, which trades the
 * token for an access token and reports the account through OnSucceeded or OnError. The token,
 * tokenSecret and verifier fields carry state between these steps, so GetInitialUrlAsync must
 * finish before the callback page loads.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace XrayCore.Core.Oauth
{
    using Xamarin.Auth;
    public class JiraOAuth1Authenticator : OAuth1Authenticator
    {
        readonly string consumerKey;
        readonly string consumerSecret;
        readonly Uri requestTokenUrl;
        readonly Uri authorizeUrl;
        readonly Uri accessTokenUrl;
        readonly Uri callbackUrl;
        readonly GetUsernameAsyncFunc getUsernameAsync;

        /// <summary>
        /// Set by GetInitialUrlAsync (token, tokenSecret) and OnPageLoaded (verifier), then read by
        /// GetAccessTokenAsync.
        /// </summary>
        string token, tokenSecret, verifier;

        public JiraOAuth1Authenticator(
            string consumerKey, 
            string consumerSecret,
            Uri requestTokenUrl, 
            Uri authorizeUrl, 
            Uri accessTokenUrl, 
            Uri callbackUrl, 
            GetUsernameAsyncFunc getUsernameAsync = null, 
            bool isUsingNativeUI = false) : base(consumerKey, consumerSecret, requestTokenUrl, authorizeUrl, accessTokenUrl, callbackUrl, getUsernameAsync, isUsingNativeUI)
        {
            // Sets the base class's native-UI flag before validation; each argument was also
            // passed to the base constructor and is checked again here.
            is_using_native_ui = isUsingNativeUI;

            if (String.IsNullOrEmpty(consumerKey))
                throw new ArgumentException("consumerKey must be provided", "consumerKey");
            this.consumerKey = consumerKey;

            if (String.IsNullOrEmpty(consumerSecret))
                throw new ArgumentException("consumerSecret must be provided", "consumerSecret");
            this.consumerSecret = consumerSecret;

            if (requestTokenUrl == null)
                throw new ArgumentNullException("requestTokenUrl");
            this.requestTokenUrl = requestTokenUrl;

            if (authorizeUrl == null)
                throw new ArgumentNullException("authorizeUrl");
            this.authorizeUrl = authorizeUrl;

            if (accessTokenUrl == null)
                throw new ArgumentNullException("accessTokenUrl");
            this.accessTokenUrl = accessTokenUrl;

            if (callbackUrl == null)
                throw new ArgumentNullException("callbackUrl");
            this.callbackUrl = callbackUrl;

            this.getUsernameAsync = getUsernameAsync;

            // Selects the HttpWebRequest branch in GetInitialUrlAsync and GetAccessTokenAsync.
            this.HttpWebClientFrameworkType = HttpWebClientFrameworkType.HttpWebRequest;
        }

        public override void OnPageLoaded(Uri url)
        {
            // Matches the callback by authority and path only, so scheme and query do not affect
            // the match.
            if (url.Authority == callbackUrl.Authority && url.AbsolutePath == callbackUrl.AbsolutePath)
            {
                var query = url.Query;

                var queryValues = WebEx.FormDecode(query);

                // Leaves verifier null when the callback has no oauth_verifier;
                // GetAccessTokenAsync then omits it.
                queryValues.TryGetValue("oauth_verifier", out verifier);

                // The continuation runs only on cancellation or fault; success is reported from
                // inside GetAccessTokenAsync.
                GetAccessTokenAsync().ContinueWith (getTokenTask => {
                    if (getTokenTask.IsCanceled) {
                        OnCancelled();
                        return;
                    } else if (getTokenTask.IsFaulted) {
                        OnError (getTokenTask.Exception);
                        return;
                    }
                }, TaskContinuationOptions.NotOnRanToCompletion);
            }
        }

        public override Task<Uri> GetInitialUrlAsync(Dictionary<string, string> query_parameters = null)
        {
            string oast = (callbackUrl.OriginalString);
            string oavv = oast;

            // No token secret exists yet, so an empty one is passed; oauth_callback is the
            // callback URL exactly as originally written.
            var request = JiraOAuth1.CreateRequest("POST", requestTokenUrl, new Dictionary<string, string> { { "oauth_callback", oavv } }, consumerKey, consumerSecret, "");

            if (this.HttpWebClientFrameworkType == HttpWebClientFrameworkType.HttpWebRequest)
            {
                return request.GetResponseAsync().ContinueWith(respTask =>
                {
                    // Reading Result rethrows a failed request, which faults the returned task; a
                    // response missing oauth_token or oauth_token_secret throws
                    // KeyNotFoundException.
                    var responseText = WebEx.GetResponseText(respTask.Result);
                    var responseParams = WebEx.FormDecode(responseText);
                    token = responseParams["oauth_token"];
                    tokenSecret = responseParams["oauth_token_secret"];
                    var p = (authorizeUrl.AbsoluteUri.IndexOf("?", StringComparison.Ordinal) >= 0) ? "&" : "?";
                    var url = authorizeUrl.AbsoluteUri + p + "oauth_token=" + Uri.EscapeDataString(token);
                    return new Uri(url);
                });
            }
            else if (this.HttpWebClientFrameworkType == HttpWebClientFrameworkType.HttpClient)
            {
                throw new NotImplementedException("HttpClient implementation!");
            }

            return null;
        }

        Task GetAccessTokenAsync()
        {
            // some requests ask for the oauth_verifier to be included.
            // have been unable to find definitive documentation to determine
            // when that is warranted.
            RequestParameters = new Dictionary<string, string>() { {"oauth_token", token} };
            // The verifier is sent only when the callback supplied one.
            if (verifier != null)
            {
                RequestParameters["oauth_verifier"] = verifier;
            }

            // Signed with the token secret kept from the request-token step.
            var request = XrayCore.Core.Oauth.JiraOAuth1.CreateRequest("POST", accessTokenUrl, RequestParameters, consumerKey, consumerSecret, tokenSecret);

            if(this.HttpWebClientFrameworkType == HttpWebClientFrameworkType.HttpWebRequest)
            {
                return request.GetResponseAsync().ContinueWith(
                    respTask =>
                    {
                        var responseText = WebEx.GetResponseText(respTask.Result);
                        var accountProperties = WebEx.FormDecode(responseText);
                        // Stores the consumer key and secret alongside the access token in the
                        // account properties.
                        accountProperties["oauth_consumer_key"] = consumerKey;
                        accountProperties["oauth_consumer_secret"] = consumerSecret;
                        // With a username callback, success or its fault is reported when that
                        // task finishes; otherwise the account is reported with an empty username.
                        if (this.getUsernameAsync != null)
                            this.getUsernameAsync(accountProperties).ContinueWith(
                                uTask =>
                                {
                                    if (uTask.IsFaulted)
                                    {
                                        OnError(uTask.Exception);
                                    }
                                    else
                                    {
                                        OnSucceeded(uTask.Result, accountProperties);
                                    }
                                });
                        else
                            OnSucceeded("", accountProperties);
                    });
            }
            else if (this.HttpWebClientFrameworkType == HttpWebClientFrameworkType.HttpClient)
            {
                throw new NotImplementedException("HttpClient implementation!");
            }

            return null;
        }
    }
}
