// Stand-in for Xamarin.Essentials MainThread: hands actions to the dispatcher the Android host sets.
using System;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        /// <summary>
        /// Posts an action to the main (UI) thread's queue. The Android host sets it to its main
        /// looper's post; while it is unset, actions run at once on the calling thread.
        /// </summary>
        public static Action<Action> Dispatcher { get; set; }

        public static void BeginInvokeOnMainThread(Action action)
        {
            var dispatcher = Dispatcher;
            if (dispatcher != null)
                dispatcher(action);
            else
                action();
        }
    }
}
