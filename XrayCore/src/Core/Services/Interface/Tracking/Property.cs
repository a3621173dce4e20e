/*
 * Gathers the names of the values attached to tracked events. Most of them pair with an Event
 * entry, for runs and steps alike: counts of status, comment and evidence changes, and one name
 * for each defect action (simple defect, new sub-task, added sub-task). As const fields, their
 * texts are compiled into calling code, so a changed text reaches callers only when they are
 * rebuilt.
 */
namespace XrayCore.Core.Services.Interface.Tracking
{
    /// <summary>
    /// Names of the properties that tracked events carry.
    /// </summary>
    public static class Property
    {
        /// <summary>
        /// The only name here without a RUN_ or STEP_ counterpart besides SEARCH_COUNTER and
        /// UPLOADED_STATUS.
        /// </summary>
        public const string JIRA_URL = "Jira Url";
        public const string RUN_COMMENT_CHANGE_COUNT = "Run Comment Change Count";
        public const string RUN_DEFECT_CREATE_ADD_SUBTASK = "Run Defect Create Add Subtask";
        public const string RUN_DEFECT_CREATE_SIMPLE = "Run Defect Create Simple";
        public const string RUN_DEFECT_CREATE_SUBTASK = "Run Defect Create Subtask";
        public const string RUN_EVIDENCE_CREATE_COUNT = "Run Evidence Create Count";
        public const string RUN_EVIDENCE_DELETE_COUNT = "Run Evidence Delete Count";
        public const string RUN_STATUS_COUNT = "Run Status Count";
        public const string SEARCH_COUNTER = "Search Counter";
        public const string STEP_COMMENT_CHANGE_COUNT = "Step Comment Change Count";
        public const string STEP_DEFECT_CREATE_ADD_SUBTASK = "Step Defect Create Add Subtask";
        public const string STEP_DEFECT_CREATE_SIMPLE = "Step Defect Create Simple";
        public const string STEP_DEFECT_CREATE_SUBTASK = "Step Defect Create Subtask";
        public const string STEP_EVIDENCE_CREATE_COUNT = "Step Evidence Create Count";
        public const string STEP_EVIDENCE_DELETE_COUNT = "Step Evidence Delete Count";
        public const string STEP_STATUS_COUNT = "Step Status Count";
        public const string UPLOADED_STATUS = "Uploaded Status";
    }
}
