/*
 * Stores string settings in Xamarin.Essentials.Preferences and keeps a pipe-joined list of keys
 * marked persistent. That list is stored under its own preference key and cached in a field that
 * the constructor loads. Save can add keys to the list. Clear wipes every preference, but first
 * reads the listed keys and then writes them back, unless told to drop them too.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Storage;

namespace XrayCore.Core.Services.Implementations.Storage
{
    public class PreferenceStorageService : IStorageService
    {
        private const string PRESISTENT_KEY_KEY = "PRESISTENT_KEY_KEY";
        private string presistentKeys;

        /// <summary>
        /// An empty list splits into a single empty key, which Clear then reads with an empty
        /// default.
        /// </summary>
        private string[] PresistentKeys
        {
            get
            {
                return presistentKeys.Split('|');
            }
        }

        public PreferenceStorageService()
        {
            presistentKeys = Xamarin.Essentials.Preferences.Get(PRESISTENT_KEY_KEY, string.Empty);
        }

        public void Clear(bool clearPresistent = false)
        {
            var presistentDataList = new List<Tuple<string, string>>(0);
            if (!clearPresistent)
            {
                foreach (var key in PresistentKeys)
                {
                    presistentDataList.Add(
                        new Tuple<string, string>(key, Xamarin.Essentials.Preferences.Get(key, string.Empty))
                    );
                }
            }

            // This also removes PRESISTENT_KEY_KEY, which is written back with the kept values.
            Xamarin.Essentials.Preferences.Clear();

            if (!clearPresistent)
            {
                foreach (var preferenceData in presistentDataList)
                {
                    Xamarin.Essentials.Preferences.Set(preferenceData.Item1, preferenceData.Item2);
                }
                Xamarin.Essentials.Preferences.Set(PRESISTENT_KEY_KEY, presistentKeys);
            }
        }

        /// <summary>
        /// The value is read before removal, so the caller gets the old value, or null when the key
        /// was absent.
        /// </summary>
        public string Delete(string key)
        {
            string currentValue = Load(key);
            Xamarin.Essentials.Preferences.Remove(key);
            return currentValue;
        }

        public string Load(string key)
        {
            return Load(key, null);
        }

        public string Load(string key, string defaultValue)
        {
            return Xamarin.Essentials.Preferences.Get(key, defaultValue);
        }

        public bool Contains(string key)
        {
            return Xamarin.Essentials.Preferences.ContainsKey(key);
        }

        public void Save(string key, string value, bool presistent = false)
        {
            Xamarin.Essentials.Preferences.Set(key, value);
            if (presistent)
            {
                // Each persistent save appends to the list: saving keys "a" then "b" gives "a|b",
                // and saving "a" again gives "a|b|a".
                presistentKeys = string.IsNullOrWhiteSpace(presistentKeys) ? key : presistentKeys + '|' + key;
                Xamarin.Essentials.Preferences.Set(PRESISTENT_KEY_KEY, presistentKeys);
            }
        }
    }
}
