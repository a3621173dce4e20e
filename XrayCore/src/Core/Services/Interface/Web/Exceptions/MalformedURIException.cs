/*
 * Request exception for a badly formed URI; its user-facing text is taken from a localization key
 * instead of the constructor's message.
 */
using System;
using System.Runtime.Serialization;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class MalformedURIException : BaseRequestException
    {
        public MalformedURIException() { }
        public MalformedURIException(string message) : base(message) { }
        public MalformedURIException(string message, Exception stack) : base(message, stack) { }
        public MalformedURIException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Gives identical text for every instance, with or without an inner exception.
        /// </summary>
        public override string GetLocalizedMessage()
        {
            return _localizationService.GetTextFor(LC.RequestException_MalformedURI, 1);
        }
    }
}
