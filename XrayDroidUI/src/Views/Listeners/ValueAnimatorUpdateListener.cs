/*
 * Wraps an optional delegate as a ValueAnimator update listener; the delegate receives the
 * animator on every animation frame, or nothing happens if it is null.
 */
using System;
using Android.Animation;
using Android.Runtime;
using Java.Lang;

namespace Xray.Droid.UI.Views.Listeners
{
    public class ValueAnimatorUpdateListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener
    {
        private Action<ValueAnimator> OnUpdate;

        public ValueAnimatorUpdateListener(Action<ValueAnimator> onUpdate = null)
        {
            OnUpdate = onUpdate;
        }

        public void OnAnimationUpdate(ValueAnimator animation)
        {
            OnUpdate?.Invoke(animation);
        }
    }
}
