// Stand-in for Xamarin.Essentials Browser: records each page the app asks to open, for the device program to show.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        /// <summary>
        /// Every URI asked to open, in order.
        /// </summary>
        public static readonly List<Uri> Opened = new List<Uri>();

        /// <summary>
        /// Raised for each URI asked to open.
        /// </summary>
        public static event Action<Uri> Opening;

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            var target = new Uri(uri);
            lock (Opened)
                Opened.Add(target);
            Opening?.Invoke(target);
            return Task.CompletedTask;
        }
    }
}
