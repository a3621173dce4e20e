using System.Threading.Tasks;

namespace XrayCore.Services.Interfaces.UIAbstraction
{
    /// <summary>
    /// Where the user takes a new evidence file from.
    /// </summary>
    public enum FileSource
    {
        Camera,
        Library,
        Documents
    }

    /// <summary>
    /// A file the user took or chose: its name, its MIME type (null when the platform does not know
    /// it) and its content.
    /// </summary>
    public class PickedFile
    {
        public readonly string FileName;
        public readonly string ContentType;
        public readonly byte[] Data;

        public PickedFile(string fileName, string contentType, byte[] data)
        {
            FileName = fileName;
            ContentType = contentType;
            Data = data;
        }
    }

    /// <summary>
    /// The platform's part of adding evidence: takes a photo, or lets the user choose a picture or
    /// a document.
    /// </summary>
    public interface IFilePickerService
    {
        /// <summary>
        /// Returns null when the user cancels. Called from a command's background task, so the
        /// implementation moves to the UI thread itself.
        /// </summary>
        Task<PickedFile> PickFile(FileSource source);
    }
}
