/*
 * Holds a fixed set of public string keys, each a static readonly field whose value is its own
 * name spelled identically: Yes holds "Yes" and Error_HttpCode_404_Title holds
 * "Error_HttpCode_404_Title". Field names are unique and every value equals its name, so no two
 * fields share a value, and nameof(LC.Open) gives the same text as LC.Open. The fields are grouped
 * by name prefix into general words, entity names, status keys, error Title and Message pairs, and
 * prefixed groups such as Login_, TabBar_, TestRunDetails_ and Filter_Settings_. Nothing in the
 * class reads or transforms the strings; it only supplies them.
 */
namespace XrayCore.Core.Services.Implementations.Localization
{
    /// <summary>
    /// The class is static, so it has no instances, and its fields are set by the type initializer.
    /// Because they are readonly rather than const, they cannot appear in switch case labels or
    /// attribute arguments. Their values are read at run time instead of being copied into other
    /// assemblies at compile time.
    /// </summary>
    public static class LC
    {

        /// <summary>
        /// Yes through Logout are generic entries with no prefix, and each value is the bare word,
        /// so adding one means writing the same identifier twice, once as the name and once as the
        /// string.
        /// </summary>
        public static readonly string Yes = "Yes";
        public static readonly string No = "No";
        public static readonly string Ok = "Ok";
        public static readonly string Open = "Open";
        public static readonly string Close = "Close";
        public static readonly string Delete = "Delete";
        public static readonly string Save = "Save";
        public static readonly string Cancel = "Cancel";
        public static readonly string Select = "Select";
        public static readonly string Done = "Done";
        public static readonly string Clear = "Clear";
        public static readonly string Next = "Next";
        public static readonly string Error = "Error";
        public static readonly string Search = "Search";
        /// <summary>
        /// The value keeps the underscore exactly as the name does, following the same rule as
        /// every other field.
        /// </summary>
        public static readonly string No_Description = "No_Description";
        public static readonly string Retry = "Retry";
        public static readonly string Logout = "Logout";

        /// <summary>
        /// There are six entity names, Project through TestRun, and each has a matching _Short
        /// field below in the same order, so adding an entity keeps the two lists aligned only if
        /// both fields are added.
        /// </summary>
        public static readonly string Project = "Project";
        public static readonly string ProjectVersion = "ProjectVersion";
        public static readonly string TestPlan = "TestPlan";
        public static readonly string TestExecution = "TestExecution";
        public static readonly string Test = "Test";
        public static readonly string TestRun = "TestRun";

        /// <summary>
        /// The _Short variants mirror the six names above one for one, with the suffix included in
        /// the value; for example, Test_Short holds "Test_Short", not "Test".
        /// </summary>
        public static readonly string Project_Short = "Project_Short";
        public static readonly string ProjectVersion_Short = "ProjectVersion_Short";
        public static readonly string TestPlan_Short = "TestPlan_Short";
        public static readonly string TestExecution_Short = "TestExecution_Short";
        public static readonly string Test_Short = "Test_Short";
        public static readonly string TestRun_Short = "TestRun_Short";


        /// <summary>
        /// Issue resolution has four states, ALL, Pending, Resolved and Unresolved, and each has a
        /// Description_ twin below; a new state keeps the pairs complete only if both fields are
        /// added.
        /// </summary>
        public static readonly string Issue_Resolution_ALL = "Issue_Resolution_ALL";
        public static readonly string Issue_Resolution_Pending = "Issue_Resolution_Pending";
        public static readonly string Issue_Resolution_Resolved = "Issue_Resolution_Resolved";
        public static readonly string Issue_Resolution_Unresolved = "Issue_Resolution_Unresolved";
        /// <summary>
        /// These keys insert Description_ after Issue_Resolution_, so the state name stays the last
        /// segment; for example, Issue_Resolution_Description_Pending pairs with
        /// Issue_Resolution_Pending.
        /// </summary>
        public static readonly string Issue_Resolution_Description_ALL = "Issue_Resolution_Description_ALL";
        public static readonly string Issue_Resolution_Description_Pending = "Issue_Resolution_Description_Pending";
        public static readonly string Issue_Resolution_Description_Resolved = "Issue_Resolution_Description_Resolved";
        public static readonly string Issue_Resolution_Description_Unresolved = "Issue_Resolution_Description_Unresolved";

