/*
 * Bottom-sheet base that ties a view model to the fragment lifecycle. Create and destroy raise
 * Creating and Destroing, and resume and pause raise Appearing and Disappearing, each unless its
 * Skip flag is true. OnResume adds the error handler through SetBindings and the PropertyChanged
 * handler, and OnPause removes them in reverse order. Subclasses that override SetBindings or
 * CleanupBindings should call base and undo the same subscriptions. View-model errors are shown as
 * long toasts posted to the host activity's UI thread.
 */
using System;
using System.ComponentModel;

using Android.App;
using Android.OS;
using Android.Widget;

using Android.Support.Design.Widget;

using XrayCore.ViewModels;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;

namespace Xray.Droid.UI.Dialogs.BottomSheet
{
    public abstract class BaseBottomSheetDialogFragment<TViewModel> : BottomSheetDialogFragment where TViewModel : BaseViewModel
    {
        protected readonly TViewModel ViewModel;

        abstract protected bool SkipCreateVMEvent { get; }
        abstract protected bool SkipDestroyVMEvent { get; }
        abstract protected bool SkipAppearingVMEvent { get; }
        abstract protected bool SkipDisapearingVMEvent { get; }

        abstract protected void OnPropertyChanged(object sender, PropertyChangedEventArgs e);

        public BaseBottomSheetDialogFragment(TViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// Hands navigation data straight to the view model; the fragment keeps no copy.
        /// </summary>
        internal void AttachBundle(NavigationBundle navBundle)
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

        /// <summary>
        /// base.OnDestroy is called after the view model event; OnDestroyView is left to the fragment manager.
        /// </summary>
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
            // Bindings are attached after base.OnResume and before Appearing, so handlers are
            // already in place when the view model reacts to appearing.
            SetBindings();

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

            // Unsubscribing only after Disappearing means property changes raised during
            // Disappearing still reach OnPropertyChanged.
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

        protected virtual void OnErrorEvent(object sender, Error e)
        {
            // For Title "Sync" and Message "Timeout", the toast reads "Sync -- Timeout".
            var ErrorString = e.Title + " -- " + e.Message;

            RunOnUiThread(() => Toast.MakeText(Context, ErrorString, ToastLength.Long).Show());
        }

        /// <summary>
        /// These overloads capture their arguments in a closure at call time and run the action
        /// later on the activity's UI thread. The fragment must be attached so that Activity is
        /// set.
        /// </summary>
        protected void RunOnUiThread<T0>(Action<T0> action, T0 arg0)
        {
            Activity.RunOnUiThread(() => action(arg0));
        }

        protected void RunOnUiThread<T0, T1>(Action<T0,T1> action, T0 arg0, T1 arg1)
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

        protected void RunOnUiThread(Func<bool> test, Action action)
        {
            // The test runs on the calling thread; only the action is posted.
            if (test())
            {
                RunOnUiThread(action);
            }
        }
    }
}
