/*
 * Builds the Autofac container in two steps: StartRegistration hands out a builder preloaded with
 * core services, and FinishRegistration builds it into the static Container.
 */
namespace XrayCore
{
    using Autofac;
    using XrayCore.Core.Services.Interface.Clossplat.AppCenter;
    using XrayCore.Registration;

    public class App
    {
        public static IContainer Container { get; set; }

        public static App CreateApp()
        {
            return new App();
        }

        public ContainerBuilder StartRegistration()
        {
            var builder = new ContainerBuilder();
            ServiceRegistration.RegisterCoreServices(builder);
            return builder;
        }

        public void FinishRegistration(ContainerBuilder builder)
        {
            Container = builder.Build();
            // Resolved only after Container is assigned, since the service comes from the built
            // container.
            var appCenterService = Container.Resolve<IAppCenterService>();
            appCenterService.Start();
        }
    }
}