        /// <summary>
        /// Run status mirrors the issue resolution layout but has three states, ALL, Pending and
        /// Resolved, with no Unresolved entry.
        /// </summary>
        public static readonly string Run_Status_ALL = "Run_Status_ALL";
        public static readonly string Run_Status_Pending = "Run_Status_Pending";
        public static readonly string Run_Status_Resolved = "Run_Status_Resolved";
        /// <summary>
        /// Each Description_ key pairs with the status key that has the same final segment.
        /// </summary>
        public static readonly string Run_Status_Description_ALL = "Run_Status_Description_ALL";
        public static readonly string Run_Status_Description_Pending = "Run_Status_Description_Pending";
        public static readonly string Run_Status_Description_Resolved = "Run_Status_Description_Resolved";

        /// <summary>
        /// Error keys come as Title and Message pairs that share the text between Error_ and the
        /// suffix, for example Error_Generic_Title and Error_Generic_Message. The name and value
        /// agree letter for letter, so a change to one must be made to the other.
        /// </summary>
        public static readonly string Error_Conectivity_Title = "Error_Conectivity_Title";
        public static readonly string Error_Conectivity_Message = "Error_Conectivity_Message";
        public static readonly string Error_Generic_Title = "Error_Generic_Title";
        public static readonly string Error_Generic_Message = "Error_Generic_Message";
        /// <summary>
        /// Six HTTP status codes have pairs, in the order 500, 502, 404, 400, 403 and 401. The code
        /// sits between HttpCode_ and the suffix, so a pair for another code would take the form
        /// Error_HttpCode_&lt;code&gt;_Title and Error_HttpCode_&lt;code&gt;_Message.
        /// </summary>
        public static readonly string Error_HttpCode_500_Title = "Error_HttpCode_500_Title";
        public static readonly string Error_HttpCode_500_Message = "Error_HttpCode_500_Message";
        public static readonly string Error_HttpCode_502_Title = "Error_HttpCode_502_Title";
        public static readonly string Error_HttpCode_502_Message = "Error_HttpCode_502_Message";
        public static readonly string Error_HttpCode_404_Title = "Error_HttpCode_404_Title";
        public static readonly string Error_HttpCode_404_Message = "Error_HttpCode_404_Message";
        public static readonly string Error_HttpCode_400_Title = "Error_HttpCode_400_Title";
        public static readonly string Error_HttpCode_400_Message = "Error_HttpCode_400_Message";
        public static readonly string Error_HttpCode_403_Title = "Error_HttpCode_403_Title";
        public static readonly string Error_HttpCode_403_Message = "Error_HttpCode_403_Message";
        public static readonly string Error_HttpCode_401_Title = "Error_HttpCode_401_Title";
        public static readonly string Error_HttpCode_401_Message = "Error_HttpCode_401_Message";
        /// <summary>
        /// The remaining five error pairs, Add_Defect, Xray_Licence, Xray_Version, Xray_Install and
        /// Invalid_Project, use the same Title and Message suffixes, bringing the error group to
        /// thirteen pairs.
        /// </summary>
        public static readonly string Error_Add_Defect_Title = "Error_Add_Defect_Title";
        public static readonly string Error_Add_Defect_Message = "Error_Add_Defect_Message";
        public static readonly string Error_Xray_Licence_Title = "Error_Xray_Licence_Title";
        public static readonly string Error_Xray_Licence_Message = "Error_Xray_Licence_Message";
        public static readonly string Error_Xray_Version_Title = "Error_Xray_Version_Title";
        public static readonly string Error_Xray_Version_Message = "Error_Xray_Version_Message";
        public static readonly string Error_Xray_Install_Title = "Error_Xray_Install_Title";
        public static readonly string Error_Xray_Install_Message = "Error_Xray_Install_Message";
        public static readonly string Error_Invalid_Project_Title = "Error_Invalid_Project_Title";
        public static readonly string Error_Invalid_Project_Message = "Error_Invalid_Project_Message";



