// Stand-in for Xamarin.Auth WebEx and WebUtilities: form encoding and decoding, and reading a web response's text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace Xamarin.Auth
{
    public static class WebUtilities
    {
        /// <summary>
        /// Percent-encodes every UTF-8 byte except A-Z, a-z, 0-9 and - . _ ~ (RFC 3986).
        /// </summary>
        public static string EncodeString(string unencoded)
        {
            var b = new StringBuilder();
            foreach (var c in Encoding.UTF8.GetBytes(unencoded ?? ""))
            {
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
                    b.Append((char)c);
                else
                    b.AppendFormat(CultureInfo.InvariantCulture, "%{0:X2}", c);
            }
            return b.ToString();
        }

        /// <summary>
        /// Joins the pairs as key=value&amp;key=value, each side encoded with EncodeString.
        /// </summary>
        public static string FormEncode(this IDictionary<string, string> inputs)
        {
            var b = new StringBuilder();
            foreach (var p in inputs)
            {
                if (b.Length > 0)
                    b.Append('&');
                b.Append(EncodeString(p.Key)).Append('=').Append(EncodeString(p.Value));
            }
            return b.ToString();
        }
    }

    public static class WebEx
    {
        /// <summary>
        /// Splits a query or form body (a leading '?' is skipped) into its decoded pairs; '+'
        /// stands for a space. A later duplicate key wins.
        /// </summary>
        public static IDictionary<string, string> FormDecode(string encodedString)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(encodedString))
                return result;
            if (encodedString[0] == '?')
                encodedString = encodedString.Substring(1);
            foreach (var part in encodedString.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var eq = part.IndexOf('=');
                var key = eq < 0 ? part : part.Substring(0, eq);
                var value = eq < 0 ? "" : part.Substring(eq + 1);
                result[Decode(key)] = Decode(value);
            }
            return result;
        }

        static string Decode(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        /// <summary>
        /// Reads the whole body in the response's character set (UTF-8 when it names none).
        /// </summary>
        public static string GetResponseText(this WebResponse response)
        {
            var encoding = Encoding.UTF8;
            var charset = (response as HttpWebResponse)?.CharacterSet;
            if (!string.IsNullOrEmpty(charset))
            {
                try
                {
                    encoding = Encoding.GetEncoding(charset);
                }
                catch (ArgumentException)
                {
                }
            }
            using (var reader = new StreamReader(response.GetResponseStream(), encoding))
                return reader.ReadToEnd();
        }
    }
}
