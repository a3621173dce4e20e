/*
 * Registers this assembly's types with Autofac by scanning namespace prefixes and name suffixes.
 * RegisterCoreServices chains view models, services and repositories, and each extension returns
 * the builder. Scanned services and repositories are exposed only through their interfaces as
 * single instances, while the localization service is registered by hand so that it starts with
 * the container.
 */
using System;
using System.Linq;
using System.Reflection;
using Autofac;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Services.Interfaces.Localization;

namespace XrayCore.Registration
{
    public static class ServiceRegistration
    {
        public static ContainerBuilder RegisterCoreServices(this ContainerBuilder builder)
        {
            var asm = Assembly.GetExecutingAssembly();

            builder.RegisterViewModels(asm)
                .RegisterServices(asm)
                .RegisterRepositories(asm);

            return builder;
        }

        public static ContainerBuilder RegisterViewModels(this ContainerBuilder builder, Assembly asm)
        {
            // Uses an ordinal namespace prefix and a ViewModel suffix. RegisterTypes exposes each
            // matching type as itself, using Autofac's default of a new instance per resolve.
            var types = asm.GetTypes()
                .Where(t => t.Namespace?.StartsWith("XrayCore.ViewModels", StringComparison.Ordinal) == true && t.Name?.EndsWith("ViewModel", StringComparison.Ordinal) == true)
                .ToArray();

            builder.RegisterTypes(types);

            return builder;
        }


        public static ContainerBuilder RegisterServices(this ContainerBuilder builder, Assembly asm)
        {
            RegisterForNameSpace(builder, asm, "XrayCore.Core.Services.Implementations", "Service");


            // Registered after the scan, so Autofac makes it the default ILocalizationService even
            // if a scanned type exposes that interface. AutoActivate creates it when the container
            // is built, and OnActivated then runs InitLocalization.
            builder.RegisterType<LocalizationService>()
                .As<ILocalizationService>()
                .SingleInstance()
                .AutoActivate()
                .OnActivated((obj) => ((ILocalizationService)obj.Instance)?.InitLocalization());

            return builder;
        }

        public static ContainerBuilder RegisterRepositories(this ContainerBuilder builder, Assembly asm)
        {
            RegisterForNameSpace(builder, asm, "XrayCore.Core.Services.Implementations.Repository", "Repository");

            return builder;
        }

        public static void RegisterForNameSpace(ContainerBuilder builder, Assembly asm, string @namespace, string suffix = null)
        {
            // Takes public types only, and prefix matching lets the services scan cover
            // sub-namespaces. For example, a type ending in Service under
            // Implementations.Repository is registered by the services scan, not the repository
            // one.
            var types = asm.GetExportedTypes()
                .Where(type => type.Namespace.StartsWith(@namespace, StringComparison.Ordinal) && (string.IsNullOrEmpty(suffix) || type.Name?.EndsWith(suffix, StringComparison.Ordinal) == true))
                .Where(type => type.GetTypeInfo().GetInterfaces().Any() && !type.GetTypeInfo().IsAbstract)
                .Select(type => new
                {
                    Interfaces = type.GetTypeInfo().GetInterfaces(),
                    Implementation = type
                });

            foreach (var item in types)
            {
                var registration = builder.RegisterType(item.Implementation);
                // All interfaces share one registration, so a single instance serves every
                // interface. The concrete type itself cannot be resolved.
                foreach (var @interface in item.Interfaces)
                {
                    registration.As(@interface).SingleInstance();
                }
            }
        }
    }
}