        /// <summary>
        /// There are seven Login_ keys; unlike the error group, they do not come in pairs and each
        /// one stands alone.
        /// </summary>
        public static readonly string Login_ServerEndpointTitle = "Login_ServerEndpointTitle";
        public static readonly string Login_ServerEndpointHint = "Login_ServerEndpointHint";
        public static readonly string Login_LogoTitle = "Login_LogoTitle";
        public static readonly string Login_CloudOptionText = "Login_CloudOptionText";
        public static readonly string Login_ServerOptionText = "Login_ServerOptionText";
        public static readonly string Login_SignInText = "Login_SignInText";
        public static readonly string Login_InstanceError = "Login_InstanceError";


        /// <summary>
        /// The ModeSelector_ keys pair a welcome title and subtitle with one text per mode, Manager
        /// and Tester, whose bare words are defined just below.
        /// </summary>
        public static readonly string ModeSelector_WelcomeTitle = "ModeSelector_WelcomeTitle";
        public static readonly string ModeSelector_WelcomeSubTitle = "ModeSelector_WelcomeSubTitle";
        public static readonly string ModeSelector_ManagerText = "ModeSelector_ManagerText";
        public static readonly string ModeSelector_TesterText = "ModeSelector_TesterText";

        /// <summary>
        /// Tester and Manager carry no prefix, like the general words at the top, so their values
        /// are the bare words.
        /// </summary>
        public static readonly string Tester = "Tester";
        public static readonly string Manager = "Manager";

        /// <summary>
        /// The warning keys put Title in the middle of the name rather than ending with _Title, so
        /// they do not follow the error suffix pattern; the full name is still the value.
        /// </summary>
        public static readonly string ModeSelector_Warning_Title_SelectionNotAvailable = "ModeSelector_Warning_Title_SelectionNotAvailable";
        public static readonly string ModeSelector_Warning_ManagerNotAvailable = "ModeSelector_Warning_ManagerNotAvailable";
        /// <summary>
        /// The Listing_ keys split on Version and Plan: the version description exists separately
        /// for Tester and Manager, while the plan description has only one entry.
        /// </summary>
        public static readonly string Listing_Version_No_Selection = "Listing_Version_No_Selection";
        public static readonly string Listing_Plan_No_Selection = "Listing_Plan_No_Selection";
        public static readonly string Listing_Version_Tester_No_Selection_Description = "Listing_Version_Tester_No_Selection_Description";
        public static readonly string Listing_Version_Manager_No_Selection_Description = "Listing_Version_Manager_No_Selection_Description";
        public static readonly string Listing_Plan_No_Selection_Description = "Listing_Plan_No_Selection_Description";


        /// <summary>
        /// Most TabBar_ keys use Title_ followed by a section name; TabBar_Test_Progress is the
        /// exception and has no Title_ segment.
        /// </summary>
        public static readonly string TabBar_Title_Reports = "TabBar_Title_Reports";
        public static readonly string TabBar_Title_Projects = "TabBar_Title_Projects";
        public static readonly string TabBar_Title_Tests = "TabBar_Title_Tests";
        public static readonly string TabBar_Title_TestRuns = "TabBar_Title_TestRuns";
        public static readonly string TabBar_Title_User = "TabBar_Title_User";
        public static readonly string TabBar_Title_Coverage = "TabBar_Title_Coverage";
        public static readonly string TabBar_Test_Progress = "TabBar_Test_Progress";

        /// <summary>
        /// Testing and Defects are set apart by a blank line but follow the same TabBar_Title_
        /// form.
        /// </summary>
        public static readonly string TabBar_Title_Testing = "TabBar_Title_Testing";
        public static readonly string TabBar_Title_Defects = "TabBar_Title_Defects";


        /// <summary>
        /// The Home entries split into Tester_Home and Manager_Home, and the SubTab segments nest a
        /// further name under Coverage or Home.
        /// </summary>
        public static readonly string Tab_Title_Projects = "Tab_Title_Projects";
        public static readonly string Tab_Title_Tester_Home = "Tab_Title_Tester_Home";
        public static readonly string Tab_Title_Manager_Home = "Tab_Title_Manager_Home";
        public static readonly string Tab_Title_ProjectVersions = "Tab_Title_ProjectVersions";
        public static readonly string Tab_Title_TestPlans = "Tab_Title_TestPlans";
        public static readonly string Tab_Title_Executions = "Tab_Title_Executions";
        public static readonly string Tab_Title_TestRuns = "Tab_Title_TestRuns";
        public static readonly string Tab_Title_User_TestRuns = "Tab_Title_User_TestRuns";
        public static readonly string Tab_Title_Coverage_SubTab_Favorites = "Tab_Title_Coverage_SubTab_Favorites";
        public static readonly string Tab_Title_Home_SubTab_Pending = "Tab_Title_Home_SubTab_Pending";
        public static readonly string Tab_Title_Home_SubTab_Resolved = "Tab_Title_Home_SubTab_Resolved";

