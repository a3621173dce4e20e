/*
 * Counts activities that are started but not yet stopped. It raises a foreground event when the
 * count rises to one and a background event when it falls to zero. Neither event fires when the
 * stop came from a configuration change. Of the lifecycle callbacks, only Started and Stopped do
 * any work.
 */
namespace Xray.Droid
{
    using Android.App;
    using Android.OS;
    using System;
    using System.Linq;

    internal class ActivityLifecycleListener : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        private int activityStackCount;
        /// <summary>
        /// This flag is set on every stop. It also gates the next start, so the stop-then-start
        /// pair of a rotation raises no events.
        /// </summary>
        private bool orientationChange;
        private EventHandler<ApplicaitonEvent> onApplicationEvent;

        internal enum ApplicaitonEvent
        {
            OnForeground,
            OnBackground
        };

        public event EventHandler<ApplicaitonEvent> OnApplicationEvent
        {
            add
            {
                // The same delegate is added only once, so each handler runs at most once per
                // event.
                if (this.onApplicationEvent == null || !this.onApplicationEvent.GetInvocationList().Contains(value))
                {
                    this.onApplicationEvent += value;
                }
            }

            remove
            {
                this.onApplicationEvent -= value;
            }
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            // Example: the count goes from 0 to 1 after a real return to the app, which raises
            // OnForeground. After a rotation the flag is still true, so nothing fires.
            if (++this.activityStackCount == 1 && !this.orientationChange)
            {
                this.onApplicationEvent?.Invoke(activity, ApplicaitonEvent.OnForeground);
            }
        }

        public void OnActivityStopped(Activity activity)
        {
            this.orientationChange = activity.IsChangingConfigurations;

            // The flag is read before the decrement is checked. A configuration-change stop that
            // drops the count from 1 to 0 does not report the app as backgrounded.
            if (--this.activityStackCount == 0 && !this.orientationChange)
            {
                this.onApplicationEvent?.Invoke(activity, ApplicaitonEvent.OnBackground);
            }
        }
    }
}
