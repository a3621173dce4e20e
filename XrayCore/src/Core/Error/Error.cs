using System;
using Autofac;
using Xamarin.Essentials;
using XrayCore.Core.Command;
using static XrayCore.Core.Command.BaseCommand;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Services.Interfaces.Localization;

namespace XrayCore.Core.Error
{
    /// <summary>
    /// Describes a failure to show the user: a title and a message, the exception behind it if any,
    /// and an optional action to run once it has been displayed.
    /// </summary>
    public class Error
    {
        public readonly Exception InternalException;
        public readonly string Title;
        public readonly string Message;
        public readonly Action DoAfterDisplay;

        public Error(Exception exception, string title, string message, Action doAfterDisplay = null)
        {
            InternalException = exception;
            Title = title;
            Message = message;
            DoAfterDisplay = doAfterDisplay;
        }

        /// <summary>
        /// The message is taken from exception.Message, so a null exception throws
        /// NullReferenceException here.
        /// </summary>
        public Error(Exception exception, string title, Action doAfterDisplay = null)
        {
            InternalException = exception;
            Title = title;
            Message = exception.Message;
            DoAfterDisplay = doAfterDisplay;
        }

        public Error(string title, string message, Action doAfterDisplay = null)
        {
            Title = title;
            Message = message;
            InternalException = null;
            DoAfterDisplay = doAfterDisplay;
        }

        /// <summary>
        /// Returns null for a null exception. Otherwise it starts from the generic title and
        /// message, and the type checks below overwrite them in order. An exception matching
        /// several checks ends up with the texts of the last one.
        /// </summary>
        public static Error FromException(Exception error, Action action = null)
        {
            if (error == null) return null;
            // Needs App.Container to be built already, because the localization service is
            // resolved from it on every call.
            var loclaizationService = App.Container.Resolve<ILocalizationService>();
            var errorTitle = loclaizationService
                .GetTextFor(LC.Error_Generic_Title);
            var errorMessage = loclaizationService
                .GetTextFor(LC.Error_Generic_Message);

            if (error is NoInternetConnectionException)
            {
                errorTitle = loclaizationService.GetTextFor(LC.Error_Conectivity_Title);
                errorMessage = loclaizationService.GetTextFor(LC.Error_Conectivity_Message);
            }

            // An unreachable endpoint shows the same texts as an HTTP 502 response.
            if (error is EndpointNotReachableException)
            {
                errorTitle = loclaizationService.GetTextFor(LC.Error_HttpCode_502_Title);
                errorMessage = loclaizationService.GetTextFor(LC.Error_HttpCode_502_Message);
            }

            // Only the status codes listed get their own texts. 402 and every other code fall back
            // to the generic texts.
            if (error is RequestFailedException exception)
                switch (exception.Code)
                {
                    case System.Net.HttpStatusCode.InternalServerError:
                        errorTitle = loclaizationService.GetTextFor(LC.Error_HttpCode_500_Title);
                        errorMessage = loclaizationService.GetTextFor(LC.Error_HttpCode_500_Message);
                        break;
                    case System.Net.HttpStatusCode.BadGateway:
                        errorTitle = loclaizationService.GetTextFor(LC.Error_HttpCode_502_Title);
                        errorMessage = loclaizationService.GetTextFor(LC.Error_HttpCode_502_Message);
                        break;
                    case System.Net.HttpStatusCode.NotFound:
                        errorTitle = loclaizationService.GetTextFor(LC.Error_HttpCode_404_Title);
                        errorMessage = loclaizationService.GetTextFor(LC.Error_HttpCode_404_Message);
                        break;
                    case System.Net.HttpStatusCode.BadRequest:
                        errorTitle = loclaizationService.GetTextFor(LC.Error_HttpCode_400_Title);
                        errorMessage = loclaizationService.GetTextFor(LC.Error_HttpCode_400_Message);
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        errorTitle = loclaizationService.GetTextFor(LC.Error_HttpCode_403_Title);
                        errorMessage = loclaizationService.GetTextFor(LC.Error_HttpCode_403_Message);
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        errorTitle = loclaizationService.GetTextFor(LC.Error_HttpCode_401_Title);
                        errorMessage = loclaizationService.GetTextFor(LC.Error_HttpCode_401_Message);
                        break;
                    case System.Net.HttpStatusCode.PaymentRequired:
                    default:
                        errorTitle = loclaizationService.GetTextFor(LC.Error_Generic_Title);
                        errorMessage = loclaizationService.GetTextFor(LC.Error_Generic_Message);
                        break;
                }
            if (error is InvalidDefectTypeException invalidDefectTypeException)
            {
                errorTitle = loclaizationService
                    .GetTextFor(LC.Error_Add_Defect_Title);
                var errorMessageBase = loclaizationService
                    .GetTextFor(LC.Error_Add_Defect_Message);
                // Example: with issue keys the message becomes the base text, then
                // ":", a blank line, then "• A-1" and "• A-2" on separate lines. An empty key list
                // leaves a lone bullet after the colon.
                errorMessage = errorMessageBase + ":\n\n• " + string.Join("\n• ", invalidDefectTypeException.IssueKeys);
            }
            if (error is InvalidXrayLicenceException)
            {
                errorTitle = loclaizationService
                    .GetTextFor(LC.Error_Xray_Licence_Title);
                errorMessage = loclaizationService
                    .GetTextFor(LC.Error_Xray_Licence_Message);
            }
            if (error is XrayUnsuportedVersionException)
            {
                errorTitle = loclaizationService
                    .GetTextFor(LC.Error_Xray_Version_Title);
                errorMessage = loclaizationService
                    .GetTextFor(LC.Error_Xray_Version_Message);
            }
            if (error is XrayNotInstalledException)
            {
                errorTitle = loclaizationService
                    .GetTextFor(LC.Error_Xray_Install_Title);
                // Both the title and the message are set from the title key.
                errorMessage = loclaizationService
                    .GetTextFor(LC.Error_Xray_Install_Title);
            }
            return new Error(error, errorTitle, errorMessage, action);
        }

        /// <summary>
        /// Returns null when the command succeeded. Any other status is mapped through
        /// FromException, which also returns null if the result carries no error.
        /// </summary>
        public static Error FromCommandResult(BaseCommand.BaseCommandResult commandResult, Action action = null)
        {
            if (commandResult.Status == BaseCommand.BaseCommandResult.ResultStatus.Success)
            {
                return null;
            }
            else
            {
                return FromException(commandResult.Error, action);
            }
        }
    }
}
