// Stand-in for Xamarin.Essentials Preferences: string values kept in preferences.json in the app's data folder.
namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly FileStore store = new FileStore("preferences.json");

        public static string Get(string key, string defaultValue) => store.Get(key, defaultValue);

        /// <summary>
        /// Setting null removes the key.
        /// </summary>
        public static void Set(string key, string value) => store.Set(key, value);

        public static void Remove(string key) => store.Remove(key);

        public static bool ContainsKey(string key) => store.ContainsKey(key);

        public static void Clear() => store.Clear();
    }
}
