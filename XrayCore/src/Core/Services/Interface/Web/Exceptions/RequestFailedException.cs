/*
 * Request failure that keeps the HTTP status code. Only the first constructor also stores the
 * response text, and the other two leave Response null.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Services.Interfaces.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class RequestFailedException : BaseRequestException
    {
        public RequestFailedException(HttpStatusCode code, string response = null)
        {
            this.Code = code;
            this.Response = response;
        }

        public RequestFailedException(HttpStatusCode code, string message, Exception stack) : base(message, stack)
        {
            this.Code = code;
        }

        public RequestFailedException(HttpStatusCode code, SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            this.Code = code;
        }

        public HttpStatusCode Code
        {
            get;
        }

        public string Response
        {
            get;
        }

        /// <summary>
        /// Returns the same localized text for every instance, whatever Code and Response hold. The
        /// text comes from the localization service that the base class resolved.
        /// </summary>
        public override string GetLocalizedMessage()
        {
            return _localizationService.GetTextFor(LC.RequestException_RequestFailed, 1);
        }
    }
}
