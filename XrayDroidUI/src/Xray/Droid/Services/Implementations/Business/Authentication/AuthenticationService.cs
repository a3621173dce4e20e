/*
 * Drives the Android side of the OAuth sign-in for the shared authentication base class.
 * ShowAuthScreen gets an intent from the authenticator and starts it from the foreground activity,
 * so the result comes back to that activity under OAUTH_INTENT_REQUEST_CODE. CloseAuthScreen
 * finishes the current activity, taken as a WebAuthenticatorActivity, and keeps the completion
 * callback. That callback runs only when TriggerOnFinishedAction is called afterwards.
 */
using System;
using Plugin.CurrentActivity;
using XrayCore.Core.Services.Implementations.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.User;
using Android.App;
using Xamarin.Auth;
using Android.Content;
using XrayCore.Core.Oauth;
using XrayCore.Core.Services.Interfaces.CrossPlat.Reachability;
using XrayCore.Core.Services.Interface.Storage;

namespace Xray.Droid.Services.Implementations.Business.Authentication
{
    public class AuthenticationService : AuthenticationServiceBase
    {
        public static readonly int OAUTH_INTENT_REQUEST_CODE = 1337;

        public AuthenticationService(
            IUserService _userService,
            ILoginAccountStorageService _accountStorage,
            IReachabilityService reachabilityService,
            IStorageService storageService)
            : base(_userService, _accountStorage, reachabilityService, storageService)
        {}

        /// <summary>
        /// Set by CloseAuthScreen and cleared after one run, so it holds at most one pending
        /// callback.
        /// </summary>
        private Action OnFinish;

        protected override void ShowAuthScreen(JiraOAuth1Authenticator authenticator)
        {
            if (authenticator == null)
                throw new ArgumentNullException("authenticator");

            var currentActivity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;

            var intent = authenticator.GetUI(currentActivity);
            currentActivity.StartActivityForResult(intent, OAUTH_INTENT_REQUEST_CODE);
        }

        protected override void CloseAuthScreen(Action finish)
        {
            var webAuthActivity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as WebAuthenticatorActivity;
            ((Activity)webAuthActivity).Finish();
            OnFinish = finish;
        }

        public void TriggerOnFinishedAction()
        {
            OnFinish?.Invoke();
            // Cleared so a repeated call does nothing instead of running the same callback again.
            OnFinish = null;
        }
    }
}
