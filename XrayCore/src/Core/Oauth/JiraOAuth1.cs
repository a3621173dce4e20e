/*
 * Builds OAuth 1.0 requests signed with RSA-SHA1. MixInOAuthParameters copies the caller's
 * parameters, adds the nonce, timestamp, version, consumer key and signature method, and then asks
 * GetSignature to sign them. GetSignature hashes the base string from GetBaseString and signs it
 * with the private key of a PKCS#12 certificate embedded as an assembly resource. CreateRequest
 * puts every resulting parameter in the query string, while GetAuthorizationHeader adds
 * oauth_token and returns only the oauth_ parameters as an OAuth header. Nonces come from one
 * shared Random, seeded once from a cryptographic generator and used under a lock.
 */
using System;
using System.Net;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Xamarin.Auth;
using System.Web;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Essentials;

namespace XrayCore.Core.Oauth
{
    public static class JiraOAuth1
    {
        /// <summary>
        /// Together with LOWER this forms the 36-character alphabet GetNonce draws from.
        /// </summary>
        const string DIGIT = "1234567890";
        const string LOWER = "abcdefghijklmnopqrstuvwxyz";

        static readonly Random random;
        static readonly object randomLock = new object();
        static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

        /// <summary>
        /// Seeds the shared Random from four cryptographically random bytes read as one Int32, so
        /// nonce sequences differ between process runs.
        /// </summary>
        static JiraOAuth1()
        {
            var buf = new byte[4];
            rng.GetBytes(buf);
            random = new Random(BitConverter.ToInt32(buf, 0));
        }

        public static HttpWebRequest CreateRequest(
            string method, Uri uri, IDictionary<string, string> parameters, string consumerKey, string consumerSecret, string tokenSecret)
        {
            var allParameters = MixInOAuthParameters(method, uri, parameters, consumerKey, consumerSecret, tokenSecret);

            var reqUri = uri.AbsoluteUri + (string.IsNullOrEmpty(uri.Query) ? "?" : "&") + WebUtilities.FormEncode(allParameters);

            var oauthReq = WebRequest.CreateHttp(reqUri);
            oauthReq.Method = method;

            return oauthReq;
        }

        /// <summary>
        /// Creates the OAuth authorization header for the given request info.
        /// </summary>
        /// <param name="method">Method.</param>
        /// <param name="uri">URI.</param>
        /// <param name="parameters">Parameters.</param>
        /// <param name="consumerKey">Consumer key.</param>
        /// <param name="consumerSecret">Consumer secret.</param>
        /// <param name="token">Token.</param>
        /// <param name="tokenSecret">Token secret.</param>
        public static string GetAuthorizationHeader(string method, Uri uri, IDictionary<string, string> parameters, string consumerKey, string consumerSecret, string token, string tokenSecret)
        {
            // Copies the caller's parameters so adding oauth_token leaves their dictionary
            // unchanged; null becomes an empty set.
            var tokenParameters = (parameters == null)
                                 ? new Dictionary<string, string>()
                                 : new Dictionary<string, string>(parameters);

            tokenParameters["oauth_token"] = token;

            var signedParameters = MixInOAuthParameters(method, uri, tokenParameters, consumerKey, consumerSecret, tokenSecret);

            var s = new StringBuilder("OAuth ");
            var c = "";
            foreach (var kvp in signedParameters)
            {
                // Only oauth_ parameters go into the header; any others are signed but left out of
                // it.
                if (kvp.Key.StartsWith("oauth_", StringComparison.Ordinal))
                {
                    // c is empty before the first pair and a comma after it, giving for example
                    // OAuth oauth_token="t1",oauth_nonce="...".
                    s.Append(c);
                    s.AppendFormat("{0}=\"{1}\"", EncodeString(kvp.Key), EncodeString(kvp.Value));
                    c = ",";
                }
            }
            return s.ToString();
        }

        /// <summary>
        /// Returns 32 characters, each drawn from the 36 lowercase letters and digits; the lock
        /// serializes access because Random is not thread-safe.
        /// </summary>
        static string GetNonce()
        {
            var buf = new char[32];
            lock (randomLock)
            {
                for (int i = 0; i < buf.Length; i++)
                {
                    buf[i] = (LOWER + DIGIT)[random.Next(0, (LOWER + DIGIT).Length)];
                }
            }
            return new string(buf);
        }

        /// <summary>
        /// Percent-encodes the UTF-8 bytes of the input, keeping only A-Z, a-z, 0-9 and - . _ ~
        /// unchanged. Every other byte becomes % plus two uppercase hex digits, so a space gives
        /// %20 and é gives %C3%A9, and the output is always ASCII.
        /// </summary>
        static string EncodeString(string unencoded)
        {
            var bytes = Encoding.UTF8.GetBytes(unencoded);
            var b = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                var c = bytes[i];
                if ((0x41 <= c && c <= 0x5a) ||
                    (0x61 <= c && c <= 0x7a) ||
                    (0x30 <= c && c <= 0x39) ||
                    (c == '-' || c == '.' || c == '_' || c == '~'))
                {
                    b.Append((char)c);
                }
                else
                {
                    b.AppendFormat(CultureInfo.InvariantCulture, "%{0:X2}", c);
                }
            }
            return b.ToString();
        }


