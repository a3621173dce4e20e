// Stand-in for Xamarin.Essentials FileSystem: the app's data and cache folders, which the device program may set.
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        static string appDataDirectory = Path.Combine(Path.GetTempPath(), "XrayDroid", "files");
        static string cacheDirectory = Path.Combine(Path.GetTempPath(), "XrayDroid", "cache");

        /// <summary>
        /// Folder for the app's own files (preferences and secure storage live here). Set it
        /// before the app starts; the folder is created when read.
        /// </summary>
        public static string AppDataDirectory
        {
            get { Directory.CreateDirectory(appDataDirectory); return appDataDirectory; }
            set { appDataDirectory = value; }
        }

        public static string CacheDirectory
        {
            get { Directory.CreateDirectory(cacheDirectory); return cacheDirectory; }
            set { cacheDirectory = value; }
        }
    }
}