        /// <summary>
        /// The Execution and Runs sub-tabs each have a Pending and a Resolved title, the two states
        /// that appear in both the issue and run status groups above besides ALL.
        /// </summary>
        public static readonly string SubTab_Execution_Title_Pending = "SubTab_Execution_Title_Pending";
        public static readonly string SubTab_Execution_Title_Resolved = "SubTab_Execution_Title_Resolved";

        public static readonly string SubTab_Runs_Title_Pending = "SubTab_Runs_Title_Pending";
        public static readonly string SubTab_Runs_Title_Resolved = "SubTab_Runs_Title_Resolved";

        /// <summary>
        /// The empty messages for sub-tabs come in the same Pending and Resolved pair, with no ALL
        /// or Unresolved entry.
        /// </summary>
        public static readonly string SubTab_Empty_Message_Pending = "SubTab_Empty_Message_Pending";
        public static readonly string SubTab_Empty_Message_Resolved = "SubTab_Empty_Message_Resolved";
        
        /// <summary>
        /// The search hints cover six list kinds, each named in the plural.
        /// </summary>
        public static readonly string Tab_Search_Hint_Projects = "Tab_Search_Hint_Projects";
        public static readonly string Tab_Search_Hint_ProjectVersions = "Tab_Search_Hint_ProjectVersions";
        public static readonly string Tab_Search_Hint_TestPlans = "Tab_Search_Hint_TestPlans";
        public static readonly string Tab_Search_Hint_Executions = "Tab_Search_Hint_Executions";
        public static readonly string Tab_Search_Hint_TestRuns = "Tab_Search_Hint_TestRuns";
        public static readonly string Tab_Search_Hint_Tests = "Tab_Search_Hint_Tests";

        /// <summary>
        /// There are seven keys here against six search hints: Project is singular where the hint
        /// uses Projects, and Favorites has no hint counterpart, so the two groups do not line up
        /// name for name.
        /// </summary>
        public static readonly string Tab_Empty_Message_Project = "Tab_Empty_Message_Project";
        public static readonly string Tab_Empty_Message_ProjectVersions = "Tab_Empty_Message_ProjectVersions";
        public static readonly string Tab_Empty_Message_TestPlans = "Tab_Empty_Message_TestPlans";
        public static readonly string Tab_Empty_Message_Executions = "Tab_Empty_Message_Executions";
        public static readonly string Tab_Empty_Message_TestRuns = "Tab_Empty_Message_TestRuns";
        public static readonly string Tab_Empty_Message_Favorites = "Tab_Empty_Message_Favorites";
        public static readonly string Tab_Empty_Message_Tests = "Tab_Empty_Message_Tests";


        /// <summary>
        /// The UserProfile_ group has eight standalone entries, from the title to the application
        /// long name, and none of them are paired.
        /// </summary>
        public static readonly string UserProfile_Title = "UserProfile_Title";
        public static readonly string UserProfile_About = "UserProfile_About";
        public static readonly string UserProfile_Terms = "UserProfile_Terms";
        public static readonly string UserProfile_Support = "UserProfile_Support";
        public static readonly string UserProfile_SendFeedback = "UserProfile_SendFeedback";
        public static readonly string UserProfile_SendRateUs = "UserProfile_SendRateUs";
        public static readonly string UserProfile_SignOut = "UserProfile_SignOut";
        public static readonly string UserProfile_ApplicationLongName = "UserProfile_ApplicationLongName";

