/*
 * Drives the sign-in screen. The user enters a server endpoint and an environment type, where only
 * Server is accepted. Connect then builds an environment from them and logs in. IsBusy is the
 * shared gate that every command's can-execute check reads. On success, the completion callback
 * saves the endpoint and starts the user-information sync, and a successful sync raises
 * ShowHomeScreen. ConnectCommand follows property changes only between Appearing and Disappearing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Command;
using static XrayCore.Core.Command.BaseCommand;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Business.EnvironmentData;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.Core.Services.Interface.Storage;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.Core.Services.Interface.Web.Exceptions; 
using XrayCore.Core.Error;

namespace XrayCore.ViewModels.Login
{
    public class LoginViewModel : BaseViewModel
    {

		/// <summary>
		/// This storage key is written on a successful connect and read in the constructor to
		/// prefill the endpoint.
		/// </summary>
		const string LAST_USED_INSTANCE = "LAST_USED_INSTANCE";
		const string CONNECT_COMMAND_TAG = "CONNECT_COMMAND_TAG";
		const string SET_SERVER_ENDPOINT_COMMAND_TAG = "SET_SERVER_ENDPOINT_COMMAND_TAG";
		const string SELECT_ENVIRONMENT_COMMAND_TAG = "SELECT_ENVIRONMENT_COMMAND_TAG";
		const string SYNC_USER_INFORMATION_COMMAND_TAG = "SYNC_USER_INFORMATION_COMMAND_TAG";

		/// <summary>
		/// These services are resolved from the container once, when the view model is built.
		/// </summary>
		readonly IUserService userService = App.Container.Resolve<IUserService>();
		readonly IEnvironmentConfigService environmentConfigService = App.Container.Resolve<IEnvironmentConfigService>();
		readonly ITrackingService trackingService = App.Container.Resolve<ITrackingService>();
		readonly IAuthenticationService authenticationService = App.Container.Resolve<IAuthenticationService>();
		readonly IStorageService storageService = App.Container.Resolve<IStorageService>();

		string _serverEndpoint;
		public string ServerEndpoint
		{
			get
			{
				return _serverEndpoint;
			}
			internal set
			{
				if (string.Equals(_serverEndpoint, value, StringComparison.Ordinal))
					return;
				_serverEndpoint = value;
				RaisePropertyChanged(nameof(ServerEndpoint));
			}
		}

		string _serverEndpointTitle;
		public string ServerEndpointTitle
		{
			get
			{
				return _serverEndpointTitle;
			}
			internal set
			{
				if (string.Equals(_serverEndpointTitle, value, StringComparison.Ordinal))
					return;
				_serverEndpointTitle = value;
				RaisePropertyChanged(nameof(ServerEndpointTitle));
			}
		}

		string _serverEndpointHint;
		public string ServerEndpointHint
		{
			get
			{
				return _serverEndpointHint;
			}
			internal set
			{
				if (string.Equals(_serverEndpointHint, value, StringComparison.Ordinal))
					return;
				_serverEndpointHint = value;
				RaisePropertyChanged(nameof(ServerEndpointHint));
			}
		}

		/// <summary>
		/// This is the backing field for SignInText.
		/// </summary>
		string _residentText;
		public string SignInText
		{
			get
			{
				return _residentText;
			}
			internal set
			{
				if (string.Equals(_residentText, value, StringComparison.Ordinal))
					return;
				_residentText = value;
				RaisePropertyChanged(nameof(SignInText));
			}
		}

		string _logoTitle;
		public string LogoTitle
		{
			get
			{
				return _logoTitle;
			}
			internal set
			{
				if (string.Equals(_logoTitle, value, StringComparison.Ordinal))
					return;
				_logoTitle = value;
				RaisePropertyChanged(nameof(LogoTitle));
			}
		}

		/// <summary>
		/// Within this class, this is set only when a connect fails.
		/// </summary>
		string _instanceError;
		public string InstanceError
		{
			get
			{
				return _instanceError;
			}
			internal set
			{
				if (string.Equals(_instanceError, value, StringComparison.Ordinal))
					return;
				_instanceError = value;
				RaisePropertyChanged(nameof(InstanceError));
			}
		}

		JiraEnvironmentType _jiraEnvironmentType;
		public JiraEnvironmentType JiraEnvironmentType
		{
			get
			{
				return _jiraEnvironmentType;
			}
			internal set
			{
				if (_jiraEnvironmentType == value)
					return;
				_jiraEnvironmentType = value;
				RaisePropertyChanged(nameof(JiraEnvironmentType));
			}
		}

		#region -- Implicit Logic --

		Command<JiraEnvironmentType> _selectEnvironmentCommand;
		public Command<JiraEnvironmentType> SelectEnvironmentCommand
		{
			get
			{
				return _selectEnvironmentCommand;
			}
			private set
			{
				if (Equals(_selectEnvironmentCommand, value))
					return;
				_selectEnvironmentCommand = value;
				RaisePropertyChanged(nameof(SelectEnvironmentCommand));
			}
		}

		/// <summary>
		/// This is a public field without a change notification, unlike the other commands.
		/// </summary>
		public Command<string> SetServerEndpointCommand;

		Command _connectCommand;
		public Command ConnectCommand
		{
			get
			{
				return _connectCommand;
			}
			private set
			{
				if (Equals(_connectCommand, value))
					return;
				_connectCommand = value;
				RaisePropertyChanged(nameof(ConnectCommand));
			}
		}

		/// <summary>
		/// This runs only from OnConnectCompleted and from the Retry button of the sync error
		/// dialog.
		/// </summary>
		Command SyncUserInformationCommand;

		#endregion

		public event EventHandler ShowHomeScreen;

		public LoginViewModel()
		{
			ConnectCommand = new Command(
				CONNECT_COMMAND_TAG,
				CanConnect,
				Connect);

			SelectEnvironmentCommand = new Command<JiraEnvironmentType>(
				SELECT_ENVIRONMENT_COMMAND_TAG,
				CanSelectEnvironment,
				SelectEnvironment);

			SetServerEndpointCommand = new Command<string>(
				SET_SERVER_ENDPOINT_COMMAND_TAG,
				CanSetServerEndpoint,
				SetServerEndpoint);

			SyncUserInformationCommand = new Command(
				SYNC_USER_INFORMATION_COMMAND_TAG,
				CanSyncUserInformation,
				SyncUserInformation);

			// Only Connect and Sync have completion callbacks, and the connect callback starts the
			// sync, which chains the two.
			RegisterCommand(ConnectCommand, OnConnectCompleted, false);
			RegisterCommand(SelectEnvironmentCommand, null, true);
			RegisterCommand(SetServerEndpointCommand, null, true);
			RegisterCommand(SyncUserInformationCommand, OnSyncUserInfoCompleted, true);

			// Server is the default, which matches the only type SelectEnvironment accepts.
			JiraEnvironmentType = JiraEnvironmentType.Server;
			IsBusy = false;
			ServerEndpointTitle = _localizationService.GetTextFor(LC.Login_ServerEndpointTitle);
			ServerEndpointHint = _localizationService.GetTextFor(LC.Login_ServerEndpointHint);
			SignInText = _localizationService.GetTextFor(LC.Login_SignInText);
			LogoTitle = _localizationService.GetTextFor(LC.Login_LogoTitle);

			// Null is the fallback when nothing was saved, which keeps CanConnect false until an
			// endpoint is set.
			ServerEndpoint = storageService.Load(LAST_USED_INSTANCE, null); 
		}

		public override void Appearing()
		{
			base.Appearing();
			// This ties ConnectCommand to the change notifications of the properties its state
			// depends on.
			ConnectCommand.SetObservee(this)
				.Observe(nameof(JiraEnvironmentType))
				.Observe(nameof(ServerEndpoint))
				.Observe(nameof(IsBusy));
		}

		public override void Disappearing()
		{
			base.Disappearing();
			// This undoes the observation from Appearing, which registers it again each time the
			// screen shows.
			ConnectCommand.ClearObservers();
		}

		#region -- Command Functions --

		bool CanSelectEnvironment(JiraEnvironmentType environmentType)
		{
			// Cloud is refused here, and SelectEnvironment also rejects anything but Server.
			return !IsBusy && environmentType != JiraEnvironmentType.Cloud;
		}

		bool CanSetServerEndpoint(string argument)
		{
			return !IsBusy;
		}

		bool CanConnect()
		{
			// An empty or null endpoint, or a command already running, disables connecting.
			return !string.IsNullOrEmpty(ServerEndpoint) && !IsBusy; 
		}

		bool CanSyncUserInformation()
		{
			// This is always true, because the sync starts while IsBusy is still true from
			// Connect.
			return true;
		}


		/// <summary>
		/// The method is synchronous and wraps its result in a finished Task. Any type other than
		/// Server yields Failed and leaves JiraEnvironmentType unchanged.
		/// </summary>
		Task<CompletionStatus> SelectEnvironment(JiraEnvironmentType env, CancellationToken ct)
		{
			IsBusy = true;

			CompletionStatus result = CompletionStatus.Failed;

			if (env == JiraEnvironmentType.Server)
			{
				JiraEnvironmentType = env;
				result = CompletionStatus.Completed;
			}

			IsBusy = false;
			return Task.FromResult(result);
		}

		private Task<CompletionStatus> SetServerEndpoint(string userInputEndpoint, CancellationToken ct)
		{
			IsBusy = true;

			// The raw input is stored as typed. It is parsed only in CreateEnvironment at connect
			// time.
			ServerEndpoint = userInputEndpoint; 

			IsBusy = false;
			return Task.FromResult(CompletionStatus.Completed);
		}

		async Task<CompletionStatus> Connect(CancellationToken ct)
		{
			// IsBusy is left true on return. The connect callback clears it on failure, and the
			// sync callback clears it otherwise.
			IsBusy = true;

			CompletionStatus result = CompletionStatus.Failed;
			// A bad URL throws here, before any login attempt, and the exception leaves Connect.
			var jiraEnv = CreateEnvironment(JiraEnvironmentType, ServerEndpoint);

			object account = new object();  //Hack pour avoir le bon resultat.
			try
			{
				account = await authenticationService.LoginAsync(jiraEnv);
			}
			catch (Exception)
			{
				// A failed https login is rethrown. An http endpoint is retried once over https.
				// Any other scheme is retried unchanged. For example, http on port 8080 becomes
				// https on 8080, while http on its default port 80 gets -1 so the https default
				// applies.
				if(jiraEnv.Endpoint.Scheme == Uri.UriSchemeHttps)
				{
					throw;
				}
				else if (jiraEnv.Endpoint.Scheme == Uri.UriSchemeHttp)
				{
					jiraEnv.Endpoint = new UriBuilder(jiraEnv.Endpoint) { Scheme = Uri.UriSchemeHttps, Port = jiraEnv.Endpoint.IsDefaultPort ? -1 : jiraEnv.Endpoint.Port }.Uri;
				}

				// A second failure propagates to the command as its error.
				account = await authenticationService.LoginAsync(jiraEnv);
			}

			// This is a null check, so a null account from LoginAsync gives Failed.
			if (account is object)
				result = CompletionStatus.Completed;
			else
				result = CompletionStatus.Failed;

			return result;
		}

		private async Task<CompletionStatus> SyncUserInformation(CancellationToken ct)
		{
			IsBusy = true;

			bool success = false;

			// The &= operator does not short-circuit, so the configuration sync still runs after a
			// failed user sync.
			success = await userService.SyncUserInfo();
			success &= await environmentConfigService.SyncConfiguration();

			if (success)
			{
				// Tracking is updated only when both syncs succeeded.
				trackingService.RegisterUserAlias();
				await trackingService.SetJiraInstance(authenticationService.CurrentEnvironment);
			}

			// IsBusy is not reset here, because OnSyncUserInfoCompleted resets it.
			if (!success)
				return CompletionStatus.Failed;

			return CompletionStatus.Completed;
		}

		#endregion

		#region -- Callbacks --

		void OnConnectCompleted(object sender, BaseCommandResult result)
		{
			// Only Success moves on to the sync, and every failure status shares one path.
			switch (result.Status)
			{
				case BaseCommandResult.ResultStatus.Success:
					// The endpoint is saved persistently before the sync runs, so it is remembered
					// even if the sync later fails.
					storageService.Save(key: LAST_USED_INSTANCE, value: ServerEndpoint, presistent: true); 
					SyncUserInformationCommand.Execute(false);
					break;
				case BaseCommandResult.ResultStatus.Fail:
				case BaseCommandResult.ResultStatus.Cancelled:
				case BaseCommandResult.ResultStatus.Faulted:
				case BaseCommandResult.ResultStatus.Signaled:
					// Re-enabling here lets the user edit the endpoint and try again.
					IsBusy = false;
					// OAuth failures show a dialog. Request exceptions put their localized message
					// in InstanceError, and any other error puts its raw message there.
					if (result.Error is OauthProcessException)
					{
						var error = Error.FromCommandResult(result);
						_dialogBuilder.ShowDialog(
							error.Title,
							error.Message,
							_localizationService.GetTextFor(LC.Ok),
							null
						);
					}
					else if(result.Error is BaseRequestException error)
					{
						InstanceError = error?.GetLocalizedMessage();
					}
					else
					{
						InstanceError = result.Error?.Message;
					}
					break;
				default:
					break;
			}
		}

		void OnSyncUserInfoCompleted(object sender, BaseCommandResult result)
		{
			// This clears IsBusy whatever the outcome of the sync.
			IsBusy = false;

			// A null error here is taken as success.
			var error = Error.FromCommandResult(result);
			if (error is object)
			{
				// Retry runs the sync command again with the same argument as the first run.
				_dialogBuilder.ShowDialog(
						error.Title,
						error.Message,
						_localizationService.GetTextFor(LC.Retry),
						() => 
						{
							SyncUserInformationCommand.Execute(false);
						},
						_localizationService.GetTextFor(LC.Logout),
						() =>
						{
						}
					);
				return; 
			}

			// The home-screen event is raised through RunUI.
			RunUI(ShowHomeScreen);
		}

		#endregion

		/// <summary>
		/// Only Server is mapped, and any other type throws ArgumentException. A URL that Uri
		/// rejects, such as a bare word with no scheme, is rethrown as MalformedURIException.
		/// </summary>
		JiraEnvironment CreateEnvironment(JiraEnvironmentType jiraEnvironment, string instanceURL)
		{
			try
			{
				if (jiraEnvironment == JiraEnvironmentType.Server)
				{
					var uri = new Uri(instanceURL);
					return new ServerJiraEnvironment(uri);
				}
				else
				{
					throw new ArgumentException($"Jira Environment not mapped {jiraEnvironment}");
				}
			}
			catch (UriFormatException e)
			{
				throw new MalformedURIException("Cannot create environment with faulty uri", e);
			}
		}
	}
}
