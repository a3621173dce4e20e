// Stand-in for Xamarin.Essentials SecureStorage: values kept in securestorage.json in the app's data folder.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        static readonly FileStore store = new FileStore("securestorage.json");

        /// <summary>
        /// Gives null when nothing is stored under the key.
        /// </summary>
        public static Task<string> GetAsync(string key) => Task.FromResult(store.Get(key, null));

        public static Task SetAsync(string key, string value)
        {
            store.Set(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => store.Remove(key);
    }
}
