/*
 * Looks up a MIME type for a file extension in a fixed table and falls back to a value the caller
 * supplies for anything not listed.
 */
using System;
using System.Collections.Generic;

namespace XrayCore.Extensions
{
    /// <summary>
    /// Maps a file extension (with its dot) to the MIME type a viewer is opened with.
    /// </summary>
    public static class MimeType
    {
        /// <summary>
        /// Keys are compared case-insensitively, so ".PNG" and ".png" both give "image/png".
        /// </summary>
        private static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".txt", "text/plain" },
            { ".log", "text/plain" },
            { ".csv", "text/csv" },
            { ".htm", "text/html" },
            { ".html", "text/html" },
            { ".xml", "text/xml" },
            { ".json", "application/json" },
            { ".pdf", "application/pdf" },
            { ".zip", "application/zip" },
            { ".doc", "application/msword" },
            { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { ".xls", "application/vnd.ms-excel" },
            { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".png", "image/png" },
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".gif", "image/gif" },
            { ".bmp", "image/bmp" },
            { ".svg", "image/svg+xml" },
            { ".mp4", "video/mp4" },
            { ".mp3", "audio/mpeg" },
        };

        /// <summary>
        /// The extension must include its dot, as Path.GetExtension returns it. "png" without a
        /// dot, null, and an unlisted ".md" all return fallback.
        /// </summary>
        public static string GetMimeType(string extension, string fallback)
        {
            return extension != null && Types.TryGetValue(extension, out var type) ? type : fallback;
        }
    }
}
