/*
 * Supplies the debug build's analytics and crash-reporting keys through IAppConfiguration, with
 * each property returning a fixed string literal.
 */
using XrayCore.Core.Services.Interface.Clossplat;

namespace Xray.Droid.Services.Implementations.Crossplat
{
    public class AppConfigurationDebug : IAppConfiguration
    {
        public string MixpanelToken
        {
            // MixpanelTrackingService.InitializeService passes this value to
            // MixpanelAPI.GetInstance when this configuration is the one in use.
            get { return "MIXPANEL_DEBUG_TOKEN_PLACEHOLDER"; }
        }

        public string MixpanelSecret
        {
            get { return "MIXPANEL_DEBUG_SECRET_PLACEHOLDER"; }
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
