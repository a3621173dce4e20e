/*
 * Key-value string store whose Save takes a presistent flag and whose Clear takes a
 * clearPresistent flag, both false by default.
 */
namespace XrayCore.Core.Services.Interface.Storage
{
    public interface IStorageService
    {
        void Save(string key, string value, bool presistent = false);

        string Load(string key);

        string Load(string key, string defaultValue);

        string Delete(string key);

        bool Contains(string key);

        void Clear(bool clearPresistent = false);
    }
}