        /// <summary>
        /// Produces the Base64 RSA-SHA1 signature of the base string built from the method, URI and
        /// parameters.
        /// </summary>
        static string GetSignature(string method, Uri uri, IDictionary<string, string> parameters, string consumerSecret, string tokenSecret)
        {
            var baseString = GetBaseString(method, uri, parameters);

            var signingKey = EncodeString(consumerSecret) + "&" + EncodeString(tokenSecret);

            SHA1Managed sha1 = null;

            try
            {
                // The certificate is read from this assembly's manifest resources by name and
                // opened with the configured password; its RSA private key does the signing.
                string path = OAuthServerConfig.CERTIFICATE;
                var password = OAuthServerConfig.CERTIFICATE_PASSWORD;
                Assembly _assembly = Assembly.GetExecutingAssembly();
                Stream stream = _assembly.GetManifestResourceStream(path);

                byte[] bytes;
                using (var memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    bytes = memoryStream.ToArray();
                }

                X509Certificate2 certIn = new X509Certificate2(bytes, password);

                RSA privateKey = certIn.GetRSAPrivateKey();

                sha1 = new SHA1Managed();
                // ASCII encoding loses nothing here, because every part GetBaseString
                // percent-encodes is already ASCII.
                var _data_bytes = Encoding.ASCII.GetBytes(baseString);
                var _hash_bytes = sha1.ComputeHash(_data_bytes);
                // Signs the SHA-1 digest with PKCS#1 v1.5 padding.
                var signatureBytes = privateKey.SignHash(_hash_bytes, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
                return Convert.ToBase64String(signatureBytes);

            }
            catch (CryptographicException e)
            {

                throw e;


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Disposes the hash object whether signing succeeded or threw; exceptions are
                // passed on to the caller.
                if (sha1 != null)
                {
                    sha1.Dispose();
                }
            }
            
        }


        static string GetBaseString(string method, Uri uri, IDictionary<string, string> parameters)
        {
            // GetLeftPart(Path) keeps scheme, authority and path but drops query and fragment,
            // which are signed as parameters instead.
            var url = uri.GetLeftPart(UriPartial.Path);
            var query = uri.Query;

            // ParseQueryString decodes the query; a key repeated in the query comes back as its
            // values joined by commas.
            var queryPairs = HttpUtility.ParseQueryString(query);

            var result = new Dictionary<string, string>();
            foreach(var item in queryPairs)
            {
                result.Add((string)item, queryPairs[(string)item]);
            }

            // Dictionary.Add throws ArgumentException if a parameter name also appears in the URI
            // query.
            foreach (var item in parameters)
            {
                result.Add(item.Key, item.Value);
            }


            var baseStringBuilder = new StringBuilder();
            // The method is appended unencoded, followed by the encoded URL, as in
            // POST&https%3A%2F%2Fhost%2Fpath&...
            baseStringBuilder.Append(method);
            baseStringBuilder.Append("&");
            baseStringBuilder.Append(EncodeString(new Uri(url).AbsoluteUri));
            baseStringBuilder.Append("&");

            var ss = "";
            // Pairs are sorted by key, each name and value is encoded, and they are joined with &
            // and encoded again as a whole, so a=1 and b=2 become a%3D1%26b%3D2.
            foreach (var k in result.Keys.OrderBy(x => x))
            {
                var v = result[k];

                string content = ss + EncodeString(k) + "=" + EncodeString(v);
                baseStringBuilder.Append(EncodeString(content));
                ss = "&";
            }

            var baseString = baseStringBuilder.ToString();

            return baseString;
        }


        /// <summary>
        /// Takes a given set of parameters and adds on all the required signature parameters.
        /// </summary>
        /// <returns>The OAuth parameters.</returns>
        /// <param name="method">HTTP Method.</param>
        /// <param name="url">URL.</param>
        /// <param name="parameters">Parameters.</param>
        /// <param name="consumerKey">Consumer key.</param>
        /// <param name="consumerSecret">Consumer secret.</param>
        /// <param name="tokenSecret">Token secret.</param>
        static Dictionary<string, string> MixInOAuthParameters(
                    string method, Uri url, IDictionary<string, string> parameters, string consumerKey, string consumerSecret, string tokenSecret)
        {
            // The copy receives the oauth_ fields below, overwriting any the caller passed; a null
            // parameters dictionary throws here.
            var result = new Dictionary<string, string>(parameters);

            var nonce = GetNonce();
            // Whole seconds since the Unix epoch in UTC, truncated to int.
            var timestamp = ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();

            result["oauth_nonce"] = nonce;
            result["oauth_timestamp"] = timestamp;
            result["oauth_version"] = "1.0";
            result["oauth_consumer_key"] = consumerKey;
            result["oauth_signature_method"] = "RSA-SHA1";

            // The signature covers all other parameters, including the oauth_ fields set above,
            // and is added only afterwards so it is not part of its own input.
            var signature = GetSignature(method, url, result, consumerSecret, tokenSecret);

            result["oauth_signature"] = signature;

            return result;
        }
    }
}
