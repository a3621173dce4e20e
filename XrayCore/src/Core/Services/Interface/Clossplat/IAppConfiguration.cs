/*
 * Read-only configuration exposing Mixpanel tokens and secret plus the App Center secret.
 */
namespace XrayCore.Core.Services.Interface.Clossplat
{
    public interface IAppConfiguration
    {
        string MixpanelToken { get; }

        string MixpanelSecret { get; }

        string MixpanelOAuthGDPRToken { get; }

        string AppCenterSecret { get; }
    }
}
