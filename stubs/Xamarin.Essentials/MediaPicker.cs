// Stand-in for Xamarin.Essentials MediaPicker: the device takes the photo or chooses the picture.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        /// <summary>
        /// Set by the device: given the kind ("camera", "photo"), the path of the file the user
        /// took or chose, or null when cancelled.
        /// </summary>
        public static Func<string, Task<string>> ChooseFile;

        public static Task<FileResult> CapturePhotoAsync()
        {
            return Pick("camera");
        }

        public static Task<FileResult> PickPhotoAsync()
        {
            return Pick("photo");
        }

        static async Task<FileResult> Pick(string kind)
        {
            var path = await ChooseFile(kind);
            return path == null ? null : new FileResult(path);
        }
    }
}
