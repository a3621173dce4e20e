/*
 * Abstract base for request failures, where each subclass turns the failure into user-facing text
 * through GetLocalizedMessage. Every instance resolves ILocalizationService from App.Container
 * while its field initializers run. The container must therefore already be built with that
 * service registered before any such exception is created, or Resolve throws.
 */
using System;
using System.Runtime.Serialization;
using Autofac;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Services.Interfaces.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public abstract class BaseRequestException : Exception
    {
        protected readonly ILocalizationService _localizationService = App.Container.Resolve<ILocalizationService>();

        public BaseRequestException() : base()
        {
        }

        public BaseRequestException(string message) : base(message)
        {
        }

        public BaseRequestException(string message, Exception stack) : base(message, stack)
        {
        }

        public BaseRequestException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public abstract string GetLocalizedMessage();
    }
}
