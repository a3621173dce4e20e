/*
 * The constructor builds every command and registers each one with its completion handler.
 * SyncData runs the derived LoadData, marks the context as loaded and raises all data properties
 * in one batch. The comment edit and the evidence upload and delete call the run repository or the
 * step repository, update the local Run or CurrentStep where needed, and track the action; after
 * an evidence change the list is fetched again. A SelectionManager shares the evidence list
 * through ReferenceList, so each SetEvidences replaces what can be selected. The defect commands
 * only build a navigation bundle from the context fields and raise the matching event on the main
 * thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Essentials;
using XrayCore.Core.Command;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Implementations.Web.Request.Download.TestRun.Evidence;
using XrayCore.Core.Services.Implementations.Web.Request.Download.TestStep.Attachment;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.Core.Services.Interface.Web.Request;
using XrayCore.Extensions;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// What the run screen and the step screen share: the comment, the evidence (add, select,
    /// delete, open), the defects and the three defect actions. CurrentStep is null on the run
    /// screen; every repository call and tracking event goes to the step when there is one,
    /// otherwise to the run. Busy state is cleared inside each command, so a command that runs before the screen
    /// binds its handlers never leaves the view model busy.
    /// </summary>
    public abstract class BaseRunDetailViewModel<TViewModel> : BaseTabViewModel where TViewModel : BaseRunDetailViewModel<TViewModel>
    {
        /// <summary>
        /// Each tag is the constant's own name, such as "SYNC_DATA_COMMAND_TAG", one for each
        /// command.
        /// </summary>
        private static readonly string SYNC_DATA_COMMAND_TAG = nameof(SYNC_DATA_COMMAND_TAG);
        private static readonly string UPLOAD_COMMENT_COMMAND_TAG = nameof(UPLOAD_COMMENT_COMMAND_TAG);
        private static readonly string UPLOAD_CAMERA_COMMAND_TAG = nameof(UPLOAD_CAMERA_COMMAND_TAG);
        private static readonly string UPLOAD_LIBRARY_COMMAND_TAG = nameof(UPLOAD_LIBRARY_COMMAND_TAG);
        private static readonly string UPLOAD_DOCUMENTS_COMMAND_TAG = nameof(UPLOAD_DOCUMENTS_COMMAND_TAG);
        private static readonly string DELETE_SELECTION_COMMAND_TAG = nameof(DELETE_SELECTION_COMMAND_TAG);
        private static readonly string SHOW_EVIDENCE_COMMAND_TAG = nameof(SHOW_EVIDENCE_COMMAND_TAG);
        private static readonly string CREATE_DEFECT_COMMAND_TAG = nameof(CREATE_DEFECT_COMMAND_TAG);
        private static readonly string CREATE_SUB_TASK_COMMAND_TAG = nameof(CREATE_SUB_TASK_COMMAND_TAG);
        private static readonly string ADD_SUB_TASK_COMMAND_TAG = nameof(ADD_SUB_TASK_COMMAND_TAG);

        /// <summary>
        /// Resolved from the container once per view model, when it is constructed.
        /// </summary>
        protected readonly ITestRunRepository runRepository = App.Container.Resolve<ITestRunRepository>();
        protected readonly IRunStepRepository stepRepository = App.Container.Resolve<IRunStepRepository>();
        protected readonly ITestStepStatusRepository stepStatusRepository = App.Container.Resolve<ITestStepStatusRepository>();
        protected readonly IUserService userService = App.Container.Resolve<IUserService>();
        protected readonly ITrackingService trackingService = App.Container.Resolve<ITrackingService>();

        #region Context
        // Set by the derived view model when its data loads; they fill the bundles it navigates
        // with.
        protected Project Project;
        protected ProjectVersion Version;
        protected TestPlan TestPlan;
        protected TestExecution TestExecution;
        protected TestRun Run;
        protected Core.Domain.Test.Test Test;
        protected RunStep CurrentStep;

        /// <summary>
        /// True once the current context has loaded at least once.
        /// </summary>
        protected bool IsLoaded;
        #endregion

        #region Navigation
        /// <summary>
        /// Raised through Navigate, so handlers run on the main thread and receive this view model
        /// as the sender.
        /// </summary>
        public event NavigationHandler<TViewModel, CreateDefectNavigation> ShowCreateDefect;
        public event NavigationHandler<TViewModel, PickParentIssueNavigation> ShowCreateSubTask;
        public event NavigationHandler<TViewModel, AddSubTaskNavigation> ShowAddSubTask;
        public event NavigationHandler<TViewModel, NavigationBundle> ShowPreviousScreen;
        /// <summary>
        /// Fired by ShowEvidence through RunUI, with the descriptor that DownloadAndShow produces.
        /// </summary>
        public event EventHandler<OpenFileDescriptor> ShowEvidenceScreen;
        #endregion

        #region Texts
        public string AddComment => _localizationService.GetTextFor(LC.TestRunDetails_Add_Comment_Title);
        public string AddDefectMenuTitle => _localizationService.GetTextFor(LC.TestRunDetails_Add_Defect_Title);
        public string AddEvidenceMenuTitle => _localizationService.GetTextFor(LC.TestRunDetails_Add_Evidence_Title);
        public string CommentTitle => _localizationService.GetTextFor(LC.TestRunDetails_Comment_Title);
        public string CommentSaveChange => _localizationService.GetTextFor(LC.Save);
        public string CommentCancelChange => _localizationService.GetTextFor(LC.Cancel);
        public string CommentDeleteChange => _localizationService.GetTextFor(LC.Delete);
        public string CommentDeleteConfirmTitle => _localizationService.GetTextFor(LC.TestRunDetails_Comment_Delete_Confirm_Title);
        public string CommentDeleteConfirmMessage => _localizationService.GetTextFor(LC.TestRunDetails_Comment_Delete_Confirm_Message);
        public string EvidencesTitle => _localizationService.GetTextFor(LC.TestRunDetails_Evidences_Title);
        public string DefectsTitle => _localizationService.GetTextFor(LC.TestRunDetails_Defects_Title);
        public string CreateDefectTypeTitle => _localizationService.GetTextFor(LC.TestRunDetails_CreateDefect_Picker_Title);
        public string CreateDefectText => _localizationService.GetTextFor(LC.TestRunDetails_CreateDefect_Picker_Create_Defect_Text);
        public string CreateSubTaskText => _localizationService.GetTextFor(LC.TestRunDetails_CreateDefect_Picker_Create_Sub_Task_Text);
        public string AddSubTaskText => _localizationService.GetTextFor(LC.TestRunDetails_CreateDefect_Picker_Add_Sub_Task_Text);
        public string PickFileSourceTitle => _localizationService.GetTextFor(LC.TestRunDetails_File_Source_Picker_Title);
        public string PickFileSourceCameraText => _localizationService.GetTextFor(LC.TestRunDetails_File_Source_Picker_Camera_Text);
        public string PickFileSourceLibraryText => _localizationService.GetTextFor(LC.TestRunDetails_File_Source_Picker_Library_Text);
        public string PickFileSourceDocumentText => _localizationService.GetTextFor(LC.TestRunDetails_File_Source_Picker_Document_Text);
        public string DeleteNotificationTitle => _localizationService.GetTextFor(LC.TestRunDetails_Delete_Evidences_Title);
        public string DeleteNotificationMessage => _localizationService.GetTextFor(LC.TestRunDetails_Delete_Evidences_Message);
        public string DeleteNotificationConfirmation => _localizationService.GetTextFor(LC.Delete);
        public string DeleteNotificationCancellation => _localizationService.GetTextFor(LC.Cancel);
        public string DeleteSelectionText => _localizationService.GetTextFor(LC.Delete);

        /// <summary>
        /// For example "2 Selected".
        /// </summary>
        public string SelectionText => $"{selection.SelectedCount} {_localizationService.GetTextFor(LC.AddSubTask_Selection_Title)}";
        #endregion

        #region Data
        /// <summary>
        /// Never null: an absent comment is an empty text.
        /// </summary>
        public string Comment { get; private set; } = string.Empty;

        /// <summary>
        /// Requires a loaded Run on the step screen too, since every step action also needs the
        /// run.
        /// </summary>
        public bool CanUploadComment => Run != null && !IsReadOnly;

        /// <summary>
        /// Starts empty rather than null, so bindings have a list before the first load.
        /// </summary>
        public IReadOnlyList<EvidenceElementViewModel> Evidences { get; private set; } = new EvidenceElementViewModel[0];

        public IReadOnlyList<DefectElementViewModel> Defects { get; private set; } = new DefectElementViewModel[0];

        /// <summary>
        /// The statuses the status picker offers: run statuses on the run screen, step statuses on
        /// the step screen.
        /// </summary>
        public IReadOnlyList<TestStatusElementViewModel> TestStatusList { get; protected set; } = new TestStatusElementViewModel[0];

        /// <summary>
        /// Read-only screens offer no edits; the run screen shows a warning for them.
        /// </summary>
        protected virtual bool IsReadOnly => false;
        #endregion

        #region Selection
        /// <summary>
        /// Created in the constructor with OnSelectionChanged as its callback; SetEvidences
        /// replaces its ReferenceList.
        /// </summary>
        private readonly SelectionManager<RunFileAttachment, EvidenceElementViewModel> selection;

        /// <summary>
        /// Turning selection on marks every evidence unselected; turning it off hides the marks.
        /// </summary>
        public bool SelectionEnabled
        {
            get => selection.SelectionEnabled;
            set
            {
                // Returns early, so an unchanged value raises no notification.
                if (selection.SelectionEnabled == value)
                    return;

                selection.SelectionEnabled = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Only settable while selection is on.
        /// </summary>
        public bool AllSelected
        {
            // Reads false whenever selection is off, whatever the manager holds.
            get => selection.SelectionEnabled && selection.AllSelected;
            set
            {
                if (AllSelected == value)
                    return;

                selection.AllSelected = value;
            }
        }

        /// <summary>
        /// Flips the evidence's selection; ignored while selection is off.
        /// </summary>
        public void ToggleSelectEvidence(EvidenceElementViewModel evidence)
        {
            if (evidence == null || !SelectionEnabled)
                return;

            // IsSelected is nullable, and != true treats null like false, so such an element
            // becomes selected.
            selection.SelectElement(evidence, evidence.IsSelected != true);
        }

        /// <summary>
        /// Called by the manager on each change, so the count text and the select-all box stay in
        /// step with it.
        /// </summary>
        private void OnSelectionChanged(SelectionManager<RunFileAttachment, EvidenceElementViewModel> manager)
        {
            RaisePropertyChanged(nameof(SelectionText));
            RaisePropertyChanged(nameof(AllSelected));
        }
        #endregion

        #region Commands
        public Command SyncDataCommand;
        public Command<string> UploadCommentCommand;
        public Command UploadEvidenceFromCameraCommand;
        public Command UploadEvidenceFromLibraryCommand;
        public Command UploadEvidenceFromDocumentsCommand;
        public Command DeleteCurrentSelectionCommand;
        public Command<EvidenceElementViewModel> ShowEvidenceCommand;
        public Command CreateDefectCommand;
        public Command CreateSubTaskCommand;
        public Command AddSubTaskCommand;
        #endregion

        protected BaseRunDetailViewModel()
        {
            selection = new SelectionManager<RunFileAttachment, EvidenceElementViewModel>(OnSelectionChanged);

            SyncDataCommand = new Command(SYNC_DATA_COMMAND_TAG, CanSyncData, SyncData);
            UploadCommentCommand = new Command<string>(UPLOAD_COMMENT_COMMAND_TAG, CanUploadCommentText, UploadComment);
            // The three upload commands share UploadEvidence and differ only in the
            // Xamarin.Essentials picker they pass: camera capture, photo library or document
            // picker.
            UploadEvidenceFromCameraCommand = new Command(UPLOAD_CAMERA_COMMAND_TAG, CanUploadEvidence, ct => UploadEvidence(MediaPicker.CapturePhotoAsync, ct));
            UploadEvidenceFromLibraryCommand = new Command(UPLOAD_LIBRARY_COMMAND_TAG, CanUploadEvidence, ct => UploadEvidence(MediaPicker.PickPhotoAsync, ct));
            UploadEvidenceFromDocumentsCommand = new Command(UPLOAD_DOCUMENTS_COMMAND_TAG, CanUploadEvidence, ct => UploadEvidence(FilePicker.PickAsync, ct));
            DeleteCurrentSelectionCommand = new Command(DELETE_SELECTION_COMMAND_TAG, CanDeleteSelection, DeleteSelection);
            ShowEvidenceCommand = new Command<EvidenceElementViewModel>(SHOW_EVIDENCE_COMMAND_TAG, CanShowEvidence, ShowEvidence);
            CreateDefectCommand = new Command(CREATE_DEFECT_COMMAND_TAG, CanAddDefect, CreateDefect);
            CreateSubTaskCommand = new Command(CREATE_SUB_TASK_COMMAND_TAG, CanAddDefect, CreateSubTask);
            AddSubTaskCommand = new Command(ADD_SUB_TASK_COMMAND_TAG, CanAddDefect, AddSubTask);

            // Each command gets its completion handler here. The defect commands have none,
            // because they only navigate and always complete.
            RegisterCommand(SyncDataCommand, OnSyncCompleted, true);
            RegisterCommand(UploadCommentCommand, OnUploadCommentCompleted, false);
            RegisterCommand(UploadEvidenceFromCameraCommand, OnUploadEvidenceCompleted, false);
            RegisterCommand(UploadEvidenceFromLibraryCommand, OnUploadEvidenceCompleted, false);
            RegisterCommand(UploadEvidenceFromDocumentsCommand, OnUploadEvidenceCompleted, false);
            RegisterCommand(DeleteCurrentSelectionCommand, OnDeleteSelectionCompleted, false);
            RegisterCommand(ShowEvidenceCommand, OnShowEvidenceCompleted, true);
            RegisterCommand(CreateDefectCommand);
            RegisterCommand(CreateSubTaskCommand);
            RegisterCommand(AddSubTaskCommand);
        }

        #region Lifecycle
        /// <summary>
        /// The screen subscribes just before this runs, so re-raising here hands it the current
        /// state even when the last load finished before it was listening.
        /// </summary>
        public override void Appearing()
        {
            base.Appearing();

            // IsBusy is raised on every appearance, the data properties only after at least one
            // successful load.
            RaisePropertyChanged(nameof(IsBusy));
            if (IsLoaded)
            {
                RaiseDataChanged();
            }
        }

        /// <summary>
        /// Loads the data of the current context into the properties; false when it could not be
        /// loaded.
        /// </summary>
        protected abstract Task<bool> LoadData(CancellationToken ct);

        /// <summary>
        /// When false, SyncData cannot run.
        /// </summary>
        protected abstract bool HasContext { get; }

        /// <summary>
        /// Raised as one batch after each load; derived screens raise their own properties first.
        /// </summary>
        protected virtual void RaiseDataChanged()
        {
            RaisePropertyChanged(nameof(Title));
            RaisePropertyChanged(nameof(CanUploadComment));
            RaisePropertyChanged(nameof(Comment));
            RaisePropertyChanged(nameof(TestStatusList));
            RaisePropertyChanged(nameof(Evidences));
            RaisePropertyChanged(nameof(Defects));
            RaisePropertyChanged(nameof(SelectionText));
        }

        /// <summary>
        /// Drops the data of the previous context, for a view model reused on another run or step.
        /// </summary>
        protected virtual void ClearData()
        {
            // IsLoaded turns false first, so Appearing stops re-raising stale data until the next
            // load completes.
            IsLoaded = false;
            // Set through the property, so the view learns that selection ended before the
            // evidence list is replaced.
            SelectionEnabled = false;
            // These fields change without a notification; the view sees them at the next
            // RaiseDataChanged.
            Comment = string.Empty;
            SetEvidences(new RunFileAttachment[0]);
            SetDefects(new RunDefect[0]);
            TestStatusList = new TestStatusElementViewModel[0];
        }

        protected void SetComment(string comment)
        {
            Comment = comment ?? string.Empty;
        }

        protected void SetEvidences(RunFileAttachment[] evidences)
        {
            // Creates new element view models on each call, so no earlier selection mark survives;
            // null becomes an empty list.
            Evidences = (evidences ?? new RunFileAttachment[0]).Select(evidence => new EvidenceElementViewModel(evidence)).ToList().AsReadOnly();
            // Hands the new list to the selection manager, so select-all and the count refer to
            // it.
            selection.ReferenceList = Evidences;
        }

        protected void SetDefects(RunDefect[] defects)
        {
            Defects = (defects ?? new RunDefect[0]).Select(defect => new DefectElementViewModel(defect)).ToList().AsReadOnly();
        }

        protected void Navigate<TBundle>(NavigationHandler<TViewModel, TBundle> handler, TBundle bundle) where TBundle : NavigationBundle
        {
            // Posted to the main thread, so handlers run on the UI thread whichever thread the
            // command continues on. The handler is null-checked when the post runs. The cast
            // requires every derived class to pass itself as TViewModel.
            MainThread.BeginInvokeOnMainThread(() => handler?.Invoke((TViewModel)this, bundle));
        }

        protected void ShowPrevious()
        {
            // Passes a null bundle, because going back needs no data.
            Navigate(ShowPreviousScreen, null);
        }

        #endregion

        #region SyncData
        /// <summary>
        /// Virtual, so a derived screen can add its own conditions.
        /// </summary>
        protected virtual bool CanSyncData() => !IsBusy && HasContext;

        private async Task<BaseCommand.CompletionStatus> SyncData(CancellationToken ct)
        {
            IsBusy = true;
            try
            {
                var loaded = await LoadData(ct);
                // Cancellation is checked before the load result, so a cancelled load reports
                // Cancelled even when LoadData returned false.
                if (ct.IsCancellationRequested)
                    return BaseCommand.CompletionStatus.Cancelled;
                if (!loaded)
                    return BaseCommand.CompletionStatus.Failed;

                // Set only on success; OnSyncCompleted reads it to decide whether to lead back.
                IsLoaded = true;
                RaiseDataChanged();
                return BaseCommand.CompletionStatus.Completed;
            }
            finally
            {
                // Cleared in finally, so an exception from LoadData also ends the busy state.
                IsBusy = false;
            }
        }

        /// <summary>
        /// A screen that never loaded has nothing to show, so its error leads back.
        /// </summary>
        private void OnSyncCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            // ShowPrevious is passed only while nothing has loaded yet, so a failed refresh of a
            // loaded screen leaves the screen open.
            ReportFailure(result, LC.Error_Generic_Title, LC.Error_Generic_Message, IsLoaded ? null : (Action)ShowPrevious);
        }
        #endregion

        #region UploadComment
        /// <summary>
        /// Whether a text can be sent depends only on the busy state and CanUploadComment, not on
        /// the text itself.
        /// </summary>
        private bool CanUploadCommentText(string comment) => !IsBusy && CanUploadComment;

        /// <summary>
        /// An empty text removes the comment.
        /// </summary>
        private async Task<BaseCommand.CompletionStatus> UploadComment(string comment, CancellationToken ct)
        {
            IsBusy = true;
            try
            {
                // null is handled the same as the empty text.
                comment = comment ?? string.Empty;
                // The run screen sends the run's comment; the step screen sends the step's
                // comment.
                var uploaded = CurrentStep == null
                    ? await runRepository.UpdateComment(Run, comment, ct)
                    : await stepRepository.UpdateComment(CurrentStep, comment, ct);

                // On failure nothing local changes; a cancellation reports Cancelled instead of
                // Failed.
                if (!uploaded)
                    return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;

                // The local model changes only after the server has accepted the comment; tracking
                // follows, then the bound Comment.
                if (CurrentStep == null)
                {
                    Run.Comment = comment;
                    await trackingService.TrackUpdateCommentEvent(Run, comment);
                }
                else
                {
                    CurrentStep.Comment = comment;
                    await trackingService.TrackUpdateCommentEvent(CurrentStep, comment);
                }

                SetComment(comment);
                return BaseCommand.CompletionStatus.Completed;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Raised either way: after a failure the screen puts the stored comment back.
        /// </summary>
        private void OnUploadCommentCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            RaisePropertyChanged(nameof(Comment));
            ReportFailure(result, LC.Error_Generic_Title, LC.Error_Generic_Message);
        }
        #endregion

        #region UploadEvidence
        /// <summary>
        /// Also blocked while evidence is being chosen for deletion, because an upload reloads and
        /// replaces the list.
        /// </summary>
        private bool CanUploadEvidence() => !IsBusy && Run != null && !IsReadOnly && !SelectionEnabled;

        /// <summary>
        /// The platform takes or chooses the file; the user cancelling it cancels the command. The
        /// MIME type falls back to one guessed from the file name.
        /// </summary>
        private async Task<BaseCommand.CompletionStatus> UploadEvidence(Func<Task<FileResult>> pickFile, CancellationToken ct)
        {
            // The picker runs before IsBusy is set, so closing it leaves the busy state untouched.
            var file = await pickFile();
            // A null file means the user closed the picker without choosing.
            if (file == null || ct.IsCancellationRequested)
                return BaseCommand.CompletionStatus.Cancelled;

            IsBusy = true;
            try
            {
                // Path.GetFileName keeps only the name part of what the platform reports.
                var fileName = Path.GetFileName(file.FileName);
                // For example, "shot.JPG" with no content type gives ".JPG", which the
                // case-insensitive table maps to "image/jpeg"; "notes.md" gives
                // "application/octet-stream".
                var contentType = string.IsNullOrEmpty(file.ContentType)
                    ? MimeType.GetMimeType(Path.GetExtension(fileName), "application/octet-stream")
                    : file.ContentType;
                string base64Data;
                // The whole file is read into memory and base64 encoded, which adds a third to its
                // size: every 3 bytes become 4 characters, so 3 MB becomes about 4 MB of text.
                using (var stream = await file.OpenReadAsync())
                using (var data = new MemoryStream())
                {
                    await stream.CopyToAsync(data);
                    base64Data = Convert.ToBase64String(data.ToArray());
                }

                // The step upload also takes Run.
                var uploaded = CurrentStep == null
                    ? await runRepository.UploadEvidence(Run, fileName, base64Data, contentType, ct)
                    : await stepRepository.UploadEvidence(Run, CurrentStep, fileName, base64Data, contentType, ct);

                if (!uploaded)
                    return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;

                if (CurrentStep == null)
                    await trackingService.TrackCreateEvidenceEvent(Run, fileName, contentType);
                else
                    await trackingService.TrackCreateEvidenceEvent(CurrentStep, fileName, contentType);

                // The list is fetched again rather than changed locally.
                await ReloadEvidences();
                return BaseCommand.CompletionStatus.Completed;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void OnUploadEvidenceCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            ReportFailure(result, LC.TestRunDetails_Add_Evidences_Error_Title, LC.TestRunDetails_Add_Evidences_Error_Message);
        }

        /// <summary>
        /// Fetches the evidence list again and keeps the run or step in step with it.
        /// </summary>
        private async Task ReloadEvidences()
        {
            // The fetched array also replaces the model's evidence, so Run or CurrentStep matches
            // what is shown. No cancellation token is passed here.
            RunFileAttachment[] evidences;
            if (CurrentStep == null)
            {
                evidences = await runRepository.EvidencesOf(Run);
                Run.Evidences = evidences;
            }
            else
            {
                evidences = await stepRepository.EvidencesOf(Run, CurrentStep);
                CurrentStep.Evidences = evidences;
            }

            SetEvidences(evidences);
            RaisePropertyChanged(nameof(Evidences));
            // SelectionText is raised as well, because the list it counts against has changed.
            RaisePropertyChanged(nameof(SelectionText));
        }
        #endregion

        #region DeleteCurrentSelection
        /// <summary>
        /// Needs selection to be on and at least one evidence marked.
        /// </summary>
        private bool CanDeleteSelection() => !IsBusy && SelectionEnabled && selection.SelectedCount > 0 && !IsReadOnly;

        /// <summary>
        /// Deletes one at a time in list order and stops at the first failure; what was deleted
        /// stays deleted and is tracked. Selection ends and the list is fetched again either way.
        /// </summary>
        private async Task<BaseCommand.CompletionStatus> DeleteSelection(CancellationToken ct)
        {
            IsBusy = true;
            try
            {
                // Copied first, because SelectionEnabled and the reload below change what the
                // manager holds.
                var selected = selection.Selected.Select(element => element.Content).ToArray();
                var deleted = new List<RunFileAttachment>(selected.Length);
                var success = true;

                foreach (var evidence in selected)
                {
                    // For example, with three selected and the second failing: the first is
                    // deleted and tracked, the third is never tried, and Failed is returned after
                    // the list is reloaded.
                    success = CurrentStep == null
                        ? await runRepository.DeleteEvidence(Run, evidence, ct)
                        : await stepRepository.DeleteEvidence(Run, CurrentStep, evidence, ct);

                    // Stops at the first failure or on cancellation.
                    if (!success || ct.IsCancellationRequested)
                        break;

                    deleted.Add(evidence);
                }

                // One tracking event covers all removed items; there is none if nothing was
                // removed.
                if (deleted.Count > 0)
                {
                    if (CurrentStep == null)
                        await trackingService.TrackDeleteEvidenceEvent(Run, deleted.ToArray());
                    else
                        await trackingService.TrackDeleteEvidenceEvent(CurrentStep, deleted.ToArray());
                }

                // Selection ends before the reload, whatever the outcome.
                SelectionEnabled = false;
                await ReloadEvidences();

                if (success)
                    return BaseCommand.CompletionStatus.Completed;
                return ct.IsCancellationRequested ? BaseCommand.CompletionStatus.Cancelled : BaseCommand.CompletionStatus.Failed;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void OnDeleteSelectionCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            ReportFailure(result, LC.TestRunDetails_Delete_Evidences_Error_Title, LC.TestRunDetails_Delete_Evidences_Error_Message);
        }
        #endregion

        #region ShowEvidence
        private bool CanShowEvidence(EvidenceElementViewModel evidence) => !IsBusy && !SelectionEnabled && evidence?.Content != null;

        /// <summary>
        /// Downloads the file into the cache folder, one folder per evidence id, and hands its path
        /// to the screen.
        /// </summary>
        private Task<BaseCommand.CompletionStatus> ShowEvidence(EvidenceElementViewModel element, CancellationToken ct)
        {
            // Run evidence and step attachments are downloaded with different requests, chosen by
            // CurrentStep.
            var evidence = element.Content;
            IWebRequest request = CurrentStep == null
                ? new TestRunEvidenceDownload(evidence)
                : (IWebRequest)new TestStepAttachmentDownload(evidence);
            // For example, evidence 42 named "shot.png" goes to <cache>/evidence/42/shot.png. The
            // id folder keeps evidences with the same name apart, and GetFileName drops any
            // folders in the stored name.
            var filePath = Path.Combine(FileSystem.CacheDirectory, "evidence", evidence.Id.ToString(), Path.GetFileName(evidence.FileName));
            return DownloadAndShow(request, filePath, descriptor => RunUI(ShowEvidenceScreen, descriptor), ct);
        }

        private void OnShowEvidenceCompleted(object sender, BaseCommand.BaseCommandResult result)
        {
            ReportFailure(result, LC.Error_Generic_Title, LC.Error_Generic_Message);
        }
        #endregion

        #region Defects
        /// <summary>
        /// Shared by all three defect commands; as with uploads, they are blocked during selection
        /// and on read-only screens.
        /// </summary>
        private bool CanAddDefect() => !IsBusy && Run != null && !IsReadOnly && !SelectionEnabled;

        /// <summary>
        /// The defects already linked, handed to the two sub-task screens.
        /// </summary>
        private RunDefect[] LinkedDefects => Defects.Select(element => element.Content).ToArray();

        private Task<BaseCommand.CompletionStatus> CreateDefect(CancellationToken ct)
        {
            // Starts with no linked issues, unlike the sub-task commands, and its bundle carries
            // no TestExecution.
            Navigate(ShowCreateDefect, new CreateDefectNavigation(CreateDefectNavigation.DefectType.Defect, Project, Version, TestPlan, Run, Test, CurrentStep, new JiraIssue[0]));
            // Completes at once, because the navigation itself is only posted to the main thread.
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        private Task<BaseCommand.CompletionStatus> CreateSubTask(CancellationToken ct)
        {
            Navigate(ShowCreateSubTask, new PickParentIssueNavigation(Project, Version, TestPlan, TestExecution, Test, Run, CurrentStep, LinkedDefects));
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        private Task<BaseCommand.CompletionStatus> AddSubTask(CancellationToken ct)
        {
            Navigate(ShowAddSubTask, new AddSubTaskNavigation(Project, Version, TestPlan, TestExecution, Test, Run, CurrentStep, LinkedDefects));
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }
        #endregion
    }
}
