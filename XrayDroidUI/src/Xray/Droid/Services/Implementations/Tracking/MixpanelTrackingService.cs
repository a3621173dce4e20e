/*
 * Sends analytics to Mixpanel through the shared TrackingService base. InitializeService must run
 * first, because every other member uses the Mixpanel client it creates. Event and super-property
 * payloads arrive as Newtonsoft JObjects and are converted to Android JSONObjects before they are
 * handed to the SDK. Those calls run on the thread pool and swallow any exception, so tracking
 * never surfaces an error to the caller.
 */
using Android.Content;
using Mixpanel.Android.MpMetrics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.Json;
using System;
using System.Threading.Tasks;
using XrayCore.Core.Services.Implementations.Tracking;
using XrayCore.Core.Services.Interface.Business.User;

namespace Xray.Droid.Services.Implementations.Tracking
{
    public class MixpanelTrackingService : TrackingService
    {
        private MixpanelAPI Mixpanel;

        public void InitializeService(Context context)
        {
            Mixpanel = MixpanelAPI.GetInstance(context, AppConfiguration.MixpanelToken);
        }

        protected override string SetUserAlias(IUserService userService)
        {
            try
            {
                var email = userService.Email;
                var name = userService.Name;
                // Identification runs only when the email is non-blank; otherwise the current
                // distinct id is returned unchanged.
                if (!string.IsNullOrWhiteSpace(email))
                {
                    Mixpanel.Identify(Mixpanel.DistinctId);
                    Mixpanel.People.Identify(Mixpanel.DistinctId);
                    // The profile name is built from the distinct id, so an id of abc gives _xabc.
                    Mixpanel.People.Set("$name", "_x" + Mixpanel.DistinctId);
                    Mixpanel.Flush();
                }
            }
            catch (Exception ex)
            {
            }
            // This line is outside the try, so the distinct id is still returned when
            // identification failed.
            return Mixpanel.DistinctId;
        }

        protected override Task RegisterSuperProperties(JObject jsonObject)
        {
            return Task.Run(() =>
            {
                try
                {
                    var jobject = ToNativeObject(jsonObject);
                    Mixpanel.RegisterSuperProperties(jobject);
                }
                catch (Exception ex)
                {
                }
            });
        }

        protected override Task SetUserProperty(string propertie, string value)
        {
            return Task.Run(() =>
            {
                try
                {
                    Mixpanel.People.Set(propertie, value);
                }
                catch (Exception ex)
                {
                }
            });
        }

        protected override Task SendEvent(string eventId, JObject jsonObject)
        {
            return Task.Run(() =>
            {
                try
                {
                    var jobject = ToNativeObject(jsonObject);
                    Mixpanel.Track(eventId, jobject);
                }
                catch (Exception ex)
                {
                    // lets ignore errors in send events, the most important thing is send events we should not break user experience
                }
            });
        }

        private JSONObject ToNativeObject(JObject jsonObject)
        {
            // Converts by writing the JObject out as JSON text and then parsing that text into an
            // org.json JSONObject.
            return new JSONObject(jsonObject.ToString());
        }

        public override Task Flush()
        {
            Mixpanel.Flush();
            // Mixpanel.Flush is called synchronously, so the returned task is already complete.
            return Task.FromResult<object>(null);
        }
    }
}
