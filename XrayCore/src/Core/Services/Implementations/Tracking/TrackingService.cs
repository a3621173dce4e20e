/*
 * Provides the shared analytics logic that concrete trackers extend. Each public Track method
 * bumps a per-instance counter for its event kind and puts the new count, plus the status name for
 * status changes, into a JSON object. It then passes that object through SendData, which forwards
 * it to the subclass's SendEvent only while Enabled is true, so counters keep advancing even when
 * sending is off. Subclasses supply how aliases, user properties, super properties and events
 * reach their destination, and what Flush does. RegisterUserAlias and SetJiraInstance set identity
 * and the Jira URL separately from event tracking.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Interface.Business;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.Core.Services.Interface.Clossplat;
using XrayCore.Core.Services.Interface.Tracking;

using Newtonsoft.Json.Linq;

namespace XrayCore.Core.Services.Implementations.Tracking
{
    public abstract class TrackingService : ITrackingService
    {
        /// <summary>
        /// Integer counter, safe across threads, that starts at and resets to the value given at
        /// construction.
        /// </summary>
        internal class EventCounter
        {
            private readonly int defaultValue;

            public int Value { get; internal set; }

            private readonly object objLock = new object();

            public EventCounter(int defValue = 0)
            {
                Value = defaultValue = defValue;
            }

            public int Increment(int value = 1)
            {
                int val = 0;
                // The read, add and store happen under the lock and the result is captured there,
                // so two concurrent calls starting from Value 2 return 3 and 4 rather than both
                // returning 3.
                lock (objLock) { val = Value = Value + value; }
                return val;
            }


            public int Decrement(int value = 1)
            {
                int val = 0;
                // Locks the same way as Increment; with Value 3, Decrement(2) stores and returns
                // 1.
                lock (objLock) { val = Value = Value - value; }
                return val;
            }

            public int Reset()
            {
                // Returns the stored default directly rather than re-reading Value, which another
                // thread may already have changed after the lock was released.
                lock (objLock) { Value = defaultValue; }
                return defaultValue;
            }

        }

        /// <summary>
        /// Empty from construction until RegisterUserAlias stores whatever the subclass's
        /// SetUserAlias returns.
        /// </summary>
        protected string TrackingId;

        /// <summary>
        /// Resolved during construction, so the Autofac container must already be able to supply
        /// IAppConfiguration whenever any subclass is created.
        /// </summary>
        protected IAppConfiguration AppConfiguration = App.Container.Resolve<IAppConfiguration>();



        /// <summary>
        /// There is one counter per event kind, each starting at 0, so the first tracked event of a
        /// kind reports a count of "1"; counts live only in this instance.
        /// </summary>
        private EventCounter SearchCounter = new EventCounter();

        private EventCounter TestRunStatusUpdateCounter = new EventCounter();
        private EventCounter TestRunEvidenceCreateCounter = new EventCounter();
        private EventCounter TestRunEvidenceDeleteCounter = new EventCounter();
        private EventCounter TestRunDefectCounter = new EventCounter();
        private EventCounter TestRunSubTaskCounter = new EventCounter();
        private EventCounter TestRunAddSubTaskCounter = new EventCounter();
        private EventCounter TestRunCommentCounter = new EventCounter();

        private EventCounter RunStepStatusUpdateCounter = new EventCounter();
        private EventCounter RunStepEvidenceCreateCounter = new EventCounter();
        private EventCounter RunStepEvidenceDeleteCounter = new EventCounter();
        private EventCounter RunStepDefectCounter = new EventCounter();
        private EventCounter RunStepSubTaskCounter = new EventCounter();
        private EventCounter RunStepAddSubTaskCounter = new EventCounter();
        private EventCounter RunStepCommentCounter = new EventCounter();



        /// <summary>
        /// Read only in SendData; turning it off stops delivery but not counting.
        /// </summary>
        public bool Enabled = true;

        protected TrackingService()
        {
            TrackingId = string.Empty;
        }

        public void RegisterUserAlias()
        {
            // IUserService is resolved at call time, so the container must provide it whenever
            // this is called.
            IUserService userService = App.Container.Resolve<IUserService>();
            TrackingId = SetUserAlias(userService);
        }

        protected abstract string SetUserAlias(IUserService userService);
        protected abstract Task SetUserProperty(string propertie, string value);
        protected abstract Task RegisterSuperProperties(Newtonsoft.Json.Linq.JObject jsonObject);
        /// <summary>
        /// SendEvent is reached only through SendData, so every tracked event in this class is
        /// gated by Enabled.
        /// </summary>
        protected abstract Task SendEvent(string eventId, Newtonsoft.Json.Linq.JObject jsonObject);

        public async Task SetJiraInstance(JiraEnvironment environment)
        {
            // The endpoint is converted to a string and handed to the subclass's
            // RegisterSuperProperties rather than sent as an event, so it bypasses Enabled.
            JObject superProperties = new JObject(
                new JProperty(Property.JIRA_URL, environment.Endpoint.ToString())
            );
            await RegisterSuperProperties(superProperties);
        }

        public async Task TrackSearchEvent(string searchConstraint, Type listType, int totalResults)
        {
            // The count comes from Increment's return value, not from reading Value afterwards, so
            // concurrent searches each report their own number.
            int currentValue = SearchCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.SEARCH_COUNTER, currentValue.ToString())
            );

            await SendData(Event.SEARCH, eventProperties);
        }

        public async Task TrackUpdateTestStatusChangeEvent(TestRun testRun, TestStatus newStatus)
        {
            // Run-level and step-level status changes use separate counters and event ids, but
            // both send the status name under UPLOADED_STATUS.
            int currentValue = TestRunStatusUpdateCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.RUN_STATUS_COUNT, currentValue.ToString()),
                new JProperty(Property.UPLOADED_STATUS, newStatus.Name)
            );

            await SendData(Event.RUN_STATUS_CHANGE, eventProperties);
        }

        public async Task TrackUpdateTestStatusChangeEvent(RunStep runStep, TestStatus newStatus)
        {
            int currentValue = RunStepStatusUpdateCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.STEP_STATUS_COUNT, currentValue.ToString()),
                new JProperty(Property.UPLOADED_STATUS, newStatus.Name)
            );

            await SendData(Event.STEP_STATUS_CHANGE, eventProperties);
        }

        public async Task TrackCreateEvidenceEvent(TestRun testRun, string fileName, string contentType)
        {
            int currentValue = TestRunEvidenceCreateCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.RUN_EVIDENCE_CREATE_COUNT, currentValue.ToString())
            );


            await SendData(Event.RUN_CREATE_EVIDENCE, eventProperties);
        }

        public async Task TrackCreateEvidenceEvent(RunStep runStep, string fileName, string contentType)
        {
            int currentValue = RunStepEvidenceCreateCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.STEP_EVIDENCE_CREATE_COUNT, currentValue.ToString())
            );

            await SendData(Event.STEP_CREATE_EVIDENCE, eventProperties);
        }

        public async Task TrackDeleteEvidenceEvent(TestRun testRun, params RunFileAttachment[] deletedEvidences)
        {
            // The counter moves once per call, however many attachments are passed in
            // deletedEvidences.
            int currentValue = TestRunEvidenceDeleteCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.RUN_EVIDENCE_DELETE_COUNT, currentValue.ToString())
            );

            await SendData(Event.RUN_DELETE_EVIDENCE, eventProperties);
        }
        public async Task TrackDeleteEvidenceEvent(RunStep runStep, params RunFileAttachment[] deletedEvidences)
        {
            int currentValue = RunStepEvidenceDeleteCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.STEP_EVIDENCE_DELETE_COUNT, currentValue.ToString())
            );

            await SendData(Event.STEP_DELETE_EVIDENCE, eventProperties);
        }

        public async Task TrackCreateDefectEvent(DefectEventType eventType, TestRun testRun, IssueType defectType, IssuePriority defectPriority)
        {
            int currentValue = 0;
            JObject eventProperties = null;
            // An eventType outside these three cases leaves eventProperties null and no counter
            // moved, and SendData is still called with null properties.
            switch (eventType)
            {
                case DefectEventType.CreateDefect:
                    currentValue = TestRunDefectCounter.Increment();
                    eventProperties = new JObject(
                        new JProperty(Property.RUN_DEFECT_CREATE_SIMPLE, currentValue.ToString())
                    );
                    break;
                case DefectEventType.CreateSubTask:
                    currentValue = TestRunSubTaskCounter.Increment();
                    eventProperties = new JObject(
                        new JProperty(Property.RUN_DEFECT_CREATE_SUBTASK, currentValue.ToString())
                    );
                    break;
                case DefectEventType.AddSubTask:
                    currentValue = TestRunAddSubTaskCounter.Increment();
                    eventProperties = new JObject(
                        new JProperty(Property.RUN_DEFECT_CREATE_ADD_SUBTASK, currentValue.ToString())
                    );
                    break;
            }

            // All three defect kinds share one event id; only the property name tells them apart.
            await SendData(Event.RUN_CREATE_DEFECT, eventProperties);
        }

        public async Task TrackCreateDefectEvent(DefectEventType eventType, RunStep runStep, IssueType defectType, IssuePriority defectPriority)
        {

            int currentValue = 0;
            JObject eventProperties = null;
            // Follows the test-run overload but uses the step counters and STEP_ property names,
            // all sent as STEP_CREATE_DEFECT.
            switch (eventType)
            {
                case DefectEventType.CreateDefect:
                    currentValue = RunStepDefectCounter.Increment();
                    eventProperties = new JObject(
                        new JProperty(Property.STEP_DEFECT_CREATE_SIMPLE, currentValue.ToString())
                    );
                    break;
                case DefectEventType.CreateSubTask:
                    currentValue = RunStepSubTaskCounter.Increment();
                    eventProperties = new JObject(
                        new JProperty(Property.STEP_DEFECT_CREATE_SUBTASK, currentValue.ToString())
                    );
                    break;
                case DefectEventType.AddSubTask:
                    currentValue = RunStepAddSubTaskCounter.Increment();
                    eventProperties = new JObject(
                        new JProperty(Property.STEP_DEFECT_CREATE_ADD_SUBTASK, currentValue.ToString())
                    );
                    break;
            }

            await SendData(Event.STEP_CREATE_DEFECT, eventProperties);
        }

        public async Task TrackUpdateCommentEvent(TestRun testRun, string comment)
        {
            int currentValue = TestRunCommentCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.RUN_COMMENT_CHANGE_COUNT, currentValue.ToString())
            );

            await SendData(Event.RUN_UPDATE_COMMENT, eventProperties);
        }

        public async Task TrackUpdateCommentEvent(RunStep runStep, string comment)
        {
            int currentValue = RunStepCommentCounter.Increment();
            JObject eventProperties = new JObject(
                new JProperty(Property.STEP_COMMENT_CHANGE_COUNT, currentValue.ToString())
            );

            await SendData(Event.STEP_UPDATE_COMMENT, eventProperties);
        }

        /// <summary>
        /// Left entirely to the subclass; nothing in this class calls it.
        /// </summary>
        public abstract Task Flush();

        private async Task SendData(string eventId, JObject jsonObject)
        {
            // Enabled is checked when each event is sent, after its counter has already been
            // incremented.
            if (Enabled)
            {
                await SendEvent(eventId, jsonObject);
            }
        }

    }
}
