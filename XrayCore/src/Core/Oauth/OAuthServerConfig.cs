/*
 * Static settings used for signing and login: the embedded PKCS#12 resource name and its password,
 * and the consumer key and secret.
 */
namespace XrayCore.Core.Oauth
{
    public static class OAuthServerConfig
    {
        internal static readonly string CERTIFICATE = @"XrayCore.Core.Oauth.certificate.p12";
        internal static readonly string CERTIFICATE_PASSWORD = "CERTIFICATE_PASSWORD_PLACEHOLDER";
        public static readonly string CONSUMER_KEY = @"CONSUMER_KEY_PLACEHOLDER";
        public static readonly string CONSUMER_SECRET = @"CONSUMER_SECRET_PLACEHOLDER";
    }
}
