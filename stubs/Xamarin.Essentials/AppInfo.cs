// Stand-in for Xamarin.Essentials AppInfo: the app's version name, which the device program may set.
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        static string versionString;

        /// <summary>
        /// The app's version name. Unless set, the version of the program's entry assembly.
        /// </summary>
        public static string VersionString
        {
            get => versionString ?? Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "1.0.0";
            set => versionString = value;
        }
    }
}
