// Stand-in for Xamarin.Auth Authenticator, WebAuthenticator and OAuth1Authenticator: the sign-in flow's events and the screen that runs it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Auth
{
    public delegate Task<string> GetUsernameAsyncFunc(IDictionary<string, string> accountProperties);

    public enum HttpWebClientFrameworkType
    {
        HttpWebRequest,
        HttpClient
    }

    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account)
        {
            Account = account;
        }

        /// <summary>
        /// False when the user cancelled.
        /// </summary>
        public bool IsAuthenticated => Account != null;

        public Account Account { get; }
    }

    public class AuthenticatorErrorEventArgs : EventArgs
    {
        public AuthenticatorErrorEventArgs(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; }

        public Exception Exception { get; }
    }

    public abstract class Authenticator
    {
        /// <summary>
        /// Whether the sign-in screen shows errors reported through OnError.
        /// </summary>
        public bool ShowErrors { get; set; } = true;

        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;

        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        public void OnSucceeded(string username, IDictionary<string, string> accountProperties)
        {
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(new Account(username, accountProperties)));
        }

        public void OnCancelled()
        {
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null));
        }

        /// <summary>
        /// The message is that of the innermost exception, so a faulted task's AggregateException
        /// reports its cause.
        /// </summary>
        public void OnError(Exception exception)
        {
            var inner = exception;
            while (inner.InnerException != null)
                inner = inner.InnerException;
            Error?.Invoke(this, new AuthenticatorErrorEventArgs(inner.Message, exception));
        }
    }

    public abstract class WebAuthenticator : Authenticator
    {
        protected bool is_using_native_ui;

        public Dictionary<string, string> RequestParameters { get; set; }

        /// <summary>
        /// The first page the sign-in screen loads.
        /// </summary>
        public abstract Task<Uri> GetInitialUrlAsync(Dictionary<string, string> query_parameters = null);

        /// <summary>
        /// Called by the sign-in screen for every page it loads or is redirected to.
        /// </summary>
        public abstract void OnPageLoaded(Uri url);

        /// <summary>
        /// The page whose loading ends the screen's part; null when there is none.
        /// </summary>
        internal virtual Uri CallbackUrl => null;

        /// <summary>
        /// An intent that starts WebAuthenticatorActivity for this authenticator.
        /// </summary>
        public Intent GetUI(Context context)
        {
            var intent = new Intent(context, typeof(WebAuthenticatorActivity));
            intent.PutExtra(WebAuthenticatorActivity.StateKey, WebAuthenticatorActivity.Register(this));
            return intent;
        }
    }

    /// <summary>
    /// Subclasses do the request-token and access-token legs; the screen does the authorize page.
    /// </summary>
    public abstract class OAuth1Authenticator : WebAuthenticator
    {
        readonly Uri callbackUrl;

        protected OAuth1Authenticator(string consumerKey, string consumerSecret, Uri requestTokenUrl, Uri authorizeUrl, Uri accessTokenUrl, Uri callbackUrl, GetUsernameAsyncFunc getUsernameAsync = null, bool isUsingNativeUI = false)
        {
            this.callbackUrl = callbackUrl;
            is_using_native_ui = isUsingNativeUI;
        }

        public HttpWebClientFrameworkType HttpWebClientFrameworkType { get; set; }

        internal override Uri CallbackUrl => callbackUrl;
    }
}
