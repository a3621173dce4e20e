// Stand-in for Xamarin.Essentials FilePicker: the device chooses the document.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        /// <summary>
        /// Set by the device: given the kind ("document"), the path of the file the user chose,
        /// or null when cancelled.
        /// </summary>
        public static Func<string, Task<string>> ChooseFile;

        public static async Task<FileResult> PickAsync()
        {
            var path = await ChooseFile("document");
            return path == null ? null : new FileResult(path);
        }
    }
}
