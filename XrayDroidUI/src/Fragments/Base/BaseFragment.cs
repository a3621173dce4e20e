/*
 * Binds an Android support fragment to a view model and forwards its lifecycle: OnCreate calls
 * Creating, OnResume attaches bindings and PropertyChanged and then calls Appearing, OnPause
 * undoes that in reverse order, and OnDestroy calls Destroing. SelfReplace and SelfAdd put another
 * fragment into a holder view through FragmentManager, giving it a navigation bundle first. Errors
 * from the view model are shown in a dialog that cannot be dismissed by accident. The
 * RunOnUiThread helpers send work through the host Activity, so they need the fragment to be
 * attached.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.View;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.ComponentModel;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Views;
using XrayCore;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels;

namespace Xray.Droid.UI.Fragments.Base
{
    public abstract class BaseFragment<TViewModel> : DomainFragment where TViewModel : BaseViewModel
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced, so every lifecycle call and binding
        /// in this class talks to the same view model.
        /// </summary>
        public TViewModel ViewModel { get; }
        
        public int BackStackDepth => FragmentManager.BackStackEntryCount;
        public BaseFragment(TViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        internal void AttachBundle(NavigationBundle bundle)
            => ViewModel.AttachBundle(bundle);

        /// <summary>
        /// The bundle is attached before Commit, and Commit only schedules the transaction, so the
        /// replacement's view model holds the bundle before its own OnCreate runs. Both helpers use
        /// the tag "CURRENTFRAGMENT", and the back-stack entry is named after the class, e.g. a
        /// DefectFragment replacement with addToBackStack true is recorded as "DefectFragment".
        /// </summary>
        protected void SelfReplace<Template>(BaseFragment<Template> replacement, int FragmentHolderId, bool addToBackStack, NavigationBundle navBundle = null) where Template : BaseViewModel
        {
            string fragmentName = replacement.GetType().Name;
            if (navBundle != null)
                replacement.AttachBundle(navBundle);

            Android.Support.V4.App.FragmentTransaction transaction = FragmentManager.BeginTransaction();
            transaction.Replace(FragmentHolderId, replacement, "CURRENTFRAGMENT");
            if (addToBackStack)
                transaction.AddToBackStack(fragmentName);
            transaction.Commit();
        }

        /// <summary>
        /// Works like SelfReplace, but Add keeps the fragments already in the holder and puts the
        /// new one over them, so more than one fragment in it can carry the "CURRENTFRAGMENT" tag.
        /// </summary>
        protected void SelfAdd<Template>(BaseFragment<Template> addition, int FragmentHolderId, bool addToBackStack, NavigationBundle bundle = null) where Template : BaseViewModel
        {
            string fragmentName = addition.GetType().Name;
            if (bundle != null)
                addition.AttachBundle((bundle));

            Android.Support.V4.App.FragmentTransaction transaction = FragmentManager.BeginTransaction();
            transaction.Add(FragmentHolderId, addition, "CURRENTFRAGMENT");
            if (addToBackStack)
                transaction.AddToBackStack(fragmentName);
            transaction.Commit();


        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs after base.OnCreate, so the fragment is fully created before the view model is
            // told.
            ViewModel.Creating();
        }

        /// <summary>
        /// This tells the view model before calling base.OnDestroy.
        /// </summary>
        public override void OnDestroy()
        {
            ViewModel.Destroing();
            base.OnDestroy();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Bindings and the PropertyChanged handler are attached before Appearing, so any
            // property change that Appearing raises already reaches OnPropertyChanged.
            SetBindings();
            ViewModel.PropertyChanged += OnPropertyChanged;
            ViewModel.Appearing();

        }
        public override void OnPause()
        {
            base.OnPause();
            // Disappearing runs while the handlers are still attached, and they are removed
            // afterwards. Each OnResume adds exactly one subscription and each OnPause removes it,
            // so handlers do not pile up across pause and resume cycles.
            ViewModel.Disappearing();
            ViewModel.PropertyChanged -= OnPropertyChanged;
            CleanupBindings();
        }

        /// <summary>
        /// Subclasses that override SetBindings or CleanupBindings must call base, or the error
        /// dialog is no longer attached or detached.
        /// </summary>
        protected virtual void SetBindings() => ViewModel.ErrorEvent += OnErrorEvent;
        protected virtual void CleanupBindings() => ViewModel.ErrorEvent -= OnErrorEvent;
        protected abstract void OnPropertyChanged(object sender, PropertyChangedEventArgs e);
        /// <summary>
        /// A null Title or Message is shown as empty text. The dialog cannot be cancelled or closed
        /// by touching outside it, so DoAfterDisplay runs only after the user presses Ok.
        /// </summary>
        protected virtual void OnErrorEvent(object sender, Error e)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(Activity);
            builder.SetCancelable(false)
                .SetTitle(e.Title ?? string.Empty)
                .SetMessage(e.Message ?? string.Empty)
                .SetPositiveButton("Ok", (dialog, eventArgs) =>
                {
                    (dialog as Dialog).Dismiss();
                    e?.DoAfterDisplay?.Invoke();
                });

            // The builder is set up on the calling thread, but Create and Show are posted to the
            // UI thread because the error may be raised from a background thread.
            RunOnUiThread(()=>{
                Android.Support.V7.App.AlertDialog dg = builder.Create();
                dg.SetCanceledOnTouchOutside(false);
                dg.Show();
            });
        }

        /// <summary>
        /// These overloads capture the arguments in a closure. Activity.RunOnUiThread runs the
        /// action at once if the caller is already on the UI thread and otherwise posts it.
        /// </summary>
        protected void RunOnUiThread<T0>(Action<T0> action, T0 arg0)
        {
            Activity.RunOnUiThread(()=> action(arg0));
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
        /// The test is evaluated on the calling thread, not the UI thread, and the action is queued
        /// only when it returns true.
        /// </summary>
        protected void RunOnUiThread(Func<bool> test, Action action)
        {
            if (test())
                RunOnUiThread(action);
        }

    }
}
