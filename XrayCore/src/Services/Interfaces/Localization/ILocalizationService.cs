/*
 * Localization contract that resolves a term to text in the current language, with an optional
 * count (default 1) and format arguments, or resolves it to a string array. Languages are created
 * or updated by code from a dictionary or a JSON string, and are then loaded by that code.
 */
using System.Collections.Generic;
using System.Globalization;

namespace XrayCore.Services.Interfaces.Localization
{
    public interface ILocalizationService
    {
        CultureInfo CurrentCultureInfo { get; }

        string CurrentLanguage { get; }

        string SystemLanguage { get; set; }

        string GetTextFor(string term, int count = 1);

        string GetTextFor(string term, int count, params object[] args);

        string GetTextFor(string term, params object[] args);

        string[] GetTextArrayFor(string term);

        void InitLocalization();

        void CreateNewLanguage(string langCode, Dictionary<string, string> langDic);

        void CreateNewLanguage(string langCode, string jsonDic);

        void LoadLanguage(string langCode);

        void UpdateLanguage(string langCode, string jsonDic);

        void UpdateLanguage(string langCode, Dictionary<string, string> langDic);
    }
}
