/*
 * Gives each activity one view model, created in OnCreate through the abstract CreateViewModel and
 * dropped in OnDestroy. The activity lifecycle is passed on to it through Creating, Appearing,
 * Disappearing and Destroing. PropertyChanged and ErrorEvent subscriptions exist only between
 * OnResume and OnPause, so a paused activity receives no view model events. Errors appear as a
 * modal alert whose OK button runs the error's follow-up action.
 */
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using System;
using System.ComponentModel;
using Android.Widget;
using XrayCore.ViewModels;
using XrayCore.Core.Error;

namespace Xray.Droid.UI.Activities.Base
{
    public abstract class BaseActivity<TViewModel> : AppCompatActivity where TViewModel: BaseViewModel
    {
        protected TViewModel ViewModel { get; private set; }

		protected override void OnPause()
		{
			base.OnPause();
			ViewModel.Disappearing();
            ViewModel.PropertyChanged -= OnPropertyChanged;
            CleanupBindings();
		}

		protected override void OnResume()
		{
			base.OnResume();
			ViewModel.Appearing();
            ViewModel.PropertyChanged += OnPropertyChanged;
            SetBindings();
		}

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Below API 23 the status bar is tinted from the status_bar color resource.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                var statusBarColor = new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.status_bar));
                Window.SetStatusBarColor(statusBarColor);
            }

            // Subclasses must call base.OnCreate before touching ViewModel, since it is null until
            // this line.
            ViewModel = CreateViewModel();
            ViewModel.Creating();
        }

        protected override void OnDestroy()
        {

            base.OnDestroy();
            ViewModel.Destroing();
            // Cleared after Destroing, so ViewModel is null from here on.
            ViewModel = null;
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected virtual void SetBindings()
        {
            this.ViewModel.ErrorEvent += OnErrorEvent;
        }

        protected virtual void CleanupBindings()
        {
            this.ViewModel.ErrorEvent -= OnErrorEvent;
        }

        /// <summary>
        /// The dialog ignores back and outside touches; only OK closes it, and then it runs
        /// DoAfterDisplay.
        /// </summary>
        public virtual void OnErrorEvent(object Sender, Error e)
        {
            var alert = new Android.Support.V7.App.AlertDialog.Builder(this);
            alert
                .SetCancelable(false)
                .SetTitle(e.Title ?? String.Empty)
                .SetMessage(e.Message ?? String.Empty)
                .SetPositiveButton("Ok", (dialog, eventArgs) =>
                {
                    (dialog as Android.App.Dialog).Dismiss();
                    e?.DoAfterDisplay?.Invoke();
                });

            // Creating and showing the dialog happen on the UI thread.
            this.RunOnUiThread(() =>
            {
                Android.Support.V7.App.AlertDialog dialog = alert.Create();
                dialog.SetCanceledOnTouchOutside(false);
                dialog.Show();
            });
        }

        protected abstract TViewModel CreateViewModel();
        protected abstract void OnPropertyChanged(object sender, PropertyChangedEventArgs e);
    }
}
