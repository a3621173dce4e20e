// Stand-in for the Mixpanel Android binding (Mixpanel.Android.MpMetrics): keeps the user's distinct id, records and sends nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Org.Json;

namespace Mixpanel.Android.MpMetrics
{
    public class MixpanelAPI : Java.Lang.Object
    {
        static readonly Dictionary<string, MixpanelAPI> instances = new Dictionary<string, MixpanelAPI>();

        MixpanelAPI()
        {
            DistinctId = Guid.NewGuid().ToString();
            People = new PeopleImplementation();
        }

        /// <summary>
        /// One instance per project token.
        /// </summary>
        public static MixpanelAPI GetInstance(Context context, string token)
        {
            lock (instances)
            {
                if (!instances.TryGetValue(token ?? "", out var instance))
                    instances[token ?? ""] = instance = new MixpanelAPI();
                return instance;
            }
        }

        /// <summary>
        /// A random id made for this install until Identify replaces it.
        /// </summary>
        public string DistinctId { get; private set; }

        public IPeople People { get; }

        public void Identify(string distinctId)
        {
            DistinctId = distinctId;
        }

        public void RegisterSuperProperties(JSONObject superProperties)
        {
        }

        public void Track(string eventName, JSONObject properties)
        {
        }

        public void Flush()
        {
        }

        public interface IPeople
        {
            void Identify(string distinctId);

            void Set(string property, string value);
        }

        class PeopleImplementation : IPeople
        {
            public void Identify(string distinctId)
            {
            }

            public void Set(string property, string value)
            {
            }
        }
    }
}
