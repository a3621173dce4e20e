/*
 * Shows modal Android alert dialogs for the shared UI layer. Both ShowDialog overloads end in
 * DisplayDialog, which is posted to the main thread so they can be called from any thread. The
 * dialog is built on the activity that is currently in the foreground. A button appears only when
 * its text is non-empty, and each button runs its action before it dismisses the dialog.
 */
using Android.Content;
using Android.App;
using Plugin.CurrentActivity;
using System;
using Xamarin.Essentials;
using XrayCore.Services.Interfaces.UIAbstraction;

namespace Xray.Droid.Services.Implementations.UIAbstraction
{
    public class DialogBuilderService : IDialogBuilderService
    {
        public void ShowDialog(string title, string message, string positiveText, Action positiveAction = null)
        {
            // The one-button form passes no negative text, so only the positive button is shown.
            ShowDialog(title, message, positiveText, positiveAction, null, null);
        }

        public void ShowDialog(string title, string message, string positiveText, Action positiveAction, string negativeText, Action negativeAction = null)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                DisplayDialog(title, message, positiveText, negativeText, positiveAction, negativeAction);
            });
        }

        private void DisplayDialog(string title, string message, string positiveText, string negativeText, Action positiveAction = null, Action negativeAction = null)
        {
            var builder = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity);
            builder.SetTitle(title).SetMessage(message).SetCancelable(false);
            if (!string.IsNullOrEmpty(positiveText))
            {
                builder.SetPositiveButton(positiveText, (cDialog, args) =>
                 {
                     if (positiveAction != null)
                         positiveAction();

                     var dialog = cDialog as Android.App.Dialog;
                     dialog.Dismiss();
                 });
            }
            if (!string.IsNullOrEmpty(negativeText))
            {
                builder.SetNegativeButton(negativeText, (cDialog, args) =>
                {
                    if (negativeAction != null)
                        negativeAction();

                    var dialog = cDialog as Android.App.Dialog;
                    dialog.Dismiss();
                });
            }

            var dialogV = builder.Create();
            // Together with SetCancelable(false) on the builder, this keeps the dialog open when
            // the back key is pressed or the user taps outside it, so it closes only through one
            // of its buttons.
            dialogV.SetCancelable(false);
            dialogV.SetCanceledOnTouchOutside(false);
            dialogV.Show();
        }
    }
}
