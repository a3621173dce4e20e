/*
 * Starts App Center with its Analytics and Crashes services, using the secret from the
 * IAppConfiguration that each call to Start resolves from App.Container.
 */
using XrayCore.Core.Services.Interface.Clossplat;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Auth;
using Microsoft.AppCenter;
using Autofac;
using XrayCore.Core.Services.Interface.Clossplat.AppCenter;

namespace XrayCore.Core.Services.Implementations.AppCenter
{
    public class AppCenterService : IAppCenterService
    {
        public void Start()
        {
            var AppCenterSecret = App.Container.Resolve<IAppConfiguration>().AppCenterSecret;

            Microsoft.AppCenter.AppCenter.Start(AppCenterSecret, typeof(Analytics), typeof(Crashes));
        }
    }
}
