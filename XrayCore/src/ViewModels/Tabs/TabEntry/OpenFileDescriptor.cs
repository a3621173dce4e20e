using System.IO;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// File descriptor.
    /// <para>Provide information on content object (MIME-Type) as well as file meta information.
    /// </para>
    /// </summary>
    public class OpenFileDescriptor
    {
        /// <summary>
        /// File name of the represented file.
        /// This will resolve into the last entry within the <see cref="AbsolutePath"/>.
        /// </summary>
        public readonly string FileName;

        /// <summary>
        /// File extension of the represented file.
        /// This will reassemble the extension within the <see cref="AbsolutePath"/>.
        /// </summary>
        public readonly string FileExtension;

        /// <summary>
        /// MIME type of the represented file if known.
        /// This will depent on the extension of the represented file and fallback to the
        /// mime-type ''application/unknown''.
        /// </summary>
        public readonly string MimeType;

        /// <summary>
        /// Absolute path to the file.
        /// </summary>
        public readonly string AbsolutePath;

        /// <summary>
        /// Initialize the <see cref="OpenFileDescriptor"/> with the absolute file path.
        /// </summary>
        /// <param name="absolutePath">Absolute path of the file.</param>
        internal OpenFileDescriptor(string absolutePath)
        {
            // For a path like "/data/report.pdf" this gives "report.pdf"; a path ending in a
            // separator gives an empty name.
            FileName = Path.GetFileName(absolutePath);
            // The extension keeps its leading dot, e.g. ".pdf", and is empty when the name has
            // none.
            FileExtension = Path.GetExtension(absolutePath);
            // The extension is passed with its dot, and "application/unknown" is the fallback
            // value passed along for extensions without a known type.
            MimeType = Extensions.MimeType.GetMimeType(FileExtension, "application/unknown");

            AbsolutePath = absolutePath;
        }
    }
}
