// Stand-in for Microsoft.AppCenter, Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes: records and sends nothing.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// Nothing is started: no analytics or crash reports leave the device.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
