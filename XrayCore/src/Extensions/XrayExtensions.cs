/*
 * Extension helpers used across the app. The string helpers normalise text for accent- and
 * case-insensitive filtering, escape or quote values for JQL queries, strip HTML, and join URL
 * parts. The collection helpers return their receiver so calls can be chained, or fall back to a
 * default instead of throwing on bad indexes. One helper checks an OAuth account's stored expiry
 * against the local clock. The methods share no state and can be called in any order.
 */
using System;
using Xamarin.Auth;
using System.Collections.Generic;
using XrayCore.Core.Services.Implementations.Business.Authentication;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Resources;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.Extensions
{
    public static class XrayExtensions
    {
        /// <summary>
        /// Decomposes to FormD so accented letters split into a base letter plus combining marks,
        /// drops those marks, then recomposes and lowercases with the current culture, e.g. "Café"
        /// becomes "cafe".
        /// </summary>
        public static string RemoveDiacritics(this string text)
        {
            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var c in normalizedString)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }
            return stringBuilder.ToString().Normalize(NormalizationForm.FormC).ToLower();
        }

        public static bool KeepString(this string toCompare, string filter)
        {
            // Matches case- and accent-insensitively because both sides pass through
            // RemoveDiacritics. A null filter or a null toCompare gives false, while an empty
            // filter matches any non-null string.
            return filter != null && toCompare?.RemoveDiacritics()?.Contains(filter.RemoveDiacritics()) == true;
        }

        public static string JQLEscape(this string me)
        {
            // '?' appears twice, but Distinct below keeps each character to a single pass.
            var escapeChars = new[] { '\\', '+', '-', '&', '|', '!', '(', ')', '{', '}', '[', ']', '^', '~', '*', '?', ':', ' ', '.', ',', ';', '?', '$', '#', '@' };
            var processed = me.Trim();

            // Each listed character gets two literal backslashes in front, e.g. "a-b" becomes
            // "a\\-b". Backslash comes first in the list, so backslashes added by later passes are
            // not escaped again.
            escapeChars.Distinct().ToList().ForEach(escape => { processed = processed.Replace($"{escape}", $@"\\{escape}"); });

            return processed;
        }

        /// <summary>
        /// The value as a quoted JQL string, backslashes first and then quotes escaped, e.g.
        /// Release "A" becomes "Release \"A\"".
        /// </summary>
        public static string JQLQuote(this string me)
        {
            return "\"" + me.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public static string StripHtml(this string me, bool keepBreaks = false)
        {
            Regex headline = new Regex("</h[1-6]>");
            Regex paragraph = new Regex("</(p)>");
            Regex br = new Regex("</(br)>");
            Regex reg = new Regex("<[^>]+>");
            var toParse = me;
            // Closing heading and paragraph tags become blank lines and "</br>" becomes one
            // newline before the generic tag removal. Other break forms are only removed, with no
            // line break added.
            if (keepBreaks)
            {
                toParse = headline.Replace(me, "\n\n");
                toParse = paragraph.Replace(toParse, "\n\n");
                toParse = br.Replace(toParse, "\n");
            }
            return reg.Replace(toParse, "");
        }

        public static string FormatFileNameForUnix(this string me)
        {
            // Removes every whitespace run rather than replacing it, e.g. "My File.txt" becomes
            // "MyFile.txt".
            return Regex.Replace(me, @"\s+", "");
        }

        public static int IndexOf<Template>(this IEnumerable<Template> list, Func<Template, bool> predicate)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            // Zero-based position of the first match. Enumeration stops there, and -1 means
            // nothing matched.
            int index = 0;
            foreach (Template item in list)
            {
                if (predicate(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
        public static List<Template> ForEachReturn<Template>(this List<Template> list, Action<Template> action)
        {
            // Runs the action over the list in place. A null action is skipped for each element,
            // and the same instance is returned for chaining.
            list.ForEach(template => action?.Invoke(template));
            return list;
        }

        public static List<Template> SortReturn<Template>(this List<Template> list, Comparison<Template> comparison)
        {
            // Sorts in place and returns the same list, not a copy.
            list.Sort(comparison);
            return list;
        }

        public static Template[] ForEach<Template>(this Template[] me, Action<Template> action)
        {
            // A null or empty array is returned as it is, without invoking the action.
            if (me is null || me.Length <= 0)
            {
                return me;
            }
            foreach (var item in me)
            {
                action?.Invoke(item);
            }
            return me;
        }

        public static List<Contained> Put<Contained>(this List<Contained> me, params Contained[] elements)
        {
            // A null params array adds nothing, and the list is still returned for chaining.
            if (!(elements is null))
            {
                me.AddRange(elements);
            }
            return me;
        }

        public static void TryAt<Contained>(this List<Contained> me, int index, out Contained value)
        {
            try
            {
                value = me[index];
            }
            catch
            {
                // Any failure, such as an out-of-range index or a null list, yields the type's
                // default instead of an exception.
                value = default;
            }

        }

        public static Contained TryAt<Contained>(this List<Contained> me, int index, Contained defaultValue = default)
        {
            Contained value = defaultValue;
            try
            {
                value = me[index];
            }
            catch
            {
                // Falls back to the caller's defaultValue, e.g. TryAt(-1, "none") returns "none".
                value = defaultValue;
            }

            return value;
        }

        public static void TryAt<Contained>(this Contained[] me, int index, out Contained value)
        {
            try
            {
                value = me[index];
            }
            catch
            {
                value = default;
            }

        }


        /// <summary>
        /// Ensures enumerable has the same number of elements as <paramref name="elements"/> and that they are equal
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="me"></param>
        /// <param name="elements"></param>
        /// <returns></returns>
        public static bool SameSequenceAs<T>(this IEnumerable<T> me, IEnumerable<T> elements)
        {
            if (me == null && elements == null) return true;
            if (me == null || elements == null) return false;
            // Enumerates both sequences to count them, then compares them as sets. Order is
            // ignored, so {1,1,2} and {1,2,2} count as the same: the counts are both 3 and the
            // sets are both {1,2}.
            if (me.Count() != elements.Count()) return false;

            var list = new HashSet<T>(me);
            return list.SetEquals(elements);
        }

        public static bool IsValid(this Account me)
        {
            // If parsing fails, oauthExpired stays DateTime.MinValue, so the comparison below
            // yields false.
            DateTime.TryParseExact(me.Properties["oauth_invalid_after"], AuthenticationServiceBase.OAUTH_EXPIRATION_TIMESTAMP_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out var oauthExpired);
            var current = DateTime.Now;
            var valid = false;
            // Compares against local time, and the account is valid only while now is strictly
            // before the expiry.
            valid = DateTime.Compare(current, oauthExpired) < 0;

            return valid;
        }
    }

    public static class StringExtension
    {
        public static string UriCombine(this string val, string append)
        {
            // An empty side returns the other side unchanged.
            if (String.IsNullOrEmpty(val)) return append;
            if (String.IsNullOrEmpty(append)) return val;
            // Trims slashes at the seam so exactly one remains, e.g. "a/" and "/b" become "a/b".
            return val.TrimEnd(new char[] { '/' }) + "/" + append.TrimStart(new char[] { '/' });
        }
    }
}
