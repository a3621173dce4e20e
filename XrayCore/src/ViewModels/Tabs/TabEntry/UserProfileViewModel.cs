/*
 * Backs a user profile tab: the constructor copies the signed-in user's name, email and photo, the
 * connected server's version and host, and localized option labels into change-notifying
 * properties, then builds and registers the commands the view binds to. Every command's
 * can-execute check is only !IsBusy, so a command that sets IsBusy disables the others until it is
 * cleared. Most commands finish their work directly. The environment-list, rate-us and sign-out
 * commands leave IsBusy set and rely on a completion callback passed to RegisterCommand to clear
 * it and invoke a public handler through RunUI. Switching or signing out changes
 * authenticationService.CurrentEnvironment and then requests an app restart through
 * ShowAppRestart.
 */
using System.Threading;
using System.Threading.Tasks;
using System;
using Autofac;
using XrayCore.Core.Command;
using System.Linq;
using XrayCore.Core.Services.Implementations.Localization;
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Business.User;
using Xamarin.Essentials;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.Core.Services.Interface.Business.EnvironmentData;
using XrayCore.Core.Services;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class UserProfileViewModel : BaseTabViewModel
    {
        private const string SHOW_ENV_LIST_COMMAND_TAG = nameof(SHOW_ENV_LIST_COMMAND_TAG);
        private const string ADD_ACCOUNT_COMMAND_TAG = nameof(ADD_ACCOUNT_COMMAND_TAG);
        private const string UPDATE_USER_DATA_COMMAND_TAG = nameof(UPDATE_USER_DATA_COMMAND_TAG);
        private const string SHOW_ABOUT_COMMAND_TAG = nameof(SHOW_ABOUT_COMMAND_TAG);
        private const string SHOW_SUPPORT_COMMAND_TAG = nameof(SHOW_SUPPORT_COMMAND_TAG);
        private const string SHOW_TERMS_COMMAND_TAG = nameof(SHOW_TERMS_COMMAND_TAG);
        private const string SEND_FEEDBACK_COMMAND_TAG = nameof(SEND_FEEDBACK_COMMAND_TAG);
        private const string SEND_RATE_US_COMMAND_TAG = nameof(SEND_RATE_US_COMMAND_TAG);
        private const string SIGN_OUT_COMMAND_TAG = nameof(SIGN_OUT_COMMAND_TAG);

        /// <summary>
        /// These are public delegate fields rather than events, so whoever holds the view model can
        /// assign or replace them. The commands invoke them through RunUI to ask the view to
        /// navigate: to the login screen, to the account switcher, to app rating, or to a restart
        /// after the environment changes.
        /// </summary>
        public EventHandler ShowLoginScreen;
        public EventHandler SwitchAccount;
        public EventHandler ShowAppRating;
        public EventHandler ShowAppRestart;

        /// <summary>
        /// These services are resolved from App.Container when the instance is created, so the
        /// container must be built before this view model is constructed.
        /// </summary>
        private readonly IAuthenticationService authenticationService = App.Container.Resolve<IAuthenticationService>();
        private readonly ILoginAccountStorageService loginAccountStorage = App.Container.Resolve<ILoginAccountStorageService>();
        private readonly IEnvironmentConfigService environmentConfig = App.Container.Resolve<IEnvironmentConfigService>();
        private readonly ITrackingService trackingService = App.Container.Resolve<ITrackingService>();
        private readonly IUserService userService = App.Container.Resolve<IUserService>();




        
        /// <summary>
        /// Filled by the environment-list command with the saved environments other than the
        /// current one. The switch command receives one of these entries as its parameter.
        /// </summary>
        private List<JiraEnvironment> allAvaliableEnvironments;
        public List<JiraEnvironment> AllAvaliableEnvironments
        {
            get => allAvaliableEnvironments;
            // Equals on a list compares references, so assigning a new list always raises
            // PropertyChanged, while reassigning the same instance does not.
            internal set { if (Equals(allAvaliableEnvironments, value)) return; allAvaliableEnvironments = value;
                RaisePropertyChanged();
            }
        }
        
        
        

        
        
        private string backNavigationText;
        public string BackNavigationText
        {
            get => backNavigationText;
            // Every string property below follows this pattern: an ordinal comparison skips the
            // assignment and the notification when the text is unchanged. Two equal strings held
            // in different instances therefore raise nothing.
            internal set { if (string.Equals(backNavigationText, value, StringComparison.Ordinal)) return; backNavigationText = value;
                RaisePropertyChanged();
            }
        }
        
        
        private string username;
        public string Username
        {
            get => username;
            internal set { if (string.Equals(username, value, StringComparison.Ordinal)) return; username = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string userEmail;
        public string UserEmail
        {
            get => userEmail;
            internal set { if (string.Equals(userEmail, value, StringComparison.Ordinal)) return; userEmail = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string userPicUrl;
        public string UserPicURL
        {
            get => userPicUrl;
            internal set { if (string.Equals(userPicUrl, value, StringComparison.Ordinal)) return; userPicUrl = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string sendFeedbackOptionText;
        public string SendFeedbackOptionText
        {
            get => sendFeedbackOptionText;
            internal set { if (string.Equals(sendFeedbackOptionText, value, StringComparison.Ordinal)) return; sendFeedbackOptionText = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string showAboutOptionText;
        public string ShowAboutOptionText
        {
            get => showAboutOptionText;
            internal set { if (string.Equals(showAboutOptionText, value, StringComparison.Ordinal)) return; showAboutOptionText = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string showTermsOptionText;
        public string ShowTermsOptionText
        {
            get => showTermsOptionText;
            internal set { if (string.Equals(showTermsOptionText, value, StringComparison.Ordinal)) return; showTermsOptionText = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string showSupportOptionText;
        public string ShowSupportOptionText
        {
            get => showSupportOptionText;
            internal set { if (string.Equals(showSupportOptionText, value, StringComparison.Ordinal)) return; showSupportOptionText = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string rateUsOptionText;
        public string RateUsOptionText
        {
            get => rateUsOptionText;
            internal set { if (string.Equals(rateUsOptionText, value, StringComparison.Ordinal)) return; rateUsOptionText = value;
                RaisePropertyChanged();
            }
        }
        
        
        private string signOutOptionText;
        public string SignOutOptionText
        {
            get => signOutOptionText;
            internal set { if (string.Equals(signOutOptionText, value, StringComparison.Ordinal)) return; signOutOptionText = value;
                RaisePropertyChanged();
            }
        }
        
        
        private string switchAccountTitleText;
        public string SwitchAccountTitleText
        {
            get => switchAccountTitleText;
            internal set { if (string.Equals(switchAccountTitleText, value, StringComparison.Ordinal)) return; switchAccountTitleText = value;
                RaisePropertyChanged();
            }
        }
        
        
        
		private string signinToNewAccountText;
        public string SigninToNewAccountText
        {
            get => signinToNewAccountText;
            internal set { if (string.Equals(signinToNewAccountText, value, StringComparison.Ordinal)) return; signinToNewAccountText = value;
                RaisePropertyChanged();
            }
        }
        
        
        private string applicationLongName;
        public string ApplicationLongName
        {
            get => applicationLongName;
            internal set { if (string.Equals(applicationLongName, value, StringComparison.Ordinal)) return; applicationLongName = value;
                RaisePropertyChanged();
            }
        }
        
        
        private string applicationVersionText;
        public string ApplicationVersionText
        {
            get => applicationVersionText;
            internal set { if (string.Equals(applicationVersionText, value, StringComparison.Ordinal)) return; applicationVersionText = value;
                RaisePropertyChanged();
            }
        }
        
        
        private string environmentTypeText;
        public string EnvironmentTypeText
        {
            get => environmentTypeText;
            internal set { if (string.Equals(environmentTypeText, value, StringComparison.Ordinal)) return; environmentTypeText = value;
                RaisePropertyChanged();
            }
        }
        
        
        private string environmentHostText;
        public string EnvironmentHostText
        {
            get => environmentHostText;
            internal set { if (string.Equals(environmentHostText, value, StringComparison.Ordinal)) return; environmentHostText = value;
                RaisePropertyChanged();
            }
        }
        
        
        
        
        /// <summary>
        /// Unlike the other command properties, this setter is public. Replacing the command
        /// notifies bindings, but the replacement is not passed to RegisterCommand.
        /// </summary>
        private XrayCore.Core.Command.Command updateUserDataCommand;
        public Core.Command.Command UpdateUserDataCommand
        {
            get => updateUserDataCommand;
            set { if (Equals(updateUserDataCommand, value)) return; updateUserDataCommand= value; RaisePropertyChanged(); }
        }
        
        
        
        private XrayCore.Core.Command.Command showEnvironmentListCommand;
        public Core.Command.Command ShowEnvironmentListCommand
        {
            get => showEnvironmentListCommand;
            internal set { if (Equals(showEnvironmentListCommand, value)) return; showEnvironmentListCommand= value; RaisePropertyChanged(); }
        }
        
        /// <summary>
        /// This command is typed. The environment chosen in the view arrives as its parameter and
        /// becomes the current environment.
        /// </summary>
        private XrayCore.Core.Command.Command<JiraEnvironment> switchEnvironmentCommand;
        public Core.Command.Command<JiraEnvironment> SwitchEnvironmentCommand
        {
            get => switchEnvironmentCommand;
            internal set { if (Equals(switchEnvironmentCommand, value)) return; switchEnvironmentCommand= value; RaisePropertyChanged(); }
        }
        
        
        private XrayCore.Core.Command.Command addNewAccountCommand;
        public Core.Command.Command AddNewAccountCommand
        {
            get => addNewAccountCommand;
            internal set { if (Equals(addNewAccountCommand, value)) return; addNewAccountCommand= value; RaisePropertyChanged(); }
        }
        
        
        
        private XrayCore.Core.Command.Command showAboutCommand;
        public Core.Command.Command ShowAboutCommand
        {
            get => showAboutCommand;
            internal set { if (Equals(showAboutCommand, value)) return; showAboutCommand= value; RaisePropertyChanged(); }
        }
        
        
        
        private XrayCore.Core.Command.Command showTermsCommand;
        public Core.Command.Command ShowTermsCommand
        {
            get => showTermsCommand;
            internal set { if (Equals(showTermsCommand, value)) return; showTermsCommand= value; RaisePropertyChanged(); }
        }
        
        
        
        private XrayCore.Core.Command.Command showSupportCommand;
        public Core.Command.Command ShowSupportCommand
        {
            get => showSupportCommand;
            internal set { if (Equals(showSupportCommand, value)) return; showSupportCommand= value; RaisePropertyChanged(); }
        }
        
        
        
        private XrayCore.Core.Command.Command sendFeedbackCommand;
        public Core.Command.Command SendFeedbackCommand
        {
            get => sendFeedbackCommand;
            internal set { if (Equals(sendFeedbackCommand, value)) return; sendFeedbackCommand= value; RaisePropertyChanged(); }
        }
        
        
        
        private XrayCore.Core.Command.Command sendRateUsCommand;
        public Core.Command.Command SendRateUsCommand
        {
            get => sendRateUsCommand;
            internal set { if (Equals(sendRateUsCommand, value)) return; sendRateUsCommand= value; RaisePropertyChanged(); }
        }
        
        
        private XrayCore.Core.Command.Command signOutCommand;
        public Core.Command.Command SignOutCommand
        {
            get => signOutCommand;
            internal set { if (Equals(signOutCommand, value)) return; signOutCommand= value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Each command is built from a tag, a can-execute predicate and an async execute delegate.
        /// All state-dependent text is read once here and is only refreshed later by
        /// UpdateUserData.
        /// </summary>
        public UserProfileViewModel()
        {
            UpdateUserDataCommand = new XrayCore.Core.Command.Command(UPDATE_USER_DATA_COMMAND_TAG,
                CanUpdateUserData,
                UpdateUserData);
            
            ShowEnvironmentListCommand = new XrayCore.Core.Command.Command(SHOW_ENV_LIST_COMMAND_TAG,
                CanShowEnvironmentList,
                ExecuteShowEnvironmentList);
            
            SwitchEnvironmentCommand = new XrayCore.Core.Command.Command<JiraEnvironment>(ADD_ACCOUNT_COMMAND_TAG,
                CanSwitchEnvironment,
                ExecuteSwitchAccount);
            
            AddNewAccountCommand = new XrayCore.Core.Command.Command(ADD_ACCOUNT_COMMAND_TAG,
                CanAddAccount,
                ExecuteAddAccount);
            
            ShowAboutCommand = new XrayCore.Core.Command.Command(SHOW_ABOUT_COMMAND_TAG,
                CanShowAbout,
                ExecuteShowAbout);
            
            ShowTermsCommand = new XrayCore.Core.Command.Command(SHOW_TERMS_COMMAND_TAG,
                CanShowTerms,
                ExecuteShowTerms);
            
            ShowSupportCommand = new XrayCore.Core.Command.Command(SHOW_SUPPORT_COMMAND_TAG,
                CanShowSupport,
                ExecuteShowSupport);

            SendFeedbackCommand = new XrayCore.Core.Command.Command(SEND_FEEDBACK_COMMAND_TAG,
                CanSendFeedback,
                ExecuteSendFeedback);
            
            SendRateUsCommand = new XrayCore.Core.Command.Command(SEND_RATE_US_COMMAND_TAG,
                CanRateUs,
                ExecuteRateUs);
            
            SignOutCommand = new XrayCore.Core.Command.Command(SIGN_OUT_COMMAND_TAG,
                CanSignOut,
                ExecuteSignOut);
            


            RegisterCommand(UpdateUserDataCommand);
            // After the list is built, OnSwitchAccountExecuted clears IsBusy and asks the view to
            // show the switcher. Without this callback, IsBusy would stay true and every command
            // would remain disabled.
            RegisterCommand(ShowEnvironmentListCommand, OnSwitchAccountExecuted);
            RegisterCommand(AddNewAccountCommand);
            RegisterCommand(ShowAboutCommand);
            RegisterCommand(ShowTermsCommand);
            RegisterCommand(ShowSupportCommand);
            RegisterCommand(SendFeedbackCommand);
            // Rate-us and sign-out also get callbacks. ExecuteRateUs and ExecuteSignOut set IsBusy
            // but never clear it themselves; OnRateUsExecuted and OnSignOutExecuted do that.
            RegisterCommand(SendRateUsCommand, OnRateUsExecuted, false);
            RegisterCommand(SignOutCommand, OnSignOutExecuted, false);

            Title = _localizationService.GetTextFor(LC.UserProfile_Title);
            
            Username = userService.Name;
            UserEmail = userService.Email;
            UserPicURL =userService.PhotoUrl;
            // The server label takes its version from the instance details of the configured
            // environment. For example, version 5.0 gives "Connected to Xray Server 5.0".
            var env = environmentConfig.InstanceDetails.Xray;
            EnvironmentTypeText = $"Connected to Xray Server {env.Version}";
            // A null host becomes an empty string, so the label binds to "" rather than null.
            EnvironmentHostText = authenticationService.CurrentEnvironment.Endpoint.Host ?? "";
            SwitchAccountTitleText = $"Connect to diferent jira";
            SigninToNewAccountText = $"Sign in to a new Jira";
            ShowAboutOptionText = _localizationService.GetTextFor(LC.UserProfile_About);
            ShowTermsOptionText = _localizationService.GetTextFor(LC.UserProfile_Terms);
            ShowSupportOptionText = _localizationService.GetTextFor(LC.UserProfile_Support);
            SendFeedbackOptionText = _localizationService.GetTextFor(LC.UserProfile_SendFeedback);
            RateUsOptionText = _localizationService.GetTextFor(LC.UserProfile_SendRateUs);
            SignOutOptionText = _localizationService.GetTextFor(LC.UserProfile_SignOut);
            ApplicationLongName = _localizationService.GetTextFor(LC.UserProfile_ApplicationLongName);
            // AppInfo.VersionString is the installed app's version string. For example, "1.4.2"
            // produces "Xray Mobile v1.4.2".
            ApplicationVersionText =  "Xray Mobile v" + AppInfo.VersionString;
        }

        /// <summary>
        /// Shows a single-button dialog. The optional doAfter callback runs when the dialog is
        /// dismissed, and ExecuteRateUs uses it to clear IsBusy.
        /// </summary>
        private void NotImplemented(string message, Action doAfter = null) =>
            _dialogBuilder.ShowDialog("Feature not implemented", message, "ok", doAfter);

        #region Command Validations
        
        /// <summary>
        /// All ten predicates depend on IsBusy alone, so they enable and disable together. Any
        /// command that sets IsBusy blocks all of them, including itself.
        /// </summary>
        private bool CanUpdateUserData() => !IsBusy;
        private bool CanShowEnvironmentList() => !IsBusy;
        private bool CanSwitchEnvironment(JiraEnvironment environment) => !IsBusy;
        private bool CanAddAccount() => !IsBusy;
        private bool CanShowAbout() => !IsBusy;
        private bool CanShowTerms() => !IsBusy;
        private bool CanShowSupport() => !IsBusy;
        private bool CanSendFeedback() => !IsBusy;
        private bool CanRateUs() => !IsBusy;
        private bool CanSignOut() => !IsBusy;

        #endregion

        #region Execute Commands

        private async Task<Core.Command.BaseCommand.CompletionStatus> UpdateUserData(CancellationToken ct)
        {
            // IsBusy is reset only after SyncUserInfo finishes, so the other commands stay disabled
            // during the network refresh.
            IsBusy = true;
            try
            {
                // If SyncUserInfo throws, the three properties keep their old values. The
                // exception leaves the method after the finally block, so Completed is returned
                // only when the refresh succeeded.
                await userService.SyncUserInfo();
                Username = userService.Name;
                UserEmail = userService.Email;
                UserPicURL = userService.PhotoUrl;
            }
            finally
            {
                IsBusy = false;
            }
            return Core.Command.BaseCommand.CompletionStatus.Completed;
        }

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteShowEnvironmentList(CancellationToken ct)
        {
            IsBusy = true;
            // This local lookup shadows the field of the same name. Both are resolved from the
            // same container.
            var authenticationService = App.Container.Resolve<IAuthenticationService>();
            var currentEnv = authenticationService.CurrentEnvironment;

            // Every saved login is mapped to its environment. Saved accounts that share an
            // endpoint each produce an entry, so duplicates are kept.
            var avalaiblEnvironments = loginAccountStorage
                .GetAllSaved()
                .Select(e => e.JiraEnv)
                .ToList();
            
            // Entries whose Endpoint equals the current one under the != operator are dropped. For
            // example, three saved logins with one on the current server leave two choices.
            // IsBusy, set above, stays true until OnSwitchAccountExecuted runs.
            AllAvaliableEnvironments = avalaiblEnvironments.Where(env => env.Endpoint != currentEnv.Endpoint).ToList();
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteSwitchAccount(JiraEnvironment environment, CancellationToken ct = default)
        {
            var authenticationService = App.Container.Resolve<IAuthenticationService>();
            // Setting CurrentEnvironment is the whole switch. The restart request that follows
            // lets the app reload with the newly selected environment.
            authenticationService.CurrentEnvironment = environment;
            RunUI(ShowAppRestart);
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }
        
        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteAddAccount(CancellationToken ct)
        {
            // Adding an account is left entirely to the view's login screen. This command only
            // invokes the handler.
            RunUI(ShowLoginScreen);
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteShowAbout(CancellationToken ct)
        {
            // The browser is launched on the main thread without awaiting it. The command reports
            // Completed as soon as the launch is queued, not when the page opens.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Browser.OpenAsync("https://app.example", BrowserLaunchMode.SystemPreferred);
            });
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteShowTerms(CancellationToken ct)
        {
            // Same fire-and-forget launch as ExecuteShowAbout, with a different page.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Browser.OpenAsync("https://www.company.example/legal/", BrowserLaunchMode.SystemPreferred);
            });
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteShowSupport(CancellationToken ct)
        {
            // Same fire-and-forget launch as ExecuteShowAbout, with a different page.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Browser.OpenAsync("http://support.company.example", BrowserLaunchMode.SystemPreferred);
            });
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteSendFeedback(CancellationToken ct)
        {            

            // IsBusy is set before the main-thread work is queued. The command returns while the
            // composer is still pending, and the queued block clears the flag.
            IsBusy = true;
            MainThread.BeginInvokeOnMainThread(async () => {

                try
                {
                    var message = new EmailMessage
                    {
                        Subject = "App Feedback",
                        Body = "",
                        To = new List<string>() { "support@app.example" },
                    };
                    
                    // Any exception from ComposeAsync is caught and reported as the device not
                    // being set up for email. No distinction is made between causes.
                    await Email.ComposeAsync(message);

                }
                catch
                {
                    // The dialog's dismiss callback clears IsBusy, and the finally block below
                    // also clears it right after the dialog is requested. The flag is reset on
                    // both the success path and the failure path.
                    _dialogBuilder.ShowDialog("Error", "The Phone is not configured to send emails.", "Ok" ,() =>
                    {
                        IsBusy = false;
                    });                    
                }
                finally {
                    IsBusy = false;
                }                                                
            });
            

            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }
        
        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteRateUs(CancellationToken ct)
        {
            // The status starts as Failed so that a missing ShowAppRating handler yields a failed
            // result. Only an assigned handler upgrades it to Completed.
            var toReturn = Core.Command.BaseCommand.CompletionStatus.Failed;
            IsBusy = true;
            if (ShowAppRating == null)
            {
                // With no handler assigned, the dialog's dismiss callback clears IsBusy.
                // OnRateUsExecuted also clears it when the command result arrives.
                NotImplemented("Rate us", () => { IsBusy = false; });
            }
            else
            {
                toReturn = Core.Command.BaseCommand.CompletionStatus.Completed;
            }
            // Nothing is shown here when a handler exists. OnRateUsExecuted invokes ShowAppRating
            // after it sees a successful result.
            return Task.FromResult(toReturn);
        }

        private Task<Core.Command.BaseCommand.CompletionStatus> ExecuteSignOut(CancellationToken ct)
        {
            
            IsBusy = true;
            var storageService = App.Container.Resolve<IStorageService>();
            // The current environment is read before anything is cleared, so the saved-account
            // deletion targets the environment in effect at sign-out.
            var environment = authenticationService.CurrentEnvironment;
            // Tracking data is flushed first, then the saved accounts for this environment are
            // deleted, user preferences are cleared, and the storage is emptied. Choosing the next
            // account and navigating happen later, in OnSignOutExecuted.
            trackingService.Flush();
            loginAccountStorage.DeleteSavedAccounts(environment);
            authenticationService.ClearUserPreferences();
            storageService.Clear(false);
            return Task.FromResult(Core.Command.BaseCommand.CompletionStatus.Completed);
        }

        #endregion

        #region Execution Callbacks

        /// <summary>
        /// IsBusy is cleared for every result. The rating UI is requested only on success, which
        /// ExecuteRateUs produces only when ShowAppRating is assigned.
        /// </summary>
        private void OnRateUsExecuted(object sender, Core.Command.BaseCommand.BaseCommandResult result)
        {
            IsBusy = false;
            if (result.Status == Core.Command.BaseCommand.BaseCommandResult.ResultStatus.Success)
                RunUI(ShowAppRating);
        }

        /// <summary>
        /// This is the completion callback for the environment-list command. It clears IsBusy in
        /// every case, and on success it re-notifies the list binding and asks the view to show the
        /// switcher.
        /// </summary>
        private void OnSwitchAccountExecuted(object sender, Core.Command.BaseCommand.BaseCommandResult result)
        {
            IsBusy = false;
            if (result.Status == Core.Command.BaseCommand.BaseCommandResult.ResultStatus.Success)
            {
                // The notification is raised explicitly even though the setter already notified
                // when the list was assigned, so bindings read the final list before SwitchAccount
                // fires.
                RaisePropertyChanged(nameof(AllAvaliableEnvironments));
                RunUI(SwitchAccount);
            }
        }

        /// <summary>
        /// This runs whatever the sign-out result, and it reads the saved accounts that remain
        /// after the current environment's accounts were deleted.
        /// </summary>
        private void OnSignOutExecuted(object sender, Core.Command.BaseCommand.BaseCommandResult result)
        {
            IsBusy = false;
            var avalaiblEnvironments = loginAccountStorage.GetAllSaved();
            // If any accounts remain, the first one returned by storage becomes current and the
            // app restarts into it. For example, with two other saved logins, the first of them is
            // chosen.
            if (avalaiblEnvironments.Any())
            {
                var env = avalaiblEnvironments.First();
                authenticationService.CurrentEnvironment = env.JiraEnv;
                RunUI(ShowAppRestart);
            }
            else
            {
                // With no saved account left, the user goes back to the login screen, and
                // CurrentEnvironment is not changed here.
                RunUI(ShowLoginScreen);
            }
        }

        #endregion
    }
}
