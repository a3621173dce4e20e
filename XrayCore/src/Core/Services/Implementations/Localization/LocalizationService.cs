/*
 * Keeps language dictionaries as JSON files in a Language folder under the cache directory and
 * serves strings from the one currently loaded. InitLocalization sets the culture, writes the
 * embedded en-US and pt-PT resources into that folder and loads en-US. A value can be a plain
 * string, an object of plural forms keyed by count, or an array. UpdateLanguage merges new strings
 * into a language file and refreshes memory when that language is the current one. The file-based
 * methods expect InitLocalization, or CreateNewLanguage, to have written the file first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using XrayCore.Services.Interfaces.Localization;

namespace XrayCore.Core.Services.Implementations.Localization
{
    public class LocalizationService : ILocalizationService
    {
        /// <summary>
        /// A resource name is this prefix plus the code, for example the prefix followed by en-US.
        /// </summary>
        private const string DEFAULT_LANGUAGE_RESOURCE_NAMESPACE = "XrayCore.Core.Services.Implementations.Localization.Languages.";
        /// <summary>
        /// The first entry is the default, and GetBestLanguage falls back to entries in this order.
        /// </summary>
        private static readonly string[] DEFAULT_LANGUAGES = { "en-US", "pt-PT" };
        private static readonly string FolderBase = FileSystem.CacheDirectory;
        public static string DEFAULT_LANGUAGE { get { return DEFAULT_LANGUAGES[0]; } }
        /// <summary>
        /// Static, so it is shared by every instance and set once per process by
        /// LoadLanguageFolder.
        /// </summary>
        public static string LanguageFolder { get; private set; }

        public string SystemLanguage { get; set; }
        public string CurrentLanguage { get; private set; }
        public CultureInfo CurrentCultureInfo { get; private set; }

        /// <summary>
        /// Values are whatever Json.NET produced for an object target: strings, JObject, JArray or
        /// other primitives.
        /// </summary>
        private Dictionary<string, object> _currentDictionary;

        /// <summary>
        /// A plain string is returned as is; count does not apply to it.
        /// </summary>
        public string GetTextFor(string key, int count = 1)
        {
            if (_currentDictionary != null && _currentDictionary.ContainsKey(key))
            {
                var dic = _currentDictionary[key];

                if (dic is string)
                {
                    return dic as string;
                }

                if (dic is JObject)
                {
                    var dicAsJson = dic as JObject;

                    if (dicAsJson.Count > 0)
                    {
                        // Example: {"1":"{0} item","other":"{0} items"} with count 3 finds no "3",
                        // uses "other" and returns "3 items".
                        var txt = dicAsJson[count.ToString()] ?? dicAsJson["other"];
                        return String.Format(txt.Value<string>(), count);
                    }
                }
                else if (dic is JArray)
                {
                    var dicAsJson = dic as JArray;

                    if (dicAsJson.Count > 0)
                    {
                        // For an array only the first element is returned.
                        return dicAsJson[0].Value<string>();
                    }
                }
            }

            // Also returned for empty objects or arrays and for values of other types, for example
            // "title Not Defined".
            return key + " Not Defined";
        }

        public string GetTextFor(string key, int count, params object[] args)
        {
            // Count has already replaced {0} in the inner call, so args fill the text produced
            // after that first substitution.
            return string.Format(this.GetTextFor(key, count), args);
        }

		public string GetTextFor(string term, params object[] args)
		{
            // Count is fixed at 1, so plural objects resolve to their "1" entry when one exists.
            return string.Format(this.GetTextFor(term, 1), args);
        } 
        /// <summary>
        /// Returns null for a missing key, an empty object or array, or another value type; a plain
        /// string becomes a one-element array.
        /// </summary>
        public string[] GetTextArrayFor(string key)
        {
            if (_currentDictionary != null && _currentDictionary.ContainsKey(key))
            {
                var dic = _currentDictionary[key];

                if (dic is string)
                {
                    return new string[] { dic as string };
                }

                // These are exact type checks, so subclasses of JObject or JArray fall through to
                // null.
                if (dic.GetType() == typeof(JObject))
                {
                    var dicAsJson = dic as JObject;

                    if (dicAsJson.Count > 0)
                    {
                        var txtArr = new string[dicAsJson.Count];

                        for (var i = 0; i < dicAsJson.Count; i++)
                        {
                            // Property values are read by position in the object's order, like
                            // the JArray branch below.
                            txtArr[i] = dicAsJson.Properties().ElementAt(i).Value.Value<string>();
                        }

                        return txtArr;
                    }
                }
                else if (dic.GetType() == typeof(JArray))
                {
                    var dicAsJson = dic as JArray;

                    if (dicAsJson.Count > 0)
                    {
                        var txtArr = new string[dicAsJson.Count];

                        for (var i = 0; i < dicAsJson.Count; i++)
                        {
                            txtArr[i] = dicAsJson[i].Value<string>();
                        }

                        return txtArr;
                    }
                }
            }

            return null;
        }

        public void InitLocalization()
        {
            // Always starts with DEFAULT_LANGUAGE; the device language is not read here.
            string deviceLang = DEFAULT_LANGUAGE;

            UpdateCurrentCulture(deviceLang);
            LoadLanguageFolder();

            // The bundled resources are written to the language folder on every initialization.
            var initialLanguges = LoadDefaultLanguagesFromResources();

            foreach (var langDic in initialLanguges)
            {
                CreateNewLanguage(langDic.Key, langDic.Value);
            }

            // LoadLanguage needs the files written just above.
            LoadLanguage(deviceLang);
        }

        public void CreateNewLanguage(string lang, string jsonDic)
        {
            LoadLanguageFolder();
            // The file name is the bare language code with no extension.
            var path = LanguageFolder + "/" + lang;

            FileHelpers.Write(jsonDic, path, true);
        }

        public void CreateNewLanguage(string lang, Dictionary<string, string> langDic)
        {
            LoadLanguageFolder();
            var path = LanguageFolder + "/" + lang;

            var jsonDic = JsonConvert.SerializeObject(langDic);

            FileHelpers.Write(jsonDic, path, true);
        }

        public void LoadLanguage(string lang)
        {
            // Maps the request onto a bundled language, so "pt-BR" loads pt-PT.
            var lg = GetBestLanguage(lang);

            _currentDictionary = LoadLanguageDictionary(lg);
            // Set after the dictionary loads, so a failed read leaves the previous language
            // current.
            CurrentLanguage = lg;
        }

        public void UpdateLanguage(string langCode, string jsonDic)
        {
            // The values in jsonDic must be strings, because of the Dictionary<string, string>
            // target.
            var langDic = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonDic);

            // The culture follows langCode even when that language is not the current one.
            UpdateCurrentCulture(langCode);
            UpdateLanguage(langCode, langDic);
        }

        public void UpdateLanguage(string lang, Dictionary<string, string> langDic)
        {
            LoadLanguageFolder();
            // The file must already exist, or ReadAllText throws.
            var currentDic = LoadLanguageDictionary(lang);

            foreach (var d in langDic)
            {
                // Existing keys are overwritten and new keys are appended, so strings absent from
                // langDic are kept.
                if (currentDic.ContainsKey(d.Key))
                {
                    currentDic[d.Key] = d.Value;
                }
                else
                {
                    currentDic.Add(d.Key, d.Value);
                }
            }

            var jsonDic = JsonConvert.SerializeObject(currentDic);
            var path = LanguageFolder + "/" + lang;

            FileHelpers.Write(jsonDic, path, true);

            // Other languages take effect only through a later LoadLanguage.
            if (lang == this.CurrentLanguage)
            {
                _currentDictionary = currentDic;
            }
        }

        private void UpdateCurrentCulture(string lang)
        {
            // Pattern 1 places the symbol after the number ("n$", "n%"), and zero decimal digits
            // makes the "N" format print whole numbers.
            this.CurrentCultureInfo = CultureInfo.CreateSpecificCulture(lang);

            this.CurrentCultureInfo.NumberFormat.CurrencyPositivePattern = 1;
            this.CurrentCultureInfo.NumberFormat.PercentPositivePattern = 1;
            this.CurrentCultureInfo.NumberFormat.NumberDecimalDigits = 0;
        }

        private Dictionary<string, object> LoadLanguageDictionary(string lang)
        {
            LoadLanguageFolder();
            var path = LanguageFolder + "/" + lang;

            File.ReadAllText(path);
            // The file is plain JSON; nested objects and arrays stay as JObject and JArray values.
            var dic = File.ReadAllText(path);

            var langDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(dic);
            return langDic;
        }

        private void LoadLanguageFolder()
        {
            // The folder is created only on the first call in each process.
            if (LanguageFolder == null)
            {
                var path = FolderBase + "/Language/";

                FileHelpers.CreateFolder(path, true);
                LanguageFolder = path;
            }
        }

        private static string LoadDefaultLanguageFromResources(string lang)
        {
            Assembly assembly = typeof(LocalizationService).GetTypeInfo().Assembly;

            // If no resource has this name the stream is null and StreamReader throws.
            Stream stream = assembly.GetManifestResourceStream($"{DEFAULT_LANGUAGE_RESOURCE_NAMESPACE}{lang}");

            var json = "";
            using (var reader = new System.IO.StreamReader(stream))
            {
                json = reader.ReadToEnd();
            }

            return json;
        }

        private static Dictionary<string, string> LoadDefaultLanguagesFromResources()
        {
            var dic = new Dictionary<string, string>();

            for (int i = 0; i < DEFAULT_LANGUAGES.Length; i++)
            {
                // Add would throw if DEFAULT_LANGUAGES listed a code twice.
                dic.Add(DEFAULT_LANGUAGES[i], LoadDefaultLanguageFromResources(DEFAULT_LANGUAGES[i]));
            }

            return dic;
        }

        private string GetBestLanguage(string l)
        {
            if (DEFAULT_LANGUAGES.Contains(l))
            {
                return l;
            }
            else
            {
                // Compares primary subtags split on '-' or '_': "en_GB" matches en-US, and "fr-FR"
                // matches nothing and falls back to en-US.
                var best = DEFAULT_LANGUAGES.FirstOrDefault(lang =>
                {
                    char[] del = { '-', '_' };

                    var langSplit = lang.Split(del).FirstOrDefault();
                    var sysLangSplit = l.Split(del).FirstOrDefault();

                    return (langSplit != null && sysLangSplit != null && langSplit == sysLangSplit);
                });

                return best ?? DEFAULT_LANGUAGE;
            }
        }
    }
}
