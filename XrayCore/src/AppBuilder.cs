/*
 * Fluent wrapper around App's two registration steps. CoreRegistration must run first, because
 * ExternalRegistration and CreateApp both use the builder it stores, which is null until then.
 */
namespace XrayCore
{
    using System;
    using Autofac;

    public class AppBuilder
    {
        private readonly App _app;
        private ContainerBuilder _builder;

        public static AppBuilder CreateBuilder()
        {
            return new AppBuilder();
        }

        public AppBuilder()
        {
            _app = new App();
        }

        public App CreateApp()
        {
            _app.FinishRegistration(_builder);
            return _app;
        }

        public AppBuilder CoreRegistration()
        {
            _builder = _app.StartRegistration();
            return this;
        }

        public AppBuilder ExternalRegistration(Action<ContainerBuilder> externalRegistration)
        {
            // Lets callers add their own registrations to the same builder before CreateApp builds
            // it.
            externalRegistration.Invoke(_builder);
            return this;
        }
    }
}
