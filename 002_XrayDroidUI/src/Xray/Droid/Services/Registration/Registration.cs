using Xray.Droid.Interfaces.Crossplat;
using Autofac;
using Xray.Droid.Services.Implementations.Crossplat;
using Xray.Droid.Services.Implementations;
using Xray;

namespace Xray.Droid.Services.Registration
{
    public static class Registration
    {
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
