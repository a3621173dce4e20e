namespace XrayCore.ViewModels.Tabs
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using XrayCore.Core.Command;
    using XrayCore.Core.Error;
    using XrayCore.Core.Services.Interface.Web.Client;
    using XrayCore.Core.Services.Interface.Web.Request;
    using XrayCore.ViewModels.Tabs.TabEntry;

    public abstract class BaseTabViewModel : BaseViewModel
    {
        private string title;
        public string Title
        {
            get => title;
            internal set
            {
                // Ordinal comparison avoids raising a change notification when the same title is
                // set again.
                if (string.Equals(title, value, StringComparison.Ordinal)) return;
                title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Shows nothing for a success or a cancellation. A failure with an exception gets that
        /// exception's texts, one without gets the given texts.
        /// </summary>
        protected void ReportFailure(BaseCommand.BaseCommandResult result, string titleKey, string messageKey, Action doAfterDisplay = null)
        {
            if (result.Success || result.Status == BaseCommand.BaseCommandResult.ResultStatus.Cancelled)
                return;

            var error = Error.FromCommandResult(result, doAfterDisplay)
                        ?? new Error(_localizationService.GetTextFor(titleKey), _localizationService.GetTextFor(messageKey), doAfterDisplay);
            RunUI(ErrorEvent, error);
        }

        /// <summary>
        /// Downloads a file to the given path in the cache folder and hands the path to the screen.
        /// </summary>
        protected async Task<BaseCommand.CompletionStatus> DownloadAndShow(IWebRequest request, string filePath, Action<OpenFileDescriptor> show, CancellationToken ct)
        {
            IsBusy = true;
            try
            {
                var downloaded = await App.Container.Resolve<IWebClientService>().ExecuteDownload(request, filePath, ct: ct);
                if (ct.IsCancellationRequested)
                    return BaseCommand.CompletionStatus.Cancelled;
                if (!downloaded)
                    return BaseCommand.CompletionStatus.Failed;

                show(new OpenFileDescriptor(filePath));
                return BaseCommand.CompletionStatus.Completed;
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
