/*
 * Wraps an Action as a view-tree global layout listener; the action runs on each layout pass for
 * as long as the listener stays registered.
 */
using Android.Runtime;
using Android.Views;
using Java.Lang;
using System;

namespace Xray.Droid.UI.Views.Listeners
{
    public class OnViewTreeGlobalLayoutObserver : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private readonly Action OnGlobalLayoutCallback;

        public OnViewTreeGlobalLayoutObserver(Action onGlobalLayout)
        {
            OnGlobalLayoutCallback = onGlobalLayout;
        }

        public void OnGlobalLayout()
        {
            OnGlobalLayoutCallback?.Invoke();
        }
    }
}
