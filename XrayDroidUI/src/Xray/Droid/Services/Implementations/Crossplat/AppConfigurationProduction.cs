/*
 * Supplies the production build's analytics and crash-reporting keys through the same
 * IAppConfiguration contract as the debug class, so either one can be injected without changing
 * callers.
 */
using XrayCore.Core.Services.Interface.Clossplat;

namespace Xray.Droid.Services.Implementations.Crossplat
{
    public class AppConfigurationProduction : IAppConfiguration
    {
        public string MixpanelToken
        {
            // Read by MixpanelTrackingService.InitializeService to create the Mixpanel client.
            get { return "MIXPANEL_PRODUCTION_TOKEN_PLACEHOLDER"; }
        }

        public string MixpanelSecret
        {
            get { return "MIXPANEL_PRODUCTION_SECRET_PLACEHOLDER"; }
        }
        public string MixpanelOAuthGDPRToken
        {
            get { return "MIXPANEL_GDPR_TOKEN_PLACEHOLDER"; }
        }
        public string AppCenterSecret
        {
            get { return "APPCENTER_SECRET_PLACEHOLDER"; }
        }
    }
}
