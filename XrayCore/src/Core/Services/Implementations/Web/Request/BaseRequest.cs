/*
 * Base for request descriptions: each subclass supplies the HTTP method, path, query parameters,
 * headers and body through abstract properties, and the shared ToString renders a one-line summary
 * of method, path and query string.
 */
using System.Collections.Generic;

using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request
{
    public abstract class BaseRequest : IWebRequest
    {
        public abstract Method Method { get; }

        public abstract string Path { get; }

        public abstract IDictionary<string, string> Parameters { get; }

        public abstract IDictionary<string, string> Header { get; }

        public abstract object Body { get; }

        public override string ToString()
        {
            return ToString(incParams: true, incHeader: true, incBody: true);
        }

        /// <summary>
        /// Builds the query string by appending key=value&amp; for each parameter, then dropping
        /// the final '&amp;' and prefixing '?'. For {a:1, b:2} the result is ?a=1&amp;b=2, and the
        /// returned line is the method, " - ", the path and that string. A null or empty
        /// dictionary, or incParams false, leaves the query part empty.
        /// </summary>
        public string ToString(bool incParams = true, bool incHeader = false, bool incBody = false)
        {
            string paramsString = string.Empty;
            string headerString = string.Empty;
            string bodyString = string.Empty;

            if (incParams && Parameters != null && Parameters.Count > 0)
            {
                string tmpString = string.Empty;

                foreach (string key in Parameters.Keys)
                {
                    tmpString += $"{key}={Parameters[key]}&";
                }

                paramsString = $"?{tmpString.Substring(0, tmpString.Length - 1)}";
            }

            if (incHeader && Header != null && Header.Count > 0)
            {
                foreach (string key in Header.Keys)
                {
                    headerString += $"\t{key} => {Header[key]}\n";
                }
            }
            else
            {
                headerString = "[EMPTY]\n";
            }

            if (incBody && Body != null)
            {
                bodyString = Body.ToString();
            }
            else
            {
                bodyString = "[EMPTY]";
            }

            return $"{Method.ToString()} - {Path}{paramsString}";
        }

    }
}
