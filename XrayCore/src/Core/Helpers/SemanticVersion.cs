/*
 * Parses version strings into integer parts plus an optional pre-release label, and orders them
 * through CompareTo and the < and > operators. The constructor is private, so TryParse is the only
 * way to build an instance.
 */
using System;
using System.Linq;

namespace XrayCore.Core.Helpers
{
    /// <summary>
    /// A dotted version such as "3.3.2" or "3.10", compared part by part as numbers; a missing part
    /// counts as 0, so "3.3" equals "3.3.0". A pre-release suffix after "-" ("4.0.0-m1") orders
    /// before the plain version; build metadata after "+" is ignored.
    /// </summary>
    public class SemanticVersion : IComparable<SemanticVersion>
    {
        private readonly int[] parts;
        private readonly string preRelease;

        private SemanticVersion(int[] parts, string preRelease)
        {
            this.parts = parts;
            this.preRelease = preRelease;
        }

        public static bool TryParse(string text, out SemanticVersion version)
        {
            version = null;
            if (string.IsNullOrWhiteSpace(text))
                return false;

            // Only the first '+' matters. Everything from it onward is dropped before any parsing.
            var core = text.Trim().Split('+')[0];
            // The first '-' splits the label, so "4.0.0-m1-x" gets the label "m1-x". A trailing
            // "-" gives an empty label, not a null one.
            var dash = core.IndexOf('-');
            var preRelease = dash < 0 ? null : core.Substring(dash + 1);
            var numbers = (dash < 0 ? core : core.Substring(0, dash)).Split('.');

            var parts = new int[numbers.Length];
            for (int i = 0; i < numbers.Length; i++)
            {
                // NumberStyles.None rejects signs, spaces and empty parts, so "v3.1", "3..1", "3."
                // and an int overflow all fail, and the whole parse fails with them.
                if (!int.TryParse(numbers[i], System.Globalization.NumberStyles.None, null, out parts[i]))
                    return false;
            }

            version = new SemanticVersion(parts, preRelease);
            return true;
        }

        public int CompareTo(SemanticVersion other)
        {
            if (other is null)
                return 1;

            // ElementAtOrDefault fills missing parts with 0. For example, "3.10" against "3.9"
            // compares 10 with 9 in the second part and returns positive.
            for (int i = 0; i < Math.Max(parts.Length, other.parts.Length); i++)
            {
                var compare = parts.ElementAtOrDefault(i).CompareTo(other.parts.ElementAtOrDefault(i));
                if (compare != 0)
                    return compare;
            }

            if (preRelease == other.preRelease)
                return 0;
            if (preRelease == null)
                return 1;
            if (other.preRelease == null)
                return -1;
            // Labels compare as ordinal strings, so "m10" orders before "m2".
            return string.CompareOrdinal(preRelease, other.preRelease);
        }

        /// <summary>
        /// The left operand must not be null. There is no == overload, so "3.3" == "3.3.0" compares
        /// references, while CompareTo returns 0 for the pair.
        /// </summary>
        public static bool operator <(SemanticVersion left, SemanticVersion right) => left.CompareTo(right) < 0;

        public static bool operator >(SemanticVersion left, SemanticVersion right) => left.CompareTo(right) > 0;
    }
}
