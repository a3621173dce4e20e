/*
 * Keeps Xamarin.Auth accounts as a JSON list per service id in Xamarin.Essentials SecureStorage.
 * AsyncHelper offers synchronous calls over that async API.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Auth;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Xamarin.Essentials;

namespace XrayCore.Core.Services.Implementations.Business.Authentication
{
    internal static class AsyncHelper
    {
        private static readonly TaskFactory _myTaskFactory = new
          TaskFactory(CancellationToken.None, TaskCreationOptions.None,
                      TaskContinuationOptions.None, TaskScheduler.Default);

        /// <summary>
        /// Starts the delegate on the default thread-pool scheduler and blocks for its result, so
        /// awaits inside it do not resume on the caller's synchronization context; exceptions
        /// surface unwrapped through GetResult.
        /// </summary>
        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
            => _myTaskFactory
              .StartNew<Task<TResult>>(func)
              .Unwrap<TResult>()
              .GetAwaiter()
              .GetResult();

        public static void RunSync(Func<Task> func)
            => _myTaskFactory
              .StartNew<Task>(func)
              .Unwrap()
              .GetAwaiter()
              .GetResult();
    }

    public class SecureStorageAccountStore
    {
        public void Save(Account account, string serviceId)
        {
            // Read-modify-write: the whole list for the service is loaded, any account with the
            // same username is removed, the new one is appended, and the list is written back.
            var accounts = this.FindAccountsForService(serviceId);
            accounts.RemoveAll(a => a.Username == account.Username);
            accounts.Add(account);
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(accounts);

            AsyncHelper.RunSync(() => Xamarin.Essentials.SecureStorage.SetAsync(serviceId, json));
        }

        public List<Account> FindAccountsForService(string serviceId)
        {
            var res = AsyncHelper.RunSync(() => SecureStorage.GetAsync(serviceId));

            // A missing entry, or JSON that fails to parse, yields an empty list.
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Account>>(res);
            }
            catch (Exception)
            {
            }

            return new List<Account>();
        }

        public bool DeleteAccountsForService(string serviceId)
        {
            // Returns SecureStorage.Remove's result for the key.
            return SecureStorage.Remove(serviceId);
        }
    }
}