        /// <summary>
        /// The RequestException_ group has eight standalone entries; WrongCredentials and
        /// WrongUserCredentials are separate fields with different values, so they are distinct
        /// keys.
        /// </summary>
        public static readonly string RequestException_EndpointNotRechable = "RequestException_EndpointNotRechable";
        public static readonly string RequestException_NoInternetConnection = "RequestException_NoInternetConnection";
        public static readonly string RequestException_MalformedURI = "RequestException_MalformedURI";
        public static readonly string RequestException_GenericError = "RequestException_GenericError";
        public static readonly string RequestException_WrongCredentials = "RequestException_WrongCredentials";
        public static readonly string RequestException_NoDataReceived = "RequestException_NoDataReceived";
        public static readonly string RequestException_WrongUserCredentials = "RequestException_WrongUserCredentials";
        public static readonly string RequestException_RequestFailed = "RequestException_RequestFailed";


        /// <summary>
        /// TestRunDetails_ is the largest prefix group and runs through the create-defect picker;
        /// most section keys end in _Title, while the three Header keys end in _Header.
        /// </summary>
        public static readonly string TestRunDetails_Title_Header = "TestRunDetails_Title_Header";
        public static readonly string TestRunDetails_SubTitle_Header = "TestRunDetails_SubTitle_Header";
        public static readonly string TestRunDetails_Display_Only_Warning = "TestRunDetails_Display_Only_Warning";
        public static readonly string TestRunDetails_Summary_Title = "TestRunDetails_Summary_Title";
        public static readonly string TestRunDetails_Description_Title = "TestRunDetails_Description_Title";
        public static readonly string TestRunDetails_Definition_Title = "TestRunDetails_Definition_Title";
        public static readonly string TestRunDetails_PreConditions_Title = "TestRunDetails_PreConditions_Title";
        public static readonly string TestRunDetails_TestSteps_Title = "TestRunDetails_TestSteps_Title";
        public static readonly string TestRunDetails_Evidences_Title = "TestRunDetails_Evidences_Title";
        public static readonly string TestRunDetails_Defects_Title = "TestRunDetails_Defects_Title";
        public static readonly string TestRunDetails_Comment_Title = "TestRunDetails_Comment_Title";
        /// <summary>
        /// The comment delete confirmation uses the Title and Message pairing seen in the error
        /// group.
        /// </summary>
        public static readonly string TestRunDetails_Comment_Delete_Confirm_Title = "TestRunDetails_Comment_Delete_Confirm_Title";
        public static readonly string TestRunDetails_Comment_Delete_Confirm_Message = "TestRunDetails_Comment_Delete_Confirm_Message";
        /// <summary>
        /// The three No_*_Message keys cover steps, preconditions and description; they stay under
        /// TestRunDetails_ and do not share the Tab_Empty_Message_ prefix.
        /// </summary>
        public static readonly string TestRunDetails_No_Steps_Message = "TestRunDetails_No_Steps_Message";
        public static readonly string TestRunDetails_No_PreConditions_Message = "TestRunDetails_No_PreConditions_Message";
        public static readonly string TestRunDetails_No_Description_Message = "TestRunDetails_No_Description_Message";
        public static readonly string TestRunDetails_Status_Header = "TestRunDetails_Status_Header";
        /// <summary>
        /// The Add_ titles cover comment, evidence and defect, with one key each.
        /// </summary>
        public static readonly string TestRunDetails_Add_Comment_Title = "TestRunDetails_Add_Comment_Title";
        public static readonly string TestRunDetails_Add_Evidence_Title = "TestRunDetails_Add_Evidence_Title";
        public static readonly string TestRunDetails_Add_Defect_Title = "TestRunDetails_Add_Defect_Title";

        /// <summary>
        /// The run and the step each have their own change-status key; as everywhere else, the
        /// value repeats the field name character for character, including its final segment.
        /// </summary>
        public static readonly string TestRunDetails_Change_Run_Status_Tile = "TestRunDetails_Change_Run_Status_Tile";
        public static readonly string TestRunDetails_Change_Step_Status_Tile = "TestRunDetails_Change_Step_Status_Tile";

        /// <summary>
        /// The file source picker has one title plus one text per source, camera, library and
        /// document, making three source texts.
        /// </summary>
        public static readonly string TestRunDetails_File_Source_Picker_Title = "TestRunDetails_File_Source_Picker_Title";
        public static readonly string TestRunDetails_File_Source_Picker_Camera_Text = "TestRunDetails_File_Source_Picker_Camera_Text";
        public static readonly string TestRunDetails_File_Source_Picker_Library_Text = "TestRunDetails_File_Source_Picker_Library_Text";
        public static readonly string TestRunDetails_File_Source_Picker_Document_Text = "TestRunDetails_File_Source_Picker_Document_Text";

