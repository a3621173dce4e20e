/*
 * Declares what callers can do against a chosen environment: sign in to get a Xamarin.Auth
 * account, build an authorization header as a key and value pair, sign out, and manage string
 * preferences by key.
 */
using System.Threading.Tasks;
using Xamarin.Auth;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;

namespace XrayCore.Core.Services.Interface.Business.Authentication
{
    /// <summary>
    /// Signs in to a tracker environment and keeps per-user preferences.
    /// </summary>
    public interface IAuthenticationService
    {
        JiraEnvironment CurrentEnvironment { get; set; }

        (string key, string value) RequestAuthHeader(JiraEnvironment jiraEnvironment, string method, string url,
            System.Collections.Generic.IDictionary<string, string> parameters);

        /// <summary>
        /// Completes asynchronously with a Xamarin.Auth Account for the given environment.
        /// </summary>
        Task<Account> LoginAsync(JiraEnvironment jiraEnvironment);

        Task Logout();

        void AddUserPreference(string key, string setting);
        string GetUserPreference(string key);
        string RemoveUserPreference(string key);
        void ClearUserPreferences();
    }
}
