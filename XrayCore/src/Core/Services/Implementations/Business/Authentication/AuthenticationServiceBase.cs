/*
 * Keeps the selected Jira environment in memory and in storage, runs the OAuth1 login for server
 * environments, signs requests with the tokens of the stored account, and wraps key-value
 * preferences. A login checks connectivity, persists the environment, checks that the endpoint is
 * reachable and healthy, and then hands an authenticator to the subclass UI. The result is awaited
 * through a TaskCompletionSource that the authenticator's Completed or Error handler resolves. On
 * success the token expiry is computed and the account is saved for that environment. Subclasses
 * must override ShowAuthScreen and CloseAuthScreen, and CloseAuthScreen must call its finish
 * callback, or the login await never resumes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json;
using Xamarin.Auth;
using Xamarin.Essentials;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.Core.Oauth;
using XrayCore.Core.Services.Interfaces.CrossPlat.Reachability;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Extensions;

namespace XrayCore.Core.Services.Implementations.Business.Authentication
{
    public class AuthenticationServiceBase : IAuthenticationService
    {
        /// <summary>
        /// Format of the oauth_invalid_after timestamp that is written to the account after login.
        /// </summary>
        public static readonly string OAUTH_EXPIRATION_TIMESTAMP_FORMAT = "yyyy-MM-dd'T'hh:mm:ss";
        /// <summary>
        /// Preference key; it is the only key that ClearUserPreferences removes.
        /// </summary>
        public static readonly string USER_MODE_SELECTION = "USER_MODE_SELECTION@AuthenticationServiceBase";

        public readonly ILoginAccountStorageService _accountStorage;
        private readonly IReachabilityService _reachability;
        private readonly IStorageService _storageService;
        public readonly IUserService _userService;
        /// <summary>
        /// Cache for CurrentEnvironment; while it is null the getter tries to reload it from
        /// storage.
        /// </summary>
        private JiraEnvironment _currentEnvironment;

        /// <summary>
        /// Two storage keys are used, the concrete type name and the JSON body, so the getter knows
        /// which subclass to deserialize into.
        /// </summary>
        private readonly string PERSISTENT_ENVIRONMENT_CLASS_NAME = "PERSISTENT_ENVIRONMENT_CLASS_NAME-AuthenticationServiceBase";
        private readonly string PERSISTENT_ENVIRONMENT_CONTENT = "PERSISTENT_ENVIRONMENT_CONTENT-AuthenticationServiceBase";

        public AuthenticationServiceBase(IUserService _userService,
                                        ILoginAccountStorageService _accountStorage,
                                        IReachabilityService reachabilityService,
                                        IStorageService storageService)
        {
            this._userService = _userService;
            this._accountStorage = _accountStorage;
            _reachability = reachabilityService;
            _storageService = storageService;
        }
        
        public JiraEnvironment CurrentEnvironment
        {
            get
            {
                // Lazy load. If either key is missing, or the stored name matches neither case,
                // the cache stays null and the load is retried on the next get.
                if (_currentEnvironment == null)
                {
                    var className = _storageService.Load(PERSISTENT_ENVIRONMENT_CLASS_NAME);
                    var environment = _storageService.Load(PERSISTENT_ENVIRONMENT_CONTENT);
                    
                    if (className != null && environment != null)
                    {
                        switch (className)
                        {
                            case nameof(CloudJiraEnvironment):
                                _currentEnvironment = JsonConvert.DeserializeObject<CloudJiraEnvironment>(environment);
                                break;
                            case nameof(ServerJiraEnvironment):
                                _currentEnvironment = JsonConvert.DeserializeObject<ServerJiraEnvironment>(environment);
                                break;
                        }
                    }
                }

                return _currentEnvironment;
            }
            set
            {
                _currentEnvironment = value;
                if (value != null)
                {
                    // The stored name is GetType().Name, so only types named exactly
                    // CloudJiraEnvironment or ServerJiraEnvironment are restored by the getter.
                    _storageService.Save(PERSISTENT_ENVIRONMENT_CLASS_NAME, value.GetType().Name);
                    _storageService.Save(PERSISTENT_ENVIRONMENT_CONTENT, value.ToJson());
                }
                else
                {
                    // Clearing both keys keeps a later get from reloading the old environment.
                    _storageService.Delete(PERSISTENT_ENVIRONMENT_CLASS_NAME);
                    _storageService.Delete(PERSISTENT_ENVIRONMENT_CONTENT);
                }
            }
        }

        public async Task<Account> LoginAsync(JiraEnvironment jiraEnvironment)
        {
            //Check internet connection
            if (!await _reachability.HasInternetConnectionAsync())
                throw new NoInternetConnectionException();

            // A cloud environment gets null after the connection check; CurrentEnvironment is not
            // changed.
            if (jiraEnvironment is CloudJiraEnvironment)
            {
                return null;
            }
            else if( jiraEnvironment is ServerJiraEnvironment serverJiraEnvironment)
            {
                // The environment is persisted before the reachability and health checks, so it
                // remains stored even when a later step throws.
                CurrentEnvironment = jiraEnvironment;

                if (!await _reachability.IsEndpointReachableAsync(serverJiraEnvironment.Endpoint.AbsoluteUri))
                    throw new EndpointNotReachableException();

                var healthResult = await _reachability.IsEndpointHealthy(serverJiraEnvironment.Endpoint);
                // Any status other than 200 OK, including redirects, throws with that status.
                if (healthResult != System.Net.HttpStatusCode.OK)
                    throw new RequestFailedException(healthResult);

                return await JiraServerOauthLogin(serverJiraEnvironment);
            }
            return null;
        }

        public Task Logout()
        {
            // Only the environment is cleared; the account saved by the login stays in account
            // storage.
            CurrentEnvironment = null;
            return Task.FromResult(0);
        }
        

        /// <summary>
        /// Builds an OAuth1 Authorization header from the four token properties of the account
        /// stored for the environment. Any Authorization entry is taken out of parameters before
        /// signing and put back afterwards with the new value, so the caller's dictionary is
        /// changed. Missing properties make the indexers throw.
        /// </summary>
        public virtual (string key, string value) RequestAuthHeader(JiraEnvironment jiraEnvironemnt, string method, string url, IDictionary<string, string> parameters)
        {
            var acc = App.Container.Resolve<ILoginAccountStorageService>().GetAccount(jiraEnvironemnt);

            var preExistingAuthHeader = (string)null;
            // The null-conditional skips both calls when parameters is null, leaving
            // preExistingAuthHeader null.
            parameters?.TryGetValue("Authorization", out preExistingAuthHeader);
            parameters?.Remove("Authorization");//Just in case we sign the auithorization param...
            
            var oAuthHeader = JiraOAuth1.GetAuthorizationHeader(method,
                                                                new Uri(url),
                                                                parameters,
                                                                acc.Properties["oauth_consumer_key"],
                                                                acc.Properties["oauth_consumer_secret"],
                                                                acc.Properties["oauth_token"],
                                                                acc.Properties["oauth_token_secret"]);

            // The entry is re-added with the fresh header only if the caller had supplied one.
            if(preExistingAuthHeader != null && parameters != null)
                parameters.Add("Authorization", oAuthHeader);


            return ("Authorization", oAuthHeader);
        }

        private async Task<Account> JiraServerOauthLogin(ServerJiraEnvironment environment)
        {
            var serverUrl = environment.Endpoint;
            var requestTokenUrl = environment.RequestTokenEndpoint;
            var authorizeUrl = environment.AuthorizeEndpoint;
            var accessTokenUrl = environment.AccessTokenEndpoint;

            // The callback URI is the server's secure/BrowseProjects.jspa page.
            var queryString = serverUrl.AbsoluteUri.UriCombine("secure/BrowseProjects.jspa");
            var callbackUri = new Uri(queryString);

            var consumerKey = OAuthServerConfig.CONSUMER_KEY;
            var consumerSecret = OAuthServerConfig.CONSUMER_SECRET;

            // Turns the authenticator's events into an awaitable task; one of the two handlers
            // below resolves it.
            var tcs1 = new TaskCompletionSource<AuthenticatorCompletedEventArgs>();
            var auth = new JiraOAuth1Authenticator(
                consumerKey,
                consumerSecret,
                requestTokenUrl,
                authorizeUrl,
                accessTokenUrl,
                callbackUri,
                null,
                false)
            { ShowErrors = false };


            // Captured by the Error handler so that, after the await, a failure can be told apart
            // from a result that is simply not authenticated.
            AuthenticatorErrorEventArgs error = null;

                auth.Error += (sender, eventArgs) =>
                {
                    // Both handlers switch to the main thread and resolve the task only inside
                    // CloseAuthScreen's finish callback, so the screen is closed before the login
                    // continues.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        CloseAuthScreen(() => {
                            // The error is assigned before SetResult, so it is already set when
                            // the awaiting code resumes.
                            error = eventArgs;
                            tcs1.SetResult(null);
                        });
                    });
                };

                auth.Completed += (sender, eventArgs) =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        CloseAuthScreen(() =>
                        {
                            tcs1.SetResult(eventArgs);
                        });
                    });
                };

            MainThread.BeginInvokeOnMainThread(() =>
             {
                 //Present UI
                 ShowAuthScreen(auth);
             });

            // The result is null on the error path.
            var result = await tcs1.Task;

            if (result != null && result.IsAuthenticated)
            {
                var acc = result.Account;

                // Example: oauth_expires_in "3600" gives 3595 seconds. int.Parse throws if the
                // property is missing or not numeric.
                var totalSeconds = int.Parse(acc.Properties["oauth_expires_in"]) - 5; // 5 seconds cushion on token invalidation
                // The expiry is computed in local device time.
                var authTokenExpiration = DateTime.Now;
                authTokenExpiration = authTokenExpiration.AddSeconds(totalSeconds);
                // Dictionary Add throws if the account already has an oauth_invalid_after
                // property.
                acc.Properties.Add("oauth_invalid_after", authTokenExpiration.ToString(OAUTH_EXPIRATION_TIMESTAMP_FORMAT));

                // Stored per environment; RequestAuthHeader later reads it back through
                // GetAccount.
                _accountStorage.SaveAccount(acc, environment);

                return acc;
            }
            else if (error != null)
            {
                throw new OauthProcessException(error);
            }

            // Reached when the result is not authenticated and no error was raised.
            return null;
        }

        /// <summary>
        /// Preferences share the same storage service as the persisted environment keys.
        /// </summary>
        public void AddUserPreference(string key, string setting)
        {
            _storageService.Save(key, setting);
        }

        public string GetUserPreference(string key)
        {
            return _storageService.Load(key);
        }

        public string RemoveUserPreference(string key)
        {
            return _storageService.Delete(key);
        }

        public void ClearUserPreferences()
        {
            // Only USER_MODE_SELECTION is removed; other preference keys stay.
            _storageService.Delete(USER_MODE_SELECTION);
        }

        /// <summary>
        /// Must present the authenticator's UI; it is called on the main thread.
        /// </summary>
        protected virtual void ShowAuthScreen(JiraOAuth1Authenticator authenticator)
        {
            throw new NotImplementedException("Implement method in subclass");
        }

        /// <summary>
        /// Must dismiss the UI and then invoke finish, which resolves the pending login task.
        /// </summary>
        protected virtual void CloseAuthScreen(Action finish)
        {
            throw new NotImplementedException("Implement method in subclass. Do not forget to call finish!");
        }
    }
}
