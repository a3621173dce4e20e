/*
 * Adds filter settings to a list tab. A TFilterSettings object is seeded by
 * GenerateDefaultSettings at construction and is then replaced through SetFilterSettingsCommand.
 * Running the command marks the view model busy, swaps in the new settings and stores them. The
 * completion handler then clears the busy flag. On success it announces the FilterSettings change
 * and resyncs the list through SyncContentsCommand; on failure it raises ErrorEvent. Readers of
 * FilterSettings get a clone, so edits to the returned object do not reach the active settings
 * until they are passed back through the command or the setter.
 */
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Command;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.ViewModels.Element;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
    /// <summary>
    /// Represents the Base view model for any list that only supports filtering, not download paging or search
    /// Those you should use the BaseListTabPagingViewModel
    /// </summary>
    public abstract class BaseListTabFilteredViewModel<ContainedType, TContainedViewModel, TFilterSettings> : BaseListTabViewModel<ContainedType,
            TContainedViewModel>
        where ContainedType : class
        where TContainedViewModel : BaseElementViewModel<ContainedType>
        where TFilterSettings : BaseFilterSettings
    {
        private static readonly string SET_FILTER_SETTINGS_COMMAND_TAG =
            nameof(SET_FILTER_SETTINGS_COMMAND_TAG);

        public abstract string FilterOptionsTitle { get; }

        public abstract string FilterOptionsAccept { get; }

        public abstract string FilterOptionsClear { get; }

        public abstract string FilterOptionsCancel { get; }

        protected TFilterSettings filterSettings;

        public TFilterSettings FilterSettings
        {
            // Returns a copy made by Clone, so callers can modify it and submit it as the new
            // settings without touching the current ones.
            get => this.filterSettings.Clone() as TFilterSettings;
            set
            {
                if (Equals(this.filterSettings, value))
                {
                    return;
                }

                this.filterSettings = value;
                this.RaisePropertyChanged(nameof(BaseListTabFilteredViewModel<ContainedType, TContainedViewModel,
                    TFilterSettings>.FilterSettings));
            }
        }

        public Command<TFilterSettings> SetFilterSettingsCommand;

        protected readonly IUserService userService = App.Container.Resolve<IUserService>();

        protected BaseListTabFilteredViewModel() : base()
        {
            // GenerateDefaultSettings is abstract and is called from this base constructor. It
            // therefore runs before any derived constructor body and cannot rely on state that
            // body sets.
            this.filterSettings = GenerateDefaultSettings();

            this.SetFilterSettingsCommand = new Command<TFilterSettings>(SET_FILTER_SETTINGS_COMMAND_TAG,
                this.CanSetFilterSettings, this.SetFilterSettings);
            this.RegisterCommand(SetFilterSettingsCommand, OnSetFilterSettingsCompleted, true);
        }

        protected bool CanSetFilterSettings(TFilterSettings newFilterSettings)
        {
            // Rejects settings equal to the current ones, so submitting an unchanged clone does
            // nothing. It also blocks while the view model is busy, including during a previous
            // change that has not completed.
            return !this.IsBusy && !this.filterSettings.Equals(newFilterSettings);
        }

        protected Task<BaseCommand.CompletionStatus> SetFilterSettings(TFilterSettings newFilterSettings,
            CancellationToken ct = default)
        {
            this.IsBusy = true;

            this.filterSettings = newFilterSettings;
            this.filterSettings.Store();

            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }

        private void OnSetFilterSettingsCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
        {
            // Reset first, on both outcomes, so a failed change does not leave the tab marked
            // busy.
            this.IsBusy = false;

            if (commandResult.Success)
            {
                this.RaisePropertyChanged(nameof(BaseListTabFilteredViewModel<ContainedType, TContainedViewModel,
                    TFilterSettings>.FilterSettings));

                this.SyncContentsCommand.Execute(true, false);
            }
            else
            {
                this.ErrorEvent?.Invoke(this, Core.Error.Error.FromCommandResult(commandResult, null));
            }
        }

        protected abstract TFilterSettings GenerateDefaultSettings();
    }
}
