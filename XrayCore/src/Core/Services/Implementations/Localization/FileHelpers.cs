/*
 * Creates a directory or writes a text file, optionally deleting what exists first; each helper
 * catches and drops every exception and returns nothing, so callers cannot tell whether it worked.
 */
using System;
using System.IO;

namespace XrayCore.Core.Services.Implementations.Localization
{
    public class FileHelpers
    {
        public static void CreateFolder(string path, bool replace = true)
        {
            try
            {
                // With replace true an existing folder is deleted recursively, contents included;
                // with false, CreateDirectory leaves the existing folder as it is.
                if (Directory.Exists(path) & replace)
                {
                    Directory.Delete(path, true);
                }
                Directory.CreateDirectory(path);
            }
            catch (Exception)
            {

            }
        }

        public static void Write(string text, string path, bool replace = true)
        {
            try
            {
                if (File.Exists(path) & replace)
                {
                    System.IO.File.Delete(path);
                }
                // WriteAllText overwrites an existing file anyway, so replace only decides whether
                // a separate delete runs first.
                File.WriteAllText(path, text);
            }
            catch (Exception)
            {

            }
        }
    }
}