        /// <summary>
        /// Deleting evidences has two Title and Message pairs, one for the confirmation and one for
        /// the error case, while adding evidences below has only the error pair.
        /// </summary>
        public static readonly string TestRunDetails_Delete_Evidences_Title = "TestRunDetails_Delete_Evidences_Title";
        public static readonly string TestRunDetails_Delete_Evidences_Message = "TestRunDetails_Delete_Evidences_Message";
        public static readonly string TestRunDetails_Delete_Evidences_Error_Title = "TestRunDetails_Delete_Evidences_Error_Title";
        public static readonly string TestRunDetails_Delete_Evidences_Error_Message = "TestRunDetails_Delete_Evidences_Error_Message";

        public static readonly string TestRunDetails_Add_Evidences_Error_Title = "TestRunDetails_Add_Evidences_Error_Title";
        public static readonly string TestRunDetails_Add_Evidences_Error_Message = "TestRunDetails_Add_Evidences_Error_Message";



        /// <summary>
        /// The picker offers three option texts under one title: create defect, create sub-task and
        /// add sub-task.
        /// </summary>
        public static readonly string TestRunDetails_CreateDefect_Picker_Title = "TestRunDetails_CreateDefect_Picker_Title";
        public static readonly string TestRunDetails_CreateDefect_Picker_Create_Defect_Text = "TestRunDetails_CreateDefect_Picker_Create_Defect_Text";
        public static readonly string TestRunDetails_CreateDefect_Picker_Create_Sub_Task_Text = "TestRunDetails_CreateDefect_Picker_Create_Sub_Task_Text";
        public static readonly string TestRunDetails_CreateDefect_Picker_Add_Sub_Task_Text = "TestRunDetails_CreateDefect_Picker_Add_Sub_Task_Text";



        /// <summary>
        /// TestRun_CreateDefect_ drops the Details part of the prefix used above, so these keys
        /// start with TestRun_ and not TestRunDetails_.
        /// </summary>
        public static readonly string TestRun_CreateDefect_Title_Defect = "TestRun_CreateDefect_Title_Defect";
        public static readonly string TestRun_CreateDefect_Title_SubTask = "TestRun_CreateDefect_Title_SubTask";

        /// <summary>
        /// Together with the two title keys above, Defect, SubTask and AddSubTask match the three
        /// picker options one for one.
        /// </summary>
        public static readonly string TestRun_CreateDefect_Title_AddSubTask = "TestRun_CreateDefect_Title_AddSubTask";
        public static readonly string TestRun_CreateDefect_Create = "TestRun_CreateDefect_Create";
        /// <summary>
        /// The field keys follow as _Title entries, with _Hint companions only for summary and
        /// description.
        /// </summary>
        public static readonly string TestRun_CreateDefect_IssueType_Title = "TestRun_CreateDefect_IssueType_Title";
        public static readonly string TestRun_CreateDefect_Project_Title = "TestRun_CreateDefect_Project_Title";
        public static readonly string TestRun_CreateDefect_Summary_Title = "TestRun_CreateDefect_Summary_Title";
        public static readonly string TestRun_CreateDefect_Summary_Hint = "TestRun_CreateDefect_Summary_Hint";
        public static readonly string TestRun_CreateDefect_Description_Title = "TestRun_CreateDefect_Description_Title";
        public static readonly string TestRun_CreateDefect_Description_Hint = "TestRun_CreateDefect_Description_Hint";
        public static readonly string TestRun_CreateDefect_Priority_Title = "TestRun_CreateDefect_Priority_Title";
        public static readonly string TestRun_CreateDefect_FixVersion_Title = "TestRun_CreateDefect_FixVersion_Title";
        /// <summary>
        /// FixVersion_None, Assignee_Automatic and Reporter_Me are extra keys, each placed right
        /// after the title key of the field whose segment it shares.
        /// </summary>
        public static readonly string TestRun_CreateDefect_FixVersion_None = "TestRun_CreateDefect_FixVersion_None";
        public static readonly string TestRun_CreateDefect_Assignee_Title = "TestRun_CreateDefect_Assignee_Title";
        public static readonly string TestRun_CreateDefect_Assignee_Automatic = "TestRun_CreateDefect_Assignee_Automatic";
        public static readonly string TestRun_CreateDefect_Reporter_Title = "TestRun_CreateDefect_Reporter_Title";
        public static readonly string TestRun_CreateDefect_Reporter_Me = "TestRun_CreateDefect_Reporter_Me";
        /// <summary>
        /// The create-defect error keeps the Title and Message pairing.
        /// </summary>
        public static readonly string TestRun_CreateDefect_Error_Title = "TestRun_CreateDefect_Error_Title";
        public static readonly string TestRun_CreateDefect_Error_Message = "TestRun_CreateDefect_Error_Message";


