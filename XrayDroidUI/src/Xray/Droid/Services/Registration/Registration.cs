using Autofac;
using Xray.Droid.Services.Implementations.Crossplat;
using Xray.Droid.Services.Implementations;
using Xray;
using Xray.Droid.Services.Implementations.Business.Authentication;
using Xray.Droid.Services.Implementations.Tracking;
using Xray.Droid.Services.Implementations.UIAbstraction;
using Xray.Droid.Services.Implementations.ViewModel;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.Services.Interfaces.UIAbstraction;

namespace Xray.Droid.Services.Registration
{
    public static class Registration
    {
        /// <summary>
        /// Registers the platform's services that the core's own scan does not find.
        /// </summary>
        public static void RegisterPlattformServices(ContainerBuilder builder)
        {
            builder.RegisterType<AuthenticationService>().As<IAuthenticationService>().SingleInstance();
            builder.RegisterType<DialogBuilderService>().As<IDialogBuilderService>().SingleInstance();
            builder.RegisterType<MixpanelTrackingService>().As<ITrackingService>().SingleInstance();
            builder.RegisterType<ViewModelBackup>();
#if DEBUG
            RegisterDebugImplementations(builder);
#else
            RegisterProductionImplementations(builder);
#endif
        }

        /// <summary>
        /// Both register the configuration as a singleton under every interface it implements; only
        /// one of them should go into a given container.
        /// </summary>
        private static void RegisterProductionImplementations(ContainerBuilder builder)
        {
            builder.RegisterType<AppConfigurationProduction>().AsImplementedInterfaces().SingleInstance();
        }

        private static void RegisterDebugImplementations(ContainerBuilder builder)
        {
            builder.RegisterType<AppConfigurationDebug>().AsImplementedInterfaces().SingleInstance();
        }
    }
}
