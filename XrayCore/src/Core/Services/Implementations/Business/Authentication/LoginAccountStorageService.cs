/*
 * Remembers logged-in Xamarin.Auth accounts per Jira environment. Accounts sit in
 * SecureStorageAccountStore under each environment's Identifier, while IStorageService holds a
 * JSON list of environment endpoint URIs under a fixed key so saved environments can be
 * enumerated. SaveAccount and DeleteSavedAccounts update both stores. GetAllSaved rebuilds each
 * listed endpoint as a ServerJiraEnvironment and returns only those whose account is still found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.Extensions;
using Xamarin.Auth;
using Newtonsoft.Json;

namespace XrayCore.Core.Services.Implementations.Business.Authentication
{
    public class LoginAccountStorageService : ILoginAccountStorageService
    {
        /// <summary>
        /// Storage key of the JSON array of endpoint URI strings.
        /// </summary>
        private readonly string PERSISTENT_ENVIRONMENT_LIST = "PERSISTENT_ENVIRONMENT_LIST-LoginAccountStorageService";
        /// <summary>
        /// Resolved from App.Container when the service is constructed, so the container must be
        /// built first.
        /// </summary>
        private readonly IStorageService _storageService = App.Container.Resolve<IStorageService>();

        protected SecureStorageAccountStore _accountStore = new SecureStorageAccountStore();

        public List<(JiraEnvironment JiraEnv, Account Account)> GetAllSaved()
        {
            var jsonSavedEnvironments = _storageService.Load(PERSISTENT_ENVIRONMENT_LIST);
            if (jsonSavedEnvironments == null)
            {
                return new List<(JiraEnvironment jiraEnvironment, Account account)>();
            }

            // A stored JSON null yields an empty list instead of null.
            var environments = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(jsonSavedEnvironments) ?? new List<string>();
            var res = new List<(JiraEnvironment jiraEnvironment, Account account)>();

            foreach (var item in environments)
            {
                var uri = new System.Uri(item);
                // Each entry is rebuilt as a ServerJiraEnvironment from its URI alone; a string
                // that is not a valid URI throws UriFormatException.
                var serverEnv = new ServerJiraEnvironment(uri);
                var account = this.GetAccount(serverEnv);

                if (account != null)
                {
                    res.Add((serverEnv, account));
                }
            }

            return res;
        }

        public bool DeleteSavedAccounts(JiraEnvironment environment)
        {
            if (_accountStore == null)
            {
                return false;
            }

            var identifier = environment.Identifier;
            var accounts = _accountStore.FindAccountsForService(identifier);

            // Returns false without touching the endpoint list when the store gives back no
            // accounts.
            if (accounts == null)
            {
                return false;
            }

            _accountStore.DeleteAccountsForService(identifier);

            // A missing list becomes "", which deserializes to null and then to an empty list.
            var jsonSavedEnvironments = _storageService.Load(PERSISTENT_ENVIRONMENT_LIST) ?? "";
            var environments = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(jsonSavedEnvironments) ?? new List<string>();
            var jiraEnvString = environment.Endpoint.AbsoluteUri;

            // The list is rewritten only when the endpoint was in it; once accounts were deleted
            // the result is true either way.
            if (environments.Contains(jiraEnvString))
            {
                environments.Remove(jiraEnvString);
                _storageService.Save(PERSISTENT_ENVIRONMENT_LIST, Newtonsoft.Json.JsonConvert.SerializeObject(environments), true);
            }
           

            return true;
        }

        public Account GetAccount(JiraEnvironment environment)
        {
            if (_accountStore == null)
            {
                return null;
            }

            var accounts = _accountStore.FindAccountsForService(environment.Identifier);
            // Returns the first stored account, or null when there is none.
            var firstValidAccount = accounts?.FirstOrDefault();

            return firstValidAccount;
        }

        public bool SaveAccount(Account account, JiraEnvironment environment)
        {
            if (account == null || _accountStore == null)
            {
                return false;
            }

            // Replaces any stored account with the same username for this environment.
            _accountStore.Save(account, environment.Identifier);

            var jsonSavedEnvironments = _storageService.Load(PERSISTENT_ENVIRONMENT_LIST) ?? "";
            var environments = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(jsonSavedEnvironments) ?? new List<string>();
            var jiraEnvString = environment.Endpoint.AbsoluteUri;

            // Adding the endpoint only when it is absent keeps the list free of duplicates.
            if (!environments.Contains(jiraEnvString))
            {
                environments.Add(jiraEnvString);
                _storageService.Save(PERSISTENT_ENVIRONMENT_LIST, Newtonsoft.Json.JsonConvert.SerializeObject(environments), true);
            }
            

            return true;
        }

        public bool IsStoredAccountValid(JiraEnvironment environment)
        {
            var account = this.GetAccount(environment);

            if (account == null)
            {
                return false;
            }

            // Validity is decided by the account's IsValid extension.
            return account.IsValid();
        }
    }
}