        /// <summary>
        /// The TestRun_Element_ group has two headers and four test type keys: Unknown, Manual,
        /// Generic and Cucumber.
        /// </summary>
        public static readonly string TestRun_Element_Test_Type_Header = "TestRun_Element_Test_Type_Header";
        public static readonly string TestRun_Element_Test_Version_Header = "TestRun_Element_Test_Version_Header";
        public static readonly string TestRun_Element_Test_Type_Unknown = "TestRun_Element_Test_Type_Unknown";
        public static readonly string TestRun_Element_Test_Type_Manual = "TestRun_Element_Test_Type_Manual";
        public static readonly string TestRun_Element_Test_Type_Generic = "TestRun_Element_Test_Type_Generic";
        public static readonly string TestRun_Element_Test_Type_Cucumber = "TestRun_Element_Test_Type_Cucumber";

        /// <summary>
        /// The TestStep_Title_ group has PreFix plus four section titles for step, data, expected
        /// results and attachments.
        /// </summary>
        public static readonly string TestStep_Title_PreFix = "TestStep_Title_PreFix";
        public static readonly string TestStep_Title_Step = "TestStep_Title_Step";
        public static readonly string TestStep_Title_Data = "TestStep_Title_Data";
        public static readonly string TestStep_Title_Expected_Results = "TestStep_Title_Expected_Results";
        public static readonly string TestStep_Title_Attachments = "TestStep_Title_Attachments";

        /// <summary>
        /// PreCondition_ and Defect_ below share the same three suffixes, Title_Description,
        /// Title_Summary and Title_Attachments, in the same order.
        /// </summary>
        public static readonly string PreCondition_Title_Description = "PreCondition_Title_Description";
        public static readonly string PreCondition_Title_Summary = "PreCondition_Title_Summary";
        public static readonly string PreCondition_Title_Attachments = "PreCondition_Title_Attachments";

        public static readonly string Defect_Title_Description = "Defect_Title_Description";
        public static readonly string Defect_Title_Summary = "Defect_Title_Summary";
        public static readonly string Defect_Title_Attachments = "Defect_Title_Attachments";


        /// <summary>
        /// PickIssue_Parent_ and AddSubTask_ below use one layout of Content_Title, Selection_Title
        /// and Empty_Content_Message; AddSubTask_ has no Parent_ segment.
        /// </summary>
        public static readonly string PickIssue_Parent_Content_Title = "PickIssue_Parent_Content_Title";
        public static readonly string PickIssue_Parent_Selection_Title = "PickIssue_Parent_Selection_Title";
        public static readonly string PickIssue_Parent_Empty_Content_Message = "PickIssue_Parent_Empty_Content_Message";



        public static readonly string AddSubTask_Content_Title = "AddSubTask_Content_Title";
        public static readonly string AddSubTask_Selection_Title = "AddSubTask_Selection_Title";
        public static readonly string AddSubTask_Empty_Content_Message = "AddSubTask_Empty_Content_Message";


        /// <summary>
        /// The coverage keys are two PreFix keys, an ExecutionCoverage_ subtitle PreFix, and
        /// messages for no details and for loading.
        /// </summary>
        public static readonly string Coverage_Title_PreFix = "Coverage_Title_PreFix";
        public static readonly string Coverage_SubTitle_PreFix = "Coverage_SubTitle_PreFix";
        public static readonly string ExecutionCoverage_SubTitle_PreFix = "ExecutionCoverage_SubTitle_PreFix";
        public static readonly string Coverage_NoDetails_Message = "Coverage_NoDetails_Message";
        public static readonly string Coverage_Loading_Message = "Coverage_Loading_Message";

