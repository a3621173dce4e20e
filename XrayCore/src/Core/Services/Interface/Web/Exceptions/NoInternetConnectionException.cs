/*
 * Request exception for a missing internet connection, shown to users through a fixed localized
 * text rather than the message given at construction.
 */
using System;
using System.Runtime.Serialization;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class NoInternetConnectionException : BaseRequestException
    {
        public NoInternetConnectionException() { }
        public NoInternetConnectionException(string message) : base(message) { }
        public NoInternetConnectionException(string message, Exception stack) : base(message, stack) { }
        public NoInternetConnectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Ignores Message and any inner exception and returns only the localized no-connection
        /// text.
        /// </summary>
        public override string GetLocalizedMessage()
        {
            return _localizationService.GetTextFor(LC.RequestException_NoInternetConnection, 1);
        }
    }
}
