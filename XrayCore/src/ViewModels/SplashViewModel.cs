/*
 * Decides, when the splash screen appears, whether to send the user to login or to the home
 * screen. A background task looks for a valid stored account in the current authentication
 * environment. Without one, it waits a second and raises ShowLogin. With one, it syncs user info,
 * the tracking alias, the tracking instance and the environment configuration in that order, then
 * raises ShowHomeScreen. A failure shows a dialog whose retry reruns the whole check and whose
 * logout raises ShowLogin.
 */
namespace XrayCore.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using Autofac;
    using Core.Error;
    using Core.Services.Implementations.Localization;
    using Core.Services.Interface.Business.Authentication;
    using Core.Services.Interface.Business.EnvironmentData;
    using Core.Services.Interface.Business.User;
    using Core.Services.Interface.Storage;
    using Core.Services.Interface.Tracking;
    using Extensions;

    public class SplashViewModel : BaseViewModel
    {
        /// <summary>
        /// These fields are resolved when the view model is constructed, so App.Container must
        /// already be built by then.
        /// </summary>
        private readonly IStorageService Storage = App.Container.Resolve<IStorageService>();
        private readonly IUserService UserService = App.Container.Resolve<IUserService>();
        private readonly IEnvironmentConfigService EnvironmentConfigService = App.Container.Resolve<IEnvironmentConfigService>();
        private readonly ITrackingService trackingService = App.Container.Resolve<ITrackingService>();

        public event EventHandler ShowLogin;
        public event EventHandler ShowHomeScreen;

        public override void Appearing()
        {
            base.Appearing();
            // The returned task is not awaited, so Appearing returns at once while the checks run
            // in the background.
            RequestNeededData();
        }

        private Task RequestNeededData()
        {
            return Task.Run(async () =>
            {
                var authService = App.Container.Resolve<IAuthenticationService>();
                var accountService = App.Container.Resolve<ILoginAccountStorageService>();
                var environment = authService.CurrentEnvironment;
                // The account lookup is skipped without an environment, and a missing account or
                // one failing IsValid leads to login just like a missing environment.
                var account = environment != null ? accountService.GetAccount(environment) : null;
                var isValid = account?.IsValid() ?? false;
                if (environment == null || account == null || !isValid)
                {
                    // Force some delay
                    await Task.Delay(TimeSpan.FromSeconds(1));
                    RunUI(ShowLogin);
                }
                else
                {
                    try
                    {
                        await UserService.SyncUserInfo();
                        trackingService.RegisterUserAlias();
                        await trackingService.SetJiraInstance(environment);
                        await EnvironmentConfigService.SyncConfiguration();
                        RunUI(ShowHomeScreen);
                    }
                    catch (Exception e)
                    {
                        var error = Error.FromException(e);
                        // A dialog appears only for exceptions that Error.FromException turns into
                        // a non-null error; otherwise the splash screen stays as it is.
                        if (error != null)
                        {
                            _dialogBuilder.ShowDialog(error.Title, error.Message, _localizationService.GetTextFor(LC.Retry), () =>
                            {
                                RequestNeededData();
                            }, _localizationService.GetTextFor(LC.Logout), () =>
                            {
                                RunUI(ShowLogin);
                            });
                        }
                    }
                }
            });
        }
    }
}
