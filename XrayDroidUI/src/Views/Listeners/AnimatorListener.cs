/*
 * Adapts the four Android animator callbacks to optional C# delegates, so an animation listener
 * can be built from lambdas.
 */
using Android.Animation;
using Android.Runtime;
using Java.Lang;
using System;

namespace Xray.Droid.UI.Views.Listeners
{
    public class AnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        /// <summary>
        /// These are public mutable fields, so callbacks can be replaced after construction; any of
        /// them left null is simply skipped when the event fires.
        /// </summary>
        public Action<Animator> OnCancel;
        public Action<Animator> OnEnd;
        public Action<Animator> OnRepeat;
        public Action<Animator> OnStart;

        public AnimatorListener(Action<Animator> onCancel = null,
            Action<Animator> onEnd = null,
            Action<Animator> onRepeat = null,
            Action<Animator> onStart = null)
        {
            OnCancel = onCancel;
            OnEnd = onEnd;
            OnRepeat = onRepeat;
            OnStart = onStart;
        }

        public void OnAnimationCancel(Animator animation)
        {
            OnCancel?.Invoke(animation);
        }

        public void OnAnimationEnd(Animator animation)
        {
            OnEnd?.Invoke(animation);
        }

        public void OnAnimationRepeat(Animator animation)
        {
            OnRepeat?.Invoke(animation);
        }

        public void OnAnimationStart(Animator animation)
        {
            OnStart?.Invoke(animation);
        }
    }
}
