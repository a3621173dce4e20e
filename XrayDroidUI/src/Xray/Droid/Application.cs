/*
 * Sets up the Android process at startup: it listens to activity lifecycle events, initializes
 * current-activity tracking, builds the shared App and its dependency container, and initializes
 * tracking when the registered service is the Mixpanel implementation. Each time the app moves to
 * background, the resolved tracking service is flushed.
 */
using System;
using Android.OS;
using Autofac;
using Plugin.CurrentActivity;
using Xray.Droid.Services.Implementations.Tracking;
using Xray.Droid.Services.Registration;
using XrayCore;
using XrayCore.Core.Services.Interface.Tracking;

namespace Xray.Droid
{
    [Android.App.Application]
    public class Application : Android.App.Application
    {
        /// <summary>
        /// The Android runtime uses this constructor to create the managed instance from an
        /// existing Java reference.
        /// </summary>
        protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Assigned once during OnCreate, so it stays null until ApplicationSetup has built the
        /// app.
        /// </summary>
        public static App App { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();
            ApplicationSetup();
        }

        void ApplicationSetup()
        {
            var activityListener = new ActivityLifecycleListener();
            RegisterActivityLifecycleCallbacks(activityListener);
            activityListener.OnApplicationEvent += (activity, eventType) =>
            {
                // Only the background event triggers a flush, and every other event type is
                // ignored.
                if (eventType == ActivityLifecycleListener.ApplicaitonEvent.OnBackground)
                {
                    // The service is resolved from the container each time the event fires rather
                    // than being captured once.
                    App.Container.Resolve<ITrackingService>().Flush();
                }
            };
            // Init current activity tracking
            CrossCurrentActivity.Current.Init(this);

            // Setup App
            App = AppBuilder.CreateBuilder()
                            .CoreRegistration()
                            .ExternalRegistration(Registration.RegisterPlattformServices)
                            .CreateApp();
            // Initialize Services
            if (App.Container.Resolve<ITrackingService>() is MixpanelTrackingService trackingService)
            {
                // Initialize Tracking
                trackingService.InitializeService(this);
            }
        }
    }
}
