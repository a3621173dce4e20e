// Stand-in for the key-value stores behind Xamarin.Essentials Preferences and SecureStorage: a JSON file in the app's data folder.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Values sit in plain text, whereas Xamarin.Essentials SecureStorage encrypts them with an
    /// Android Keystore key; each call rereads the whole file and each change rewrites it, all
    /// under one lock.
    /// </summary>
    internal class FileStore
    {
        readonly string fileName;
        readonly object sync = new object();

        public FileStore(string fileName)
        {
            this.fileName = fileName;
        }

        string FilePath => Path.Combine(FileSystem.AppDataDirectory, fileName);

        Dictionary<string, string> Read()
        {
            var path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
        }

        void Write(Dictionary<string, string> values)
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public string Get(string key, string defaultValue)
        {
            lock (sync)
                return Read().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public bool ContainsKey(string key)
        {
            lock (sync)
                return Read().ContainsKey(key);
        }

        public void Set(string key, string value)
        {
            lock (sync)
            {
                var values = Read();
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                Write(values);
            }
        }

        public bool Remove(string key)
        {
            lock (sync)
            {
                var values = Read();
                var removed = values.Remove(key);
                Write(values);
                return removed;
            }
        }

        public void Clear()
        {
            lock (sync)
                Write(new Dictionary<string, string>());
        }
    }
}
