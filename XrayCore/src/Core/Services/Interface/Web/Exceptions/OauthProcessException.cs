/*
 * Request exception for a failed OAuth step; it can carry the Xamarin.Auth error event args, while
 * its display text is always the generic error message.
 */
using System;
using Xamarin.Auth;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class OauthProcessException : BaseRequestException
    {
        public readonly AuthenticatorErrorEventArgs AuthenticatorError;

        /// <summary>
        /// Keeps the event args without setting a message; when a string constructor is used,
        /// AuthenticatorError stays null.
        /// </summary>
        public OauthProcessException(AuthenticatorErrorEventArgs error)
        {
            AuthenticatorError = error;
        }

        public OauthProcessException(string message) : base(message) { }
        public OauthProcessException(string message, Exception stack) : base(message, stack) { }
        public override string GetLocalizedMessage()
        {
            return _localizationService.GetTextFor(LC.Error_Generic_Message, 1);
        }
    }
}
