// Stand-in for Plugin.CurrentActivity: keeps the activity on screen, followed through the Application's activity lifecycle callbacks.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; }

        void Init(Application application);
    }

    public static class CrossCurrentActivity
    {
        static readonly ICurrentActivity current = new CurrentActivityImplementation();

        public static ICurrentActivity Current => current;

        class CurrentActivityImplementation : Java.Lang.Object, ICurrentActivity, Application.IActivityLifecycleCallbacks
        {
            /// <summary>
            /// The activity last created, started or resumed; null once it is destroyed.
            /// </summary>
            public Activity Activity { get; private set; }

            public void Init(Application application)
            {
                application.RegisterActivityLifecycleCallbacks(this);
            }

            public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
            {
                Activity = activity;
            }

            public void OnActivityStarted(Activity activity)
            {
                Activity = activity;
            }

            public void OnActivityResumed(Activity activity)
            {
                Activity = activity;
            }

            public void OnActivityPaused(Activity activity)
            {
            }

            public void OnActivityStopped(Activity activity)
            {
            }

            public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
            {
            }

            public void OnActivityDestroyed(Activity activity)
            {
                if (Activity == activity)
                    Activity = null;
            }
        }
    }
}
