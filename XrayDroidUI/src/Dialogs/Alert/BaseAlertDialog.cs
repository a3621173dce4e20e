/*
 * Dialog fragment base that keeps a view model of type TViewModel in step with the fragment
 * lifecycle. OnCreate, OnResume, OnPause and OnDestroy each call the matching view-model method
 * unless the subclass's Skip flag for that event returns true. Each resume attaches SetBindings
 * and a PropertyChanged handler, and each pause detaches them, so the pair stays balanced across
 * repeated resumes.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels;

namespace Xray.Droid.UI.Dialogs.Alert
{
    public abstract class BaseAlertDialog<TViewModel> : DialogFragment where TViewModel : BaseViewModel
    {
        protected readonly TViewModel ViewModel;

        /// <summary>
        /// When a Skip flag is true, the matching override leaves out its view-model call; the
        /// Android base call still runs.
        /// </summary>
        protected abstract bool SkipCreateVMEvent { get; }
        protected abstract bool SkipDestroyVMEvent { get; }
        protected abstract bool SkipAppearingVMEvent { get; }
        protected abstract bool SkipDisapearingVMEvent { get; }

        public BaseAlertDialog(TViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        internal void AttachBundle(XrayCore.Core.Navigation.NavigationBundle navBundle)
        {
            ViewModel.AttachBundle(navBundle);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (!SkipCreateVMEvent)
            {
                ViewModel.Creating();
            }
        }

        public override void OnDestroy()
        {
            if (!SkipDestroyVMEvent)
            {
                ViewModel.Destroing();
            }
            base.OnDestroy();
        }

        public override void OnResume()
        {
            base.OnResume();
            SetBindings();
            // Subscribed before Appearing, and in OnPause removed only after Disappearing, so
            // changes those calls raise still reach OnPropertyChanged.
            ViewModel.PropertyChanged += OnPropertyChanged;
            if (!SkipAppearingVMEvent)
            {
                ViewModel.Appearing();
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            if (!SkipDisapearingVMEvent)
            {
                ViewModel.Disappearing();
            }
            ViewModel.PropertyChanged -= OnPropertyChanged;
            CleanupBindings();
        }

        protected virtual void SetBindings()
        {
            ViewModel.ErrorEvent += OnErrorEvent;
        }

        protected virtual void CleanupBindings()
        {
            ViewModel.ErrorEvent -= OnErrorEvent;
        }

        protected virtual void OnErrorEvent(object sender, XrayCore.Core.Error.Error e)
        {
            // For example, Title "Load" and Message "Timeout" give "Load -- Timeout"; the toast is
            // then posted to the UI thread.
            var toastMessage = e.Title + " -- " + e.Message;
            RunOnUiThread(() => Toast.MakeText(Context, toastMessage, ToastLength.Long).Show());
        }

        /// <summary>
        /// Each overload captures its arguments in a closure and posts it through the host
        /// Activity, so the fragment must be attached when it is called.
        /// </summary>
        protected void RunOnUiThread<T0>(Action<T0> action, T0 arg0)
        {
            Activity.RunOnUiThread(() => action(arg0));
        }

        protected void RunOnUiThread<T0, T1>(Action<T0, T1> action, T0 arg0, T1 arg1)
        {
            Activity.RunOnUiThread(() => action(arg0, arg1));
        }

        protected void RunOnUiThread<T0, T1, T2>(Action<T0, T1, T2> action, T0 arg0, T1 arg1, T2 arg2)
        {
            Activity.RunOnUiThread(() => action(arg0, arg1, arg2));
        }

        protected void RunOnUiThread(Action action)
        {
            Activity.RunOnUiThread(action);
        }

        /// <summary>
        /// The test runs at once on the calling thread; only the action is posted, and only if the
        /// test returned true.
        /// </summary>
        protected void RunOnUiThread(Func<bool> test, Action action)
        {
            if (test())
                RunOnUiThread(action);
        }

        protected abstract void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e);
    }
}
