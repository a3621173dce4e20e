/*
 * Request exception raised when an endpoint can't be reached; the text shown to the user comes
 * from a fixed localization key, not from the message passed in.
 */
using System;
using System.Runtime.Serialization;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class EndpointNotReachableException : BaseRequestException
    {
        public EndpointNotReachableException() { }
        public EndpointNotReachableException(string message) : base(message) { }
        public EndpointNotReachableException(string message, Exception stack) : base(message, stack) { }
        public EndpointNotReachableException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Returns the same localized text whichever constructor built the exception.
        /// </summary>
        public override string GetLocalizedMessage()
        {
            return _localizationService.GetTextFor(LC.RequestException_EndpointNotRechable, 1);
        }
    }
}
