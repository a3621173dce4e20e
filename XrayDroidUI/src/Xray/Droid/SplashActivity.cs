/*
 * Launcher screen that shows a fixed title and tagline with its progress bar hidden, gets its view
 * model from the app's Autofac container, and waits for that view model to raise one of two
 * events. ShowLogin opens the login screen and ShowHomeScreen opens the main tab screen. Each
 * handler starts the next activity and then finishes this one. Handlers are subscribed in
 * SetBindings and removed in CleanupBindings, and the two lists must stay paired.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V7.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Autofac;
using System;
using System.ComponentModel;

using Xray.Droid.UI.Activities;
using XrayCore;
using XrayCore.ViewModels;
using Xray.Droid.UI.Activities.Base;

namespace Xray.Droid
{
    /// <summary>
    /// MainLauncher makes this the activity opened from the app icon, and the screen is locked to
    /// portrait.
    /// </summary>
    [Activity(Label = "Xray", RoundIcon = "@mipmap/ic_launcher_round", Icon = "@mipmap/ic_launcher", MainLauncher = true, Theme = "@style/XraySplashTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity : BaseActivity<SplashViewModel>
    {
        private ProgressBar LoadingBar;
        private TextView WelcomeTitle;
        private TextView WelcomeMessage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_splashscreen);

            // These lookups need SetContentView to run first; an id missing from the layout gives
            // null, and the next lines would throw.
            LoadingBar = FindViewById<ProgressBar>(Resource.Id.SplashActivityProgressBar);
            WelcomeTitle = FindViewById<TextView>(Resource.Id.SplashActivityWelcomeTitle);
            WelcomeMessage = FindViewById<TextView>(Resource.Id.SplashActivityWelcomeMessage);

            LoadingBar.Visibility = ViewStates.Gone;
            WelcomeTitle.Text = "Xray";
            WelcomeMessage.Text = "Test Management for Jira";


        }

        protected override SplashViewModel CreateViewModel()
        {
            // Resolve throws if SplashViewModel is not registered in the container.
            return App.Container.Resolve<SplashViewModel>();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // Every subscription here needs a matching removal in CleanupBindings, or the view
            // model keeps a reference to this finished activity and can trigger navigation from it
            // again.
            ViewModel.ShowLogin += NavigateShowLogin;
            ViewModel.ShowHomeScreen += NavigateShowHomeScreen;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            ViewModel.ShowLogin -= NavigateShowLogin;
            ViewModel.ShowHomeScreen -= NavigateShowHomeScreen;
        }

        private void NavigateShowLogin(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(LoginActivity));
            this.StartActivity(intent);
            // Finishing removes the splash from the back stack, so Back from the login screen
            // leaves the app instead of returning here.
            this.Finish();
        }

        private void NavigateShowHomeScreen(object sender, EventArgs args)
        {
            var intent = new Intent(this, typeof(AppMainTabActivity));
            this.StartActivity(intent);
            // Same reason as above: the splash is not kept beneath the main tab screen.
            this.Finish();
        }
    }
}
