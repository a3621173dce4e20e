/*
 * Request exception for rejected user credentials; it shows a localized text from a fixed key in
 * place of the constructor's message.
 */
using System;
using System.Runtime.Serialization;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class WrongUserCredentialsExceptions : BaseRequestException
    {
        public WrongUserCredentialsExceptions() { }
        public WrongUserCredentialsExceptions(string message) : base(message) { }
        public WrongUserCredentialsExceptions(string message, Exception stack) : base(message, stack) { }
        public WrongUserCredentialsExceptions(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Returns the wrong-credentials text from the inherited localization service, the same for
        /// every instance.
        /// </summary>
        public override string GetLocalizedMessage()
        {
            return _localizationService.GetTextFor(LC.RequestException_WrongUserCredentials, 1);
        }
    }
}
