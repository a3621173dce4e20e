/*
 * Gathers the tracked event names as constants, with RUN_ and STEP_ pairs so run and step screens
 * report the same action under separate names. Because the fields are const, their texts are
 * compiled into every caller, and a changed text reaches a caller only when that caller is
 * rebuilt.
 */
namespace XrayCore.Core.Services.Interface.Tracking
{
    /// <summary>
    /// Names of the tracked events.
    /// </summary>
    public static class Event
    {
        public const string RUN_CREATE_DEFECT = "Run Create Defect";
        public const string RUN_CREATE_EVIDENCE = "Run Create Evidence";
        public const string RUN_DELETE_EVIDENCE = "Run Delete Evidence";
        public const string RUN_STATUS_CHANGE = "Run Status Change";
        public const string RUN_UPDATE_COMMENT = "Run Update Comment";
        public const string SEARCH = "Search";
        public const string STEP_CREATE_DEFECT = "Step Create Defect";
        public const string STEP_CREATE_EVIDENCE = "Step Create Evidence";
        public const string STEP_DELETE_EVIDENCE = "Step Delete Evidence";
        public const string STEP_STATUS_CHANGE = "Step Status Change";
        public const string STEP_UPDATE_COMMENT = "Step Update Comment";
    }
}