        /// <summary>
        /// JiraIssue_ appears only once in this class, and no other field shares its prefix.
        /// </summary>
        public static readonly string JiraIssue_Coverage_Requriement_Status_Header = "JiraIssue_Coverage_Requriement_Status_Header";

        /// <summary>
        /// Content titles exist for test and run lists, while Reset and Apply below are single keys
        /// shared across lists rather than one per list.
        /// </summary>
        public static readonly string Filter_Test_List_Content_Title = "Filter_Test_List_Content_Title";
        public static readonly string Filter_Runs_List_Content_Title = "Filter_Runs_List_Content_Title";

        public static readonly string Filter_List_Content_Reset = "Filter_List_Content_Reset";
        public static readonly string Filter_List_Content_Apply = "Filter_List_Content_Apply";

        /// <summary>
        /// The ListFilter_Title_ keys cover plans, executions and runs, and the two keys after them
        /// name the assignee-only and show-all choices.
        /// </summary>
        public static readonly string ListFilter_Title_Plans = "ListFilter_Title_Plans";
        public static readonly string ListFilter_Title_Executions = "ListFilter_Title_Executions";
        public static readonly string ListFilter_Title_Runs = "ListFilter_Title_Runs";


        public static readonly string ListFilter_AssigneeOnly = "ListFilter_AssigneeOnly";
        public static readonly string ListFilter_ShowAll = "ListFilter_ShowAll";



        /// <summary>
        /// Filter_Settings_ keys all come in Title and ShortTitle pairs, nine pairs in all, so a
        /// new setting adds two fields.
        /// </summary>
        public static readonly string Filter_Settings_AssignToMe_Title = "Filter_Settings_AssignToMe_Title";
        public static readonly string Filter_Settings_AssignToMe_ShortTitle = "Filter_Settings_AssignToMe_ShortTitle";
        public static readonly string Filter_Settings_FixVersion_Title = "Filter_Settings_FixVersion_Title";
        public static readonly string Filter_Settings_FixVersion_ShortTitle = "Filter_Settings_FixVersion_ShortTitle";
        public static readonly string Filter_Settings_Resolution_Title = "Filter_Settings_Resolution_Title";
        public static readonly string Filter_Settings_Resolution_ShortTitle = "Filter_Settings_Resolution_ShortTitle";

        /// <summary>
        /// Issue status, issue type and test run status continue the same Title and ShortTitle
        /// pairing.
        /// </summary>
        public static readonly string Filter_Settings_IssueStatus_Title = "Filter_Settings_IssueStatus_Title";
        public static readonly string Filter_Settings_IssueStatus_ShortTitle = "Filter_Settings_IssueStatus_ShortTitle";
        public static readonly string Filter_Settings_IssueType_Title = "Filter_Settings_IssueType_Title";
        public static readonly string Filter_Settings_IssueType_ShortTitle = "Filter_Settings_IssueType_ShortTitle";
        public static readonly string Filter_Settings_TestRunStatus_Title = "Filter_Settings_TestRunStatus_Title";
        public static readonly string Filter_Settings_TestRunStatus_ShortTitle = "Filter_Settings_TestRunStatus_ShortTitle";

        /// <summary>
        /// The last three pairs close the class; Filter_Settings_Project_Title is a separate key
        /// from the bare Project entity key near the top, and the two values differ.
        /// </summary>
        public static readonly string Filter_Settings_TestExecOnly_Title = "Filter_Settings_TestExecOnly_Title";
        public static readonly string Filter_Settings_TestExecOnly_ShortTitle = "Filter_Settings_TestExecOnly_ShortTitle";
        public static readonly string Filter_Settings_TestPlanOnly_Title = "Filter_Settings_TestPlanOnly_Title";
        public static readonly string Filter_Settings_TestPlanOnly_ShortTitle = "Filter_Settings_TestPlanOnly_ShortTitle";
        public static readonly string Filter_Settings_Project_Title = "Filter_Settings_Project_Title";
        public static readonly string Filter_Settings_Project_ShortTitle = "Filter_Settings_Project_ShortTitle";

    }
}
