/*
 * Contract for storing Xamarin.Auth accounts under a Jira environment: save, fetch, delete or
 * validate the account kept for one environment, or list every saved pair.
 */
using System.Collections.Generic;
using Xamarin.Auth;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;

namespace XrayCore.Core.Services.Interface.Business.Authentication
{
    public interface ILoginAccountStorageService
    {
        /// <summary>
        /// Each tuple pairs a saved account with the environment it was stored under.
        /// </summary>
        List<(JiraEnvironment JiraEnv, Account Account)> GetAllSaved();

        Account GetAccount(JiraEnvironment environment);

        bool SaveAccount(Account account, JiraEnvironment environment);

        bool DeleteSavedAccounts(JiraEnvironment environment);

        bool IsStoredAccountValid(JiraEnvironment environment);
    }
}
