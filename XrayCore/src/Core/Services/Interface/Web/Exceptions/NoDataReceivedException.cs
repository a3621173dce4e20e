/*
 * Request exception for a request that got no data back; it reports a localized text rather than
 * its own message.
 */
using System;
using System.Runtime.Serialization;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class NoDataReceivedException : BaseRequestException
    {
        public NoDataReceivedException() { }
        public NoDataReceivedException(string message) : base(message) { }
        public NoDataReceivedException(string message, Exception stack) : base(message, stack) { }
        public NoDataReceivedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Reads the no-data text from the inherited localization service, so that service must be
        /// usable when this runs.
        /// </summary>
        public override string GetLocalizedMessage()
        {
            return _localizationService.GetTextFor(LC.RequestException_NoDataReceived, 1);
        }
    }
}
