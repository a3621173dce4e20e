// Stand-in for the web view behind Xamarin.Auth's sign-in screen: reads the form and the error text out of a page's HTML.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Xamarin.Auth
{
    internal class HtmlForm
    {
        internal class Field
        {
            public string Type;
            public string Name;
            public string Value;
            public bool Checked;
        }

        public string Action;
        public string Method;
        public readonly List<Field> Fields = new List<Field>();

        static readonly Regex FormRegex = new Regex(@"<form\b([^>]*)>(.*?)</form>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex FieldRegex = new Regex(@"<input\b([^>]*)>|<button\b([^>]*)>(.*?)</button>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex AttributeRegex = new Regex(@"([\w-]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?", RegexOptions.Singleline);
        static readonly Regex ErrorRegex = new Regex(@"<(\w+)\b[^>]*\b(?:class|id)\s*=\s*[""'][^""']*\berror\b[^""']*[""'][^>]*>(.*?)</\1>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex TagRegex = new Regex(@"<[^>]*>", RegexOptions.Singleline);
        static readonly Regex SpaceRegex = new Regex(@"\s+");

        /// <summary>
        /// The first form of the page, or null when it has none. A button without a type counts
        /// as a submit button; one without a value takes its text.
        /// </summary>
        public static HtmlForm Parse(string html)
        {
            var match = FormRegex.Match(html);
            if (!match.Success)
                return null;
            var formAttributes = Attributes(match.Groups[1].Value);
            var form = new HtmlForm
            {
                Action = formAttributes.GetValueOrDefault("action", ""),
                Method = formAttributes.GetValueOrDefault("method", "post")
            };
            foreach (Match f in FieldRegex.Matches(match.Groups[2].Value))
            {
                var isButton = f.Groups[2].Success;
                var attributes = Attributes(isButton ? f.Groups[2].Value : f.Groups[1].Value);
                var type = attributes.GetValueOrDefault("type", isButton ? "submit" : "text").ToLowerInvariant();
                form.Fields.Add(new Field
                {
                    Type = type,
                    Name = attributes.GetValueOrDefault("name"),
                    Value = attributes.GetValueOrDefault("value") ?? (isButton ? Text(f.Groups[3].Value) : type == "checkbox" || type == "radio" ? "on" : ""),
                    Checked = attributes.ContainsKey("checked")
                });
            }
            return form;
        }

        /// <summary>
        /// The text of the first element whose class or id holds the word "error", or null.
        /// </summary>
        public static string ErrorText(string html)
        {
            var match = ErrorRegex.Match(html);
            return match.Success ? Text(match.Groups[2].Value) : null;
        }

        static string Text(string html) => SpaceRegex.Replace(WebUtility.HtmlDecode(TagRegex.Replace(html, " ")), " ").Trim();

        static Dictionary<string, string> Attributes(string source)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in AttributeRegex.Matches(source))
            {
                var value = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                result[m.Groups[1].Value] = WebUtility.HtmlDecode(value);
            }
            return result;
        }
    }
}
