using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Essentials;
using XrayCore.Core.Command;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Implementations.Web.Request.Download.Issue.Attachment;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// A Jira issue shown read-only: its summary, description and attachments, which open in a
    /// viewer after being downloaded to the cache folder. The derived screen names the issue and
    /// the section titles.
    /// </summary>
    public abstract class BaseIssueDetailViewModel : BaseTabViewModel
    {
        private static readonly string SYNC_DATA_COMMAND_TAG = nameof(SYNC_DATA_COMMAND_TAG);
        private static readonly string SHOW_ATTACHMENT_COMMAND_TAG = nameof(SHOW_ATTACHMENT_COMMAND_TAG);

        private readonly IIssueRepository issueRepository = App.Container.Resolve<IIssueRepository>();

        public event EventHandler<OpenFileDescriptor> ShowAttachmentScreen;

        public abstract string SummaryTitle { get; }
        public abstract string DescriptionTitle { get; }
        public abstract string AttachmentsTitle { get; }

        public string Summary { get; private set; }
        public string Description { get; private set; }
        public IReadOnlyList<IssueAttachmentElementViewModel> Attachments { get; private set; } = new IssueAttachmentElementViewModel[0];

        public Command SyncDataCommand;
        public Command<IssueAttachmentElementViewModel> ShowAttachmentCommand;

        /// <summary>
        /// True once the current issue has loaded.
        /// </summary>
        private bool isLoaded;

        protected BaseIssueDetailViewModel()
        {
            SyncDataCommand = new Command(SYNC_DATA_COMMAND_TAG, CanSyncData, SyncData);
            ShowAttachmentCommand = new Command<IssueAttachmentElementViewModel>(SHOW_ATTACHMENT_COMMAND_TAG, CanShowAttachment, ShowAttachment);

            RegisterCommand(SyncDataCommand, OnCommandCompleted, true);
            RegisterCommand(ShowAttachmentCommand, OnCommandCompleted, true);
        }

        /// <summary>
        /// Key of the issue to show; null when there is none.
        /// </summary>
        protected abstract string IssueKey { get; }

        /// <summary>
        /// Shows what the bundle already carries for a new issue, until it is loaded.
        /// </summary>
        protected void ShowIssue(string title, string summary, string description, IEnumerable<IssueAttachment> attachments)
        {
            isLoaded = false;
            Title = title;
            Summary = summary;
            Description = string.IsNullOrWhiteSpace(description) ? _localizationService.GetTextFor(LC.No_Description) : description;
            Attachments = (attachments ?? new IssueAttachment[0]).Select(attachment => new IssueAttachmentElementViewModel(attachment)).ToList().AsReadOnly();
        }

        /// <summary>
        /// The screen subscribes just before this runs, so it gets the current state even when the
        /// last load finished before it was listening.
        /// </summary>
        public override void Appearing()
        {
            base.Appearing();
            RaisePropertyChanged(nameof(IsBusy));
            if (isLoaded)
            {
                RaiseDataChanged();
            }
        }

        private void RaiseDataChanged()
        {
            RaisePropertyChanged(nameof(Title));
            RaisePropertyChanged(nameof(Summary));
            RaisePropertyChanged(nameof(Description));
            RaisePropertyChanged(nameof(Attachments));
        }

        private bool CanSyncData() => !IsBusy && IssueKey != null;

        private async Task<BaseCommand.CompletionStatus> SyncData(CancellationToken ct)
        {
            IsBusy = true;
            try
            {
                var issue = (await issueRepository.Get(IssueKey, true, ct))?.Response;
                if (ct.IsCancellationRequested)
                    return BaseCommand.CompletionStatus.Cancelled;
                if (issue == null)
                    return BaseCommand.CompletionStatus.Failed;

                ShowIssue(issue.Key, issue.Summary, issue.Description, issue.Attachments);
                isLoaded = true;
                RaiseDataChanged();
                return BaseCommand.CompletionStatus.Completed;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private bool CanShowAttachment(IssueAttachmentElementViewModel attachment) => !IsBusy && attachment?.Content != null;

        /// <summary>
        /// Downloads the attachment from its content link into the cache folder, one folder per
        /// attachment id, and hands its path to the screen.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> ShowAttachment(IssueAttachmentElementViewModel element, CancellationToken ct)
        {
            var attachment = element.Content;
            var filePath = Path.Combine(FileSystem.CacheDirectory, "attachment", attachment.Id.ToString(), Path.GetFileName(attachment.FileName));
            return DownloadAndShow(new IssueAttachmentDownload(attachment.DownloadURL), filePath, descriptor => RunUI(ShowAttachmentScreen, descriptor), ct);
        }

        private void OnCommandCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            ReportFailure(result, LC.Error_Generic_Title, LC.Error_Generic_Message);
        }
    }
}
