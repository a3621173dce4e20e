/*
 * Presents a test run's file attachments as a selectable list section and lets the user delete the
 * selected ones through the test run repository. The constructor keeps the run, builds the delete
 * command from a busy guard and an async action, and registers it with OnDeleteSectionCompletion
 * as its completion callback. It also overrides the localized delete-prompt texts. Deletion walks
 * the selection one item at a time, stops on the first failure or on cancellation, and maps the
 * outcome to a command completion status.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Command;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Element.TestRunDetails.Section;

namespace XrayCore.ViewModels.Section.TestRun
{
    public class EvidenceSectionViewModel : BaseListSectionViewModel<RunFileAttachment, EvidenceElementViewModel>
    {
        /// <summary>
        /// The field initializer resolves the repository from the application's Autofac container
        /// when the section is constructed.
        /// </summary>
        private readonly Core.Services.Interface.Repository.ITestRunRepository runRepo = App.Container.Resolve<ITestRunRepository>();
        private Core.Domain.TestRun TestRun;
        public override string DeletePromptTitle => _localizationService.GetTextFor(LC.TestRunDetails_Delete_Evidences_Title, 1);
        public override string DeletePromptMessage => _localizationService.GetTextFor(LC.TestRunDetails_Delete_Evidences_Message, 1);
        public override string DeletePromptOk => _localizationService.GetTextFor(LC.Delete, 1);
        public override string DeletePromptCancel => _localizationService.GetTextFor(LC.Cancel, 1);
        private readonly Command deleteSelectionCommand;
        public override Command DeleteSelectionCommand => deleteSelectionCommand;
        #region Attributes
        public string AddEvidenceText
        {
            get => addEvidenceText;
            internal set
            {
                if (String.Equals(addEvidenceText, value, StringComparison.Ordinal))
                {
                    return;
                }
                addEvidenceText = value;
                RaisePropertyChanged();
            }
        }
        private string addEvidenceText;
        #endregion

        #region Construction
        public EvidenceSectionViewModel(Core.Domain.TestRun run, EvidenceElementViewModel[] evidences)
            : base(evidences)
        {
            this.TestRun = run;
            deleteSelectionCommand = new Command(DELETE_SELECTION_COMMAND_TAG, CanDeleteSelection, DeleteSelection);
            RegisterCommand(DeleteSelectionCommand, OnDeleteSectionCompletion, true);

            Title = _localizationService.GetTextFor(LC.TestRunDetails_Evidences_Title, 1);
            AddEvidenceText = _localizationService.GetTextFor(LC.TestRunDetails_Add_Evidence_Title, 1);
        }
        #endregion

        #region Commands
        #region DeleteSelection
        private bool CanDeleteSelection()
        {
            return !IsBusy;
        }

        private async Task<BaseCommand.CompletionStatus> DeleteSelection(CancellationToken ct = default(CancellationToken))
        {
            // The selected contents are copied into an array first, so the loop works on a fixed
            // snapshot even if the selection changes while deletions are awaited.
            var selectedContent = SelectedSubList.Select(element => element.Content).ToArray();
            bool success = true;
            foreach (var content in selectedContent)
            {
                // Once any deletion fails, success stays false. For example, with three selected
                // files where the second fails, the third is never attempted and the result is
                // Failed.
                success &= await runRepo.DeleteEvidence(TestRun, content);
                if(!success || ct.IsCancellationRequested)
                {
                    break;
                }
            }

            // Success is checked before cancellation. A loop stopped by cancellation after only
            // successful deletions still reports Completed, and Cancelled comes back only when a
            // deletion failed and cancellation was also requested.
            if(success)
            {
                return BaseCommand.CompletionStatus.Completed;
            }
            if(ct.IsCancellationRequested)
            {
                return BaseCommand.CompletionStatus.Cancelled;
            }
            return BaseCommand.CompletionStatus.Failed;
        }
        #endregion
        #endregion
    }
}
