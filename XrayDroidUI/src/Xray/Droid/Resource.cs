/*
 * Maps names to fixed integers: the partial class Resource nests a partial class Id that holds 729
 * public int constants, with values from 2131230720 to 2131231448. There is no state and no code
 * to run, so call order does not matter; callers read a value as Resource.Id.name. Every member is
 * const, so the C# compiler copies the number into each place that uses it, and a changed value
 * reaches callers only when they are rebuilt. In the runs traced below, each value is one more
 * than the value of the name just before it in ordinal (character-code) order, not declaration
 * order. That order puts uppercase letters before digits? No: it puts digits before uppercase
 * letters, uppercase letters before the underscore, and the underscore before lowercase letters,
 * so line order and value order differ in several places.
 */
namespace Xray.Droid {
    public partial class Resource {
        
        public partial class Id {
            
            /// <summary>
            /// Holds 2131230726, one above SYM at 2131230725. The all-uppercase names ALT, CTRL,
            /// FUNCTION, META, SHIFT and SYM take 2131230720 through 2131230725, though they are
            /// declared further down among the lowercase names. Uppercase letters, codes 65 to 90,
            /// come before every lowercase letter in ordinal order, so these six sort first.
            /// action0 then comes before action_bar because the digit 0 (code 48) precedes the
            /// underscore (code 95).
            /// </summary>
            public const int action0 = 2131230726;
            
            /// <summary>
            /// Declared second but valued 2131230744, one above action_text at 2131230743. After
            /// the shared prefix action, the underscore (95) comes before s (115), so each action_
            /// name on the lines below takes a lower number than this one. Reordering these
            /// declarations in the source would not change any value here, because values are
            /// written as literals.
            /// </summary>
            public const int actions = 2131230744;
            
            /// <summary>
            /// The action_bar family runs from 2131230727 to 2131230733 in the same order as its
            /// declarations. These names differ only after a shared prefix, so source order and
            /// ordinal order agree. For example, action_bar_container (2131230729) precedes
            /// action_bar_root (2131230730) because c (99) is below r (114).
            /// </summary>
            public const int action_bar = 2131230727;
            
            public const int action_bar_activity_content = 2131230728;
            
            public const int action_bar_container = 2131230729;
            
            public const int action_bar_root = 2131230730;
            
            public const int action_bar_spinner = 2131230731;
            
            public const int action_bar_subtitle = 2131230732;
            
            public const int action_bar_title = 2131230733;
            
            /// <summary>
            /// Takes 2131230734, directly after action_bar_title at 2131230733. After the shared
            /// action_, the next characters are b (98) and c (99), and that single character
            /// decides the order.
            /// </summary>
            public const int action_container = 2131230734;
            
            public const int action_context_bar = 2131230735;
            
            public const int action_divider = 2131230736;
            
            public const int action_image = 2131230737;
            
            public const int action_menu_divider = 2131230738;
            
            public const int action_menu_presenter = 2131230739;
            
            public const int action_mode_bar = 2131230740;
            
            /// <summary>
            /// action_mode_bar is 2131230740 and action_mode_bar_stub is 2131230741: a name that is
            /// a prefix of a longer one sorts first. action_mode_close_button follows at 2131230742
            /// because b (98) precedes c (99) after action_mode_.
            /// </summary>
            public const int action_mode_bar_stub = 2131230741;
            
            public const int action_mode_close_button = 2131230742;
            
            public const int action_text = 2131230743;
            
            /// <summary>
            /// Lands at 2131230745, right after actions at 2131230744. actions and activity share
            /// act and i, then differ at the fifth character, where o (111) precedes v (118). So
            /// every activity_ name sorts above every action name.
            /// </summary>
            public const int activity_chooser_view_content = 2131230745;
            
            /// <summary>
            /// The ten activity_login_ names form the consecutive block 2131230746 to 2131230755,
            /// declared in value order. Within it, button_ (746) comes before constraint_ (747),
            /// edit_ (748), image_ (749 and 750), linear_ (751), progress_ (752), relative_ (753)
            /// and text_ (754 and 755), in order of their first letters.
            /// </summary>
            public const int activity_login_button_connect = 2131230746;
            
            public const int activity_login_constraint_layout_root = 2131230747;
            
            public const int activity_login_edit_text_instance = 2131230748;
            
            public const int activity_login_image_view_header_icon = 2131230749;
            
            public const int activity_login_image_view_vallera_icon = 2131230750;
            
            public const int activity_login_linear_layout_header_container = 2131230751;
            
            public const int activity_login_progress_bar_connecting = 2131230752;
            
            public const int activity_login_relative_layout_input_container = 2131230753;
            
            public const int activity_login_text_input_layout_container = 2131230754;
            
            public const int activity_login_text_view_header_title = 2131230755;
            
            /// <summary>
            /// The ten activity_mode_selector_ names take 2131230756 through 2131230765, declared
            /// in value order. button_manager (756) precedes button_tester (757) because m (109) is
            /// below t (116).
            /// </summary>
            public const int activity_mode_selector_button_manager = 2131230756;
            
            public const int activity_mode_selector_button_tester = 2131230757;
            
            public const int activity_mode_selector_image_view_icon = 2131230758;
            
            public const int activity_mode_selector_linear_layout_root = 2131230759;
            
            /// <summary>
            /// welcome_container gets 2131230760 and welcome_header_container gets 2131230761.
            /// After the shared welcome_, the letters c (99) and h (104) decide the order.
            /// </summary>
            public const int activity_mode_selector_linear_layout_welcome_container = 2131230760;
            
            public const int activity_mode_selector_linear_layout_welcome_header_container = 2131230761;
            
            public const int activity_mode_selector_progress_bar_processing = 2131230762;
            
            /// <summary>
            /// This identifier is re3lative and must be used with that exact spelling. Its value,
            /// 2131230763, sits between progress_bar_processing (2131230762) and
            /// text_view_sub_welcome (2131230764) because r (114) falls between p (112) and t
            /// (116).
            /// </summary>
            public const int activity_mode_selector_re3lative_layout_input_container = 2131230763;
            
            public const int activity_mode_selector_text_view_sub_welcome = 2131230764;
            
            /// <summary>
            /// text_view_sub_welcome (2131230764) precedes text_view_welcome (2131230765): after
            /// text_view_, s (115) is below w (119). This is the last activity_mode_selector_
            /// value.
            /// </summary>
            public const int activity_mode_selector_text_view_welcome = 2131230765;
            
            /// <summary>
            /// The six activity_splash_ names take 2131230766 through 2131230771. They follow
            /// mode_selector because s (115) is above m (109) after activity_. progressbar_progress
            /// (2131230769) precedes the two text_view_ names because p is below t.
            /// </summary>
            public const int activity_splash_constraint_layout_root = 2131230766;
            
            public const int activity_splash_image_view_xray_logo = 2131230767;
            
            public const int activity_splash_linear_layout_header_container = 2131230768;
            
            public const int activity_splash_progressbar_progress = 2131230769;
            
            public const int activity_splash_text_view_loading_message = 2131230770;
            
            public const int activity_splash_text_view_loading_title = 2131230771;
            
            /// <summary>
            /// The fifteen activity_tabs_ names occupy 2131230772 to 2131230786. The four
            /// bottom_navigation_menu_ entries come first, favorites (772), home (773), projects
            /// (774) and test_runs (775), in alphabetical order of their last word.
            /// </summary>
            public const int activity_tabs_bottom_navigation_menu_favorites = 2131230772;
            
            public const int activity_tabs_bottom_navigation_menu_home = 2131230773;
            
            public const int activity_tabs_bottom_navigation_menu_projects = 2131230774;
            
            public const int activity_tabs_bottom_navigation_menu_test_runs = 2131230775;
            
            /// <summary>
            /// view_fragment_navigator is 2131230776. It follows the four bottom_navigation_menu_
            /// values because m (109) is below v (118) after bottom_navigation_.
            /// </summary>
            public const int activity_tabs_bottom_navigation_view_fragment_navigator = 2131230776;
            
            /// <summary>
            /// drawer_layout_root (2131230777) follows every bottom_ name. After activity_tabs_, d
            /// (100) is above b (98), and frame_ (778), included_ (779), linear_ (780) and
            /// navigation_ (781) come next in letter order.
            /// </summary>
            public const int activity_tabs_drawer_layout_root = 2131230777;
            
            public const int activity_tabs_frame_layout_fragment_holder = 2131230778;
            
            public const int activity_tabs_included_navigation_bar_user_info = 2131230779;
            
            public const int activity_tabs_linear_layout_navigation_container = 2131230780;
            
            public const int activity_tabs_navigation_view = 2131230781;
            
            public const int activity_tabs_relative_layout_main = 2131230782;
            
            /// <summary>
            /// separator (2131230783) sits before the three toolbar_menu_ names (2131230784 to
            /// 2131230786), because s (115) is below t (116). Within toolbar_menu_, favorite,
            /// filter and search keep alphabetical order.
            /// </summary>
            public const int activity_tabs_separator = 2131230783;
            
            public const int activity_tabs_toolbar_menu_favorite = 2131230784;
            
            public const int activity_tabs_toolbar_menu_filter = 2131230785;
            
            public const int activity_tabs_toolbar_menu_search = 2131230786;
            
            /// <summary>
            /// The thirteen activity_user_profile_ names span 2131230787 to 2131230799. header is
            /// 787 and is the lowest value because h is below i, l, o, r and t.
            /// </summary>
            public const int activity_user_profile_header = 2131230787;
            
            public const int activity_user_profile_image_view_user_icon = 2131230788;
            
            public const int activity_user_profile_image_view_user_select = 2131230789;
            
            public const int activity_user_profile_linear_layout_root = 2131230790;
            
            public const int activity_user_profile_option_push_notification = 2131230791;
            
            public const int activity_user_profile_option_rate_us = 2131230792;
            
            public const int activity_user_profile_option_send_feedback = 2131230793;
            
            public const int activity_user_profile_option_sign_out = 2131230794;
            
            public const int activity_user_profile_relative_layout_user_info_container = 2131230795;
            
            public const int activity_user_profile_relative_layout_user_info_text_container = 2131230796;
            
            public const int activity_user_profile_text_view_title = 2131230797;
            
            /// <summary>
            /// Declared before user_email but valued 2131230799, one above it. After
            /// activity_user_profile_text_view_user, username continues with n (110) and user_email
            /// with _ (95). The underscore is lower, so user_email takes 2131230798.
            /// </summary>
            public const int activity_user_profile_text_view_username = 2131230799;
            
            public const int activity_user_profile_text_view_user_email = 2131230798;
            
            /// <summary>
            /// add is 2131230800, one above the last activity_ value, 2131230799. At the third
            /// character, d (100) follows c (99), and that places add after every name starting
            /// with act.
            /// </summary>
            public const int add = 2131230800;
            
            public const int adjust_height = 2131230801;
            
            public const int adjust_width = 2131230802;
            
            public const int alertTitle = 2131230803;
            
            public const int all = 2131230804;
            
            /// <summary>
            /// Declared among the a names but holding 2131230720, the lowest value in the class and
            /// six below action0. Values come from character codes, not from position in the file,
            /// so A (65) sorts before every lowercase letter.
            /// </summary>
            public const int ALT = 2131230720;
            
            /// <summary>
            /// all (2131230804) and always (2131230805) follow the prefix rule. async (2131230806)
            /// and auto (2131230807) come next because, at the second character, l (108) is below s
            /// (115), which is below u (117).
            /// </summary>
            public const int always = 2131230805;
            
            public const int async = 2131230806;
            
            public const int auto = 2131230807;
            
            /// <summary>
            /// barrier is 2131230808 and baseline is 2131230809. They share ba and then compare r
            /// (114) with s (115).
            /// </summary>
            public const int barrier = 2131230808;
            
            public const int baseline = 2131230809;
            
            public const int beginning = 2131230810;
            
            public const int blocking = 2131230811;
            
            /// <summary>
            /// bottom (2131230812) takes the number just below every bottom_sheet_ name, starting
            /// at 2131230813. A name that is a full prefix of another always sorts before it in
            /// ordinal order.
            /// </summary>
            public const int bottom = 2131230812;
            
            /// <summary>
            /// The twelve bottom_sheet_defect_picker_ names take 2131230813 to 2131230824. The
            /// three image_view_ entries (813 to 815) come before the relative_layout_ entries (816
            /// to 820), which come before the text_view_ entries (821 to 824), in order of first
            /// letters.
            /// </summary>
            public const int bottom_sheet_defect_picker_image_view_add_sub_task_icon = 2131230813;
            
            public const int bottom_sheet_defect_picker_image_view_create_defect_icon = 2131230814;
            
            public const int bottom_sheet_defect_picker_image_view_create_sub_task_icon = 2131230815;
            
            /// <summary>
            /// The relative_layout_ entries run add_sub_task_element (816), create_defect_element
            /// (817), create_sub_task_element (818), option_container (819), root_view (820).
            /// create_defect sorts before create_sub_task because d (100) is below s (115).
            /// </summary>
            public const int bottom_sheet_defect_picker_relative_layout_add_sub_task_element = 2131230816;
            
            public const int bottom_sheet_defect_picker_relative_layout_create_defect_element = 2131230817;
            
            public const int bottom_sheet_defect_picker_relative_layout_create_sub_task_element = 2131230818;
            
            public const int bottom_sheet_defect_picker_relative_layout_option_container = 2131230819;
            
            public const int bottom_sheet_defect_picker_relative_layout_root_view = 2131230820;
            
            public const int bottom_sheet_defect_picker_text_view_add_sub_task_text = 2131230821;
            
            public const int bottom_sheet_defect_picker_text_view_create_defect_text = 2131230822;
            
            public const int bottom_sheet_defect_picker_text_view_create_sub_task_text = 2131230823;
            
            public const int bottom_sheet_defect_picker_text_view_title = 2131230824;
            
            /// <summary>
            /// The eight bottom_sheet_filter_options_ names take 2131230825 to 2131230832. They
            /// come after defect_picker_ because f (102) is above d (100).
            /// </summary>
            public const int bottom_sheet_filter_options_relative_layout_assignee = 2131230825;
            
            public const int bottom_sheet_filter_options_relative_layout_issue_status = 2131230826;
            
            public const int bottom_sheet_filter_options_relative_layout_root_view = 2131230827;
            
            /// <summary>
            /// spinner_issue_status (2131230828) precedes switch_assignee (2131230829). They share
            /// s, then p (112) is below w (119).
            /// </summary>
            public const int bottom_sheet_filter_options_spinner_issue_status = 2131230828;
            
            public const int bottom_sheet_filter_options_switch_assignee = 2131230829;
            
            public const int bottom_sheet_filter_options_text_view_assignee = 2131230830;
            
            public const int bottom_sheet_filter_options_text_view_issue_status = 2131230831;
            
            public const int bottom_sheet_filter_options_text_view_title = 2131230832;
            
            /// <summary>
            /// The three bottom_sheet_list_ names take 2131230833 to 2131230835, between
            /// filter_options_ and source_picker_: l (108) falls between f (102) and s (115).
            /// </summary>
            public const int bottom_sheet_list_recycler_view_list = 2131230833;
            
            public const int bottom_sheet_list_relative_layout_root_view = 2131230834;
            
            public const int bottom_sheet_list_text_view_title = 2131230835;
            
            /// <summary>
            /// The twelve bottom_sheet_source_picker_ names occupy 2131230836 to 2131230847. Inside
            /// each view kind, the camera, document and galery entries keep alphabetical order; for
            /// example, image_view_camera_icon is 836 and image_view_document_icon is 837.
            /// </summary>
            public const int bottom_sheet_source_picker_image_view_camera_icon = 2131230836;
            
            public const int bottom_sheet_source_picker_image_view_document_icon = 2131230837;
            
            public const int bottom_sheet_source_picker_image_view_galery_icon = 2131230838;
            
            public const int bottom_sheet_source_picker_relative_layout_camera_element = 2131230839;
            
            public const int bottom_sheet_source_picker_relative_layout_document_element = 2131230840;
            
            public const int bottom_sheet_source_picker_relative_layout_galery_element = 2131230841;
            
            public const int bottom_sheet_source_picker_relative_layout_option_container = 2131230842;
            
            public const int bottom_sheet_source_picker_relative_layout_root_view = 2131230843;
            
            public const int bottom_sheet_source_picker_text_view_camera_text = 2131230844;
            
            public const int bottom_sheet_source_picker_text_view_document_text = 2131230845;
            
            public const int bottom_sheet_source_picker_text_view_galery_text = 2131230846;
            
            public const int bottom_sheet_source_picker_text_view_title = 2131230847;
            
            /// <summary>
            /// bottom_sheet_view_separator (2131230848) is the highest bottom_sheet_ value. view_
            /// sorts after source_picker_ because v (118) is above s (115).
            /// </summary>
            public const int bottom_sheet_view_separator = 2131230848;
            
            /// <summary>
            /// browser_actions_header_text is 2131230849. browser follows bottom because, at the
            /// second character, r (114) is above o (111).
            /// </summary>
            public const int browser_actions_header_text = 2131230849;
            
            /// <summary>
            /// Declared before menu_item_icon and menu_item_text but valued 2131230852. menu_item_
            /// sorts before menu_items because _ (95) is below s (115). The value order is
            /// therefore header_text 849, menu_item_icon 850, menu_item_text 851, menu_items 852,
            /// menu_view 853.
            /// </summary>
            public const int browser_actions_menu_items = 2131230852;
            
            public const int browser_actions_menu_item_icon = 2131230850;
            
            public const int browser_actions_menu_item_text = 2131230851;
            
            public const int browser_actions_menu_view = 2131230853;
            
            /// <summary>
            /// buttonPanel is 2131230854, after the browser_ names because u (117) is above r (114)
            /// at the second character.
            /// </summary>
            public const int buttonPanel = 2131230854;
            
            /// <summary>
            /// cancel_action (2131230855) comes before center (2131230856) because a (97) is below
            /// e (101). center_horizontal (857) and center_vertical (858) follow center by the
            /// prefix rule.
            /// </summary>
            public const int cancel_action = 2131230855;
            
            public const int center = 2131230856;
            
            public const int center_horizontal = 2131230857;
            
            public const int center_vertical = 2131230858;
            
            /// <summary>
            /// chains (2131230859), checkbox (2131230860) and chronometer (2131230861) are ordered
            /// by their third character: a, e and r.
            /// </summary>
            public const int chains = 2131230859;
            
            public const int checkbox = 2131230860;
            
            public const int chronometer = 2131230861;
            
            /// <summary>
            /// clip_horizontal (862) and clip_vertical (863) are followed by collapseActionView
            /// (864), column (865) and column_reverse (866). column comes before column_reverse as
            /// its prefix.
            /// </summary>
            public const int clip_horizontal = 2131230862;
            
            public const int clip_vertical = 2131230863;
            
            public const int collapseActionView = 2131230864;
            
            public const int column = 2131230865;
            
            public const int column_reverse = 2131230866;
            
            /// <summary>
            /// The nine com_ prefixed names take 2131230867 through 2131230875 in declaration
            /// order. They come after column_reverse because, after the shared co, m (109) is above
            /// l (108).
            /// </summary>
            public const int com_mixpanel_android_button_exit_wrapper = 2131230867;
            
            public const int com_mixpanel_android_image_close = 2131230868;
            
            public const int com_mixpanel_android_notification_bottom_wrapper = 2131230869;
            
            public const int com_mixpanel_android_notification_button = 2131230870;
            
            public const int com_mixpanel_android_notification_gradient = 2131230871;
            
            public const int com_mixpanel_android_notification_image = 2131230872;
            
            public const int com_mixpanel_android_notification_second_button = 2131230873;
            
            public const int com_mixpanel_android_notification_subtext = 2131230874;
            
            public const int com_mixpanel_android_notification_title = 2131230875;
            
            /// <summary>
            /// container (2131230876) precedes content (2131230877): after the shared conta and
            /// conte, a (97) is below e (101).
            /// </summary>
            public const int container = 2131230876;
            
            /// <summary>
            /// content (2131230877) takes the number below contentPanel (2131230878) because a
            /// prefix sorts first. contentPanel itself stays below coordinator (2131230879) because
            /// n is below o.
            /// </summary>
            public const int content = 2131230877;
            
            public const int contentPanel = 2131230878;
            
            public const int coordinator = 2131230879;
            
            /// <summary>
            /// CTRL is 2131230721, one above ALT. Its place among the c names in the file has no
            /// effect on its value, which follows from its uppercase first letter.
            /// </summary>
            public const int CTRL = 2131230721;
            
            /// <summary>
            /// The @ marks a verbatim identifier and is not part of the name, so this constant is
            /// also reachable as Resource.Id.custom. Its value, 2131230880, follows coordinator
            /// (2131230879) because u (117) is above o (111) after c.
            /// </summary>
            public const int @custom = 2131230880;
            
            public const int customPanel = 2131230881;
            
            /// <summary>
            /// dark (882), decor_content_parent (883) and default_activity_button (884) come before
            /// the design_ names. After d, a precedes e, and after de, c precedes f, which precedes
            /// s.
            /// </summary>
            public const int dark = 2131230882;
            
            public const int decor_content_parent = 2131230883;
            
            public const int default_activity_button = 2131230884;
            
            /// <summary>
            /// The five design_ names take 2131230885 to 2131230889. design_menu_item_action_area
            /// (886) precedes its _stub variant (887) by the prefix rule, and both come before
            /// design_menu_item_text (888).
            /// </summary>
            public const int design_bottom_sheet = 2131230885;
            
            public const int design_menu_item_action_area = 2131230886;
            
            public const int design_menu_item_action_area_stub = 2131230887;
            
            public const int design_menu_item_text = 2131230888;
            
            public const int design_navigation_view = 2131230889;
            
            /// <summary>
            /// dimensions (890) precedes direct (891) because m (109) is below r (114) after di.
            /// disableHome (892) and downToUp (893) follow by their second and third letters.
            /// </summary>
            public const int dimensions = 2131230890;
            
            public const int direct = 2131230891;
            
            public const int disableHome = 2131230892;
            
            public const int downToUp = 2131230893;
            
            /// <summary>
            /// edit_query is 2131230894, one below the first element_ value. After e, d (100) is
            /// below l (108).
            /// </summary>
            public const int edit_query = 2131230894;
            
            /// <summary>
            /// The element_coverage_ block starts here at 2131230895. defect_ (895 to 899), detail_
            /// (900 to 902), expandable_ (903), general_ (904 to 905), issue_ (906 to 914) and the
            /// rest follow in letter order after element_coverage_.
            /// </summary>
            public const int element_coverage_defect_image_view_icon = 2131230895;
            
            public const int element_coverage_defect_linear_layout_container = 2131230896;
            
            public const int element_coverage_defect_text_view_description = 2131230897;
            
            public const int element_coverage_defect_text_view_status = 2131230898;
            
            public const int element_coverage_defect_text_view_title = 2131230899;
            
            /// <summary>
            /// element_coverage_detail_ (900 to 902) follows defect_ because, after de, t (116) is
            /// above f (102).
            /// </summary>
            public const int element_coverage_detail_percentage_status_bar_detail = 2131230900;
            
            public const int element_coverage_detail_relative_layout_root_view = 2131230901;
            
            public const int element_coverage_detail_text_view_requirement_title = 2131230902;
            
            public const int element_coverage_expandable_titled_entry_details = 2131230903;
            
            /// <summary>
            /// general_barrier_space (904) precedes general_view_space (905) because b is below v.
            /// Both follow expandable_titled_entry_details (903) because g is above e.
            /// </summary>
            public const int element_coverage_general_barrier_space = 2131230904;
            
            public const int element_coverage_general_view_space = 2131230905;
            
            /// <summary>
            /// The nine element_coverage_issue_ names take 2131230906 to 2131230914.
            /// image_view_icon (906) precedes image_view_status (907) because i is below s.
            /// </summary>
            public const int element_coverage_issue_image_view_icon = 2131230906;
            
            public const int element_coverage_issue_image_view_status = 2131230907;
            
            public const int element_coverage_issue_linear_layout_requirement_container = 2131230908;
            
            public const int element_coverage_issue_linear_layout_text_container = 2131230909;
            
            public const int element_coverage_issue_relative_layout_root_view = 2131230910;
            
            public const int element_coverage_issue_text_view_description = 2131230911;
            
            public const int element_coverage_issue_text_view_requirement_header = 2131230912;
            
            public const int element_coverage_issue_text_view_requirement_state = 2131230913;
            
            public const int element_coverage_issue_text_view_title = 2131230914;
            
            /// <summary>
            /// linear_layout_content_holder (915) and linear_layout_root_view (916) come after
            /// issue_ because l (108) is above i (105). percentage_ (917), recycler_ (918),
            /// text_view_ (919) and view_ (920) follow.
            /// </summary>
            public const int element_coverage_linear_layout_content_holder = 2131230915;
            
            public const int element_coverage_linear_layout_root_view = 2131230916;
            
            public const int element_coverage_percentage_status_bar_overview = 2131230917;
            
            public const int element_coverage_recycler_view_requirement_container = 2131230918;
            
            public const int element_coverage_text_view_title = 2131230919;
            
            public const int element_coverage_view_separator = 2131230920;
            
            /// <summary>
            /// The nine element_execution_coverage_ names span 2131230921 to 2131230929. execution
            /// follows coverage because e (101) is above c (99) after element_.
            /// </summary>
            public const int element_execution_coverage_expandable_titled_entry_details = 2131230921;
            
            public const int element_execution_coverage_linear_layout_content_holder = 2131230922;
            
            public const int element_execution_coverage_linear_layout_root_view = 2131230923;
            
            public const int element_execution_coverage_percentage_status_bar_overview = 2131230924;
            
            public const int element_execution_coverage_recycler_view_requirement_container = 2131230925;
            
            public const int element_execution_coverage_relative_layout_header_container = 2131230926;
            
            /// <summary>
            /// text_view_empty_title (927) precedes text_view_title (928) because e (101) is below
            /// t (116).
            /// </summary>
            public const int element_execution_coverage_text_view_empty_title = 2131230927;
            
            public const int element_execution_coverage_text_view_title = 2131230928;
            
            public const int element_execution_coverage_view_separator = 2131230929;
            
            /// <summary>
            /// The seven element_favorite_report_ names take 2131230930 to 2131230936.
            /// image_view_favorite (931) precedes image_view_icon (932) because f is below i.
            /// </summary>
            public const int element_favorite_report_constraint_layout_root_view = 2131230930;
            
            public const int element_favorite_report_image_view_favorite = 2131230931;
            
            public const int element_favorite_report_image_view_icon = 2131230932;
            
            public const int element_favorite_report_linear_layout = 2131230933;
            
            public const int element_favorite_report_text_view_description = 2131230934;
            
            public const int element_favorite_report_text_view_details = 2131230935;
            
            public const int element_favorite_report_text_view_title = 2131230936;
            
            /// <summary>
            /// Declared before element_filter_setting_button but valued 2131230938, one above it.
            /// After element_filter_setting, the button name continues with _ (95) and this one
            /// with s (115). The underscore is lower, so the button takes 2131230937.
            /// </summary>
            public const int element_filter_settings_linear_layout_root_view = 2131230938;
            
            public const int element_filter_setting_button = 2131230937;
            
            /// <summary>
            /// image_vew_icon is 2131230939, one below image_view_check (2131230940). At the
            /// character after image_v, e (101) is below i (105). Callers must use the identifier
            /// exactly as declared.
            /// </summary>
            public const int element_generic_issue_image_vew_icon = 2131230939;
            
            public const int element_generic_issue_image_view_check = 2131230940;
            
            public const int element_generic_issue_relative_layout_root_view = 2131230941;
            
            public const int element_generic_issue_text_view_message = 2131230942;
            
            public const int element_generic_issue_text_view_title = 2131230943;
            
            public const int element_jira_environment_text_view = 2131230944;
            
            public const int element_loading_progress_bar = 2131230945;
            
            /// <summary>
            /// element_option_image_view_icon (946) and element_option_text_view_title (947) sit
            /// between element_loading_ (945) and element_pre_condition_ (948). o falls between l
            /// and p.
            /// </summary>
            public const int element_option_image_view_icon = 2131230946;
            
            public const int element_option_text_view_title = 2131230947;
            
            /// <summary>
            /// element_pre_condition_ takes 948 to 950 and precedes element_project_ (951 to 956).
            /// After pr, e (101) is below o (111).
            /// </summary>
            public const int element_pre_condition_relative_layout_root_view = 2131230948;
            
            public const int element_pre_condition_text_view_description = 2131230949;
            
            public const int element_pre_condition_text_view_name = 2131230950;
            
            /// <summary>
            /// The six element_project_ names take 2131230951 to 2131230956. image_view_favorite
            /// (951) precedes image_view_icon (952), and relative_layout_details_container (953)
            /// precedes relative_layout_root (954).
            /// </summary>
            public const int element_project_image_view_favorite = 2131230951;
            
            public const int element_project_image_view_icon = 2131230952;
            
            public const int element_project_relative_layout_details_container = 2131230953;
            
            public const int element_project_relative_layout_root = 2131230954;
            
            public const int element_project_text_view_description = 2131230955;
            
            public const int element_project_text_view_title = 2131230956;
            
            /// <summary>
            /// element_spinner_issue_detail_ (957 to 960) precedes element_spinner_project_version_
            /// (961 to 962) because i is below p after element_spinner_.
            /// </summary>
            public const int element_spinner_issue_detail_image_view_icon = 2131230957;
            
            public const int element_spinner_issue_detail_linear_layout_container = 2131230958;
            
            public const int element_spinner_issue_detail_relative_view_root_view = 2131230959;
            
            public const int element_spinner_issue_detail_text_view_name = 2131230960;
            
            public const int element_spinner_project_version_relative_view_root_view = 2131230961;
            
            public const int element_spinner_project_version_text_view_name = 2131230962;
            
            /// <summary>
            /// The eight element_test_execution_ names occupy 2131230963 to 2131230970.
            /// xray_status_bar_progression is the highest of them at 970, since x (120) is above t
            /// (116).
            /// </summary>
            public const int element_test_execution_constraint_layout_root = 2131230963;
            
            public const int element_test_execution_image_button_favorite = 2131230964;
            
            public const int element_test_execution_image_view_icon_type = 2131230965;
            
            public const int element_test_execution_linear_layout_text_container = 2131230966;
            
            public const int element_test_execution_text_view_description = 2131230967;
            
            public const int element_test_execution_text_view_title = 2131230968;
            
            public const int element_test_execution_text_view_type_and_status = 2131230969;
            
            public const int element_test_execution_xray_status_bar_progression = 2131230970;
            
            /// <summary>
            /// element_test_plan_ (971 to 977) follows test_execution_ because p (112) is above e
            /// (101). The test_run_ names come after it because r is above p.
            /// </summary>
            public const int element_test_plan_image_view_icon_type = 2131230971;
            
            public const int element_test_plan_linear_layout_text_container = 2131230972;
            
            public const int element_test_plan_relative_layout_root = 2131230973;
            
            public const int element_test_plan_text_view_description = 2131230974;
            
            public const int element_test_plan_text_view_status = 2131230975;
            
            public const int element_test_plan_text_view_title = 2131230976;
            
            public const int element_test_plan_view_separator = 2131230977;
            
            /// <summary>
            /// element_test_run_comment_ takes 978 and 979, which are the lowest test_run_ values.
            /// comment, component and components share comm/comp, and m (109) is below p (112) at
            /// the fourth character.
            /// </summary>
            public const int element_test_run_comment_confirm_edit_text_input = 2131230978;
            
            public const int element_test_run_comment_linear_layout_root_view = 2131230979;
            
            /// <summary>
            /// The six element_test_run_component_ names take 2131230980 to 2131230985, starting
            /// with checkbox_selection. After comment_ they continue in letter order.
            /// </summary>
            public const int element_test_run_component_checkbox_selection = 2131230980;
            
            public const int element_test_run_component_image_view_defect_icon = 2131230981;
            
            public const int element_test_run_component_image_view_header_icon = 2131230982;
            
            public const int element_test_run_component_linear_layout_header_container = 2131230983;
            
            public const int element_test_run_component_relative_layout_root_view = 2131230984;
            
            public const int element_test_run_component_text_view_title = 2131230985;
            
            /// <summary>
            /// The components_ names, from 2131230986 upward, follow every component_ name, which
            /// ends at 2131230985. After component, the underscore (95) is below s (115).
            /// </summary>
            public const int element_test_run_components_adaptable_layout_container = 2131230986;
            
            public const int element_test_run_components_image_view_add_icon = 2131230987;
            
            public const int element_test_run_components_relative_layout_add_container = 2131230988;
            
            public const int element_test_run_components_relative_layout_root_view = 2131230989;
            
            public const int element_test_run_components_text_view_add_title = 2131230990;
            
            /// <summary>
            /// image_view_icon_type is 2131230991. It is followed by
            /// linear_layout_subtext_container (992) and linear_layout_text_container (993), since
            /// s is below t.
            /// </summary>
            public const int element_test_run_image_view_icon_type = 2131230991;
            
            public const int element_test_run_linear_layout_subtext_container = 2131230992;
            
            public const int element_test_run_linear_layout_text_container = 2131230993;
            
            /// <summary>
            /// The three pre_conditions_ names take 2131230994 to 2131230996 and sit after the
            /// linear_layout_ entries because p is above l.
            /// </summary>
            public const int element_test_run_pre_conditions_adaptable_layout_container = 2131230994;
            
            public const int element_test_run_pre_conditions_relative_layout_root_view = 2131230995;
            
            public const int element_test_run_pre_conditions_text_view_empty_view = 2131230996;
            
            /// <summary>
            /// relative_layout_root is 2131230997, after the pre_conditions_ values, because r
            /// (114) is above p (112).
            /// </summary>
            public const int element_test_run_relative_layout_root = 2131230997;
            
            /// <summary>
            /// The six element_test_run_step_ names span 2131230998 to 2131231003.
            /// text_view_description (1000) precedes icon_type (1001), status (1002) and title
            /// (1003) in letter order.
            /// </summary>
            public const int element_test_run_step_linear_layout_text_container = 2131230998;
            
            public const int element_test_run_step_relative_layout_root = 2131230999;
            
            public const int element_test_run_step_text_view_description = 2131231000;
            
            public const int element_test_run_step_text_view_icon_type = 2131231001;
            
            public const int element_test_run_step_text_view_status = 2131231002;
            
            public const int element_test_run_step_text_view_title = 2131231003;
            
            /// <summary>
            /// element_test_run_steps_ (1004 to 1006) comes after every step_ name because, after
            /// step, the underscore is below s. This is the same rule that separates component_
            /// from components_.
            /// </summary>
            public const int element_test_run_steps_adaptable_layout_container = 2131231004;
            
            public const int element_test_run_steps_relative_layout_root_view = 2131231005;
            
            public const int element_test_run_steps_text_view_empty_view = 2131231006;
            
            /// <summary>
            /// The five summary_ names take 2131231007 to 2131231011. summary follows steps
            /// because, after st and su, t (116) is below u (117).
            /// </summary>
            public const int element_test_run_summary_relative_layout_container = 2131231007;
            
            public const int element_test_run_summary_relative_layout_root_view = 2131231008;
            
            public const int element_test_run_summary_text_view_status_field = 2131231009;
            
            public const int element_test_run_summary_text_view_status_header = 2131231010;
            
            public const int element_test_run_summary_text_view_summary = 2131231011;
            
            /// <summary>
            /// The four element_test_run_text_view_ names (2131231012 to 2131231015) are the last
            /// test_run_ values, because t is above s. description, status, title and
            /// type_and_status keep letter order.
            /// </summary>
            public const int element_test_run_text_view_description = 2131231012;
            
            public const int element_test_run_text_view_status = 2131231013;
            
            public const int element_test_run_text_view_title = 2131231014;
            
            public const int element_test_run_text_view_type_and_status = 2131231015;
            
            /// <summary>
            /// The five element_test_status_ names span 2131231016 to 2131231020. image_view_status
            /// (1016) and relative_layout_root_view (1017) come before the requirement_ entries.
            /// </summary>
            public const int element_test_status_image_view_status = 2131231016;
            
            public const int element_test_status_relative_layout_root_view = 2131231017;
            
            /// <summary>
            /// requirement_text_view_text_view_name (2131231018) precedes
            /// requirement_view_status_color (2131231019) because t (116) is below v (118).
            /// </summary>
            public const int element_test_status_requirement_text_view_text_view_name = 2131231018;
            
            public const int element_test_status_requirement_view_status_color = 2131231019;
            
            public const int element_test_status_text_view_name = 2131231020;
            
            /// <summary>
            /// element_traceability_defect_ takes 1021 to 1024. traceability follows test_ because
            /// r (114) is above e (101) after t.
            /// </summary>
            public const int element_traceability_defect_constraint_layout_root_view = 2131231021;
            
            public const int element_traceability_defect_text_view_description = 2131231022;
            
            public const int element_traceability_defect_text_view_status = 2131231023;
            
            public const int element_traceability_defect_text_view_title = 2131231024;
            
            /// <summary>
            /// The eleven element_traceability_entry_ names run from 2131231025 to 2131231035.
            /// vertical_text_view_tier (1033) and vertical_view_stub (1034) precede
            /// view_header_spacing (1035) because e is below i after v.
            /// </summary>
            public const int element_traceability_entry_constraint_layout_dynamic_container = 2131231025;
            
            public const int element_traceability_entry_constraint_layout_root_view = 2131231026;
            
            public const int element_traceability_entry_expandable_entry_container = 2131231027;
            
            public const int element_traceability_entry_image_view_icon = 2131231028;
            
            public const int element_traceability_entry_linear_layout_header_container = 2131231029;
            
            public const int element_traceability_entry_recycler_sub_list = 2131231030;
            
            public const int element_traceability_entry_relative_layout_content_container = 2131231031;
            
            public const int element_traceability_entry_relative_layout_icon_container = 2131231032;
            
            public const int element_traceability_entry_vertical_text_view_tier = 2131231033;
            
            public const int element_traceability_entry_vertical_view_stub = 2131231034;
            
            public const int element_traceability_entry_view_header_spacing = 2131231035;
            
            /// <summary>
            /// genera_barrier is 2131231036, just below every element_traceability_general_ value.
            /// After genera, the underscore (95) is below l (108). Callers must spell the name
            /// exactly as declared.
            /// </summary>
            public const int element_traceability_genera_barrier = 2131231036;
            
            /// <summary>
            /// The ten element_traceability_general_ names occupy 2131231037 to 2131231046.
            /// constraint_layout_holder is first because c is the lowest leading letter among them.
            /// </summary>
            public const int element_traceability_general_constraint_layout_holder = 2131231037;
            
            public const int element_traceability_general_expandable_view = 2131231038;
            
            public const int element_traceability_general_image_view_expand_icon = 2131231039;
            
            public const int element_traceability_general_recycler_view = 2131231040;
            
            /// <summary>
            /// recycler_view_pre (1041) is one above recycler_view (1040) by the prefix rule, and
            /// both precede text_view_counters (1042).
            /// </summary>
            public const int element_traceability_general_recycler_view_pre = 2131231041;
            
            public const int element_traceability_general_text_view_counters = 2131231042;
            
            public const int element_traceability_general_text_view_description = 2131231043;
            
            public const int element_traceability_general_text_view_details = 2131231044;
            
            public const int element_traceability_general_text_view_status = 2131231045;
            
            public const int element_traceability_general_text_view_title = 2131231046;
            
            /// <summary>
            /// end is 2131231047, endToStart is 2131231048 and end_padder is 2131231049. T (84) is
            /// below _ (95), so the camel-case name comes before the underscored one, and both
            /// follow the bare prefix.
            /// </summary>
            public const int end = 2131231047;
            
            public const int endToStart = 2131231048;
            
            public const int end_padder = 2131231049;
            
            /// <summary>
            /// enterAlways (1050) and enterAlwaysCollapsed (1051) follow the prefix rule.
            /// exitUntilCollapsed (1052) comes next because x (120) is above n (110).
            /// </summary>
            public const int enterAlways = 2131231050;
            
            public const int enterAlwaysCollapsed = 2131231051;
            
            public const int exitUntilCollapsed = 2131231052;
            
            /// <summary>
            /// Declared before expand_activities_button but valued 2131231054, one above it. After
            /// expand, the underscore (95) is below e (101), so the button takes 2131231053.
            /// </summary>
            public const int expanded_menu = 2131231054;
            
            public const int expand_activities_button = 2131231053;
            
            public const int fill = 2131231055;
            
            /// <summary>
            /// Declared second among the fill names but valued 2131231058, after fill_horizontal
            /// (1056) and fill_vertical (1057). After fill, the underscore (95) is below e (101),
            /// so fill takes 1055 and the underscored names come before filled.
            /// </summary>
            public const int filled = 2131231058;
            
            public const int fill_horizontal = 2131231056;
            
            public const int fill_vertical = 2131231057;
            
            /// <summary>
            /// fixed is a C# keyword, so the @ prefix is required to declare this constant, and
            /// callers must write Resource.Id.@fixed. Its value, 2131231059, follows filled because
            /// x (120) is above l (108).
            /// </summary>
            public const int @fixed = 2131231059;
            
            /// <summary>
            /// flex_end (1060) and flex_start (1061) follow fixed because l is above i after f.
            /// forever (1062) then precedes every fragment_ name because o is below r.
            /// </summary>
            public const int flex_end = 2131231060;
            
            public const int flex_start = 2131231061;
            
            public const int forever = 2131231062;
            
            /// <summary>
            /// The seven fragment_coverage_defects_ names take 2131231064 to 2131231070. The next
            /// fragment_coverage_ names, from empty_view (1071), follow because, after d, e is
            /// above e? After the shared coverage_, d (100) is below e (101).
            /// </summary>
            public const int fragment_coverage_defects_appbar_layout = 2131231064;
            
            public const int fragment_coverage_defects_empty_view = 2131231065;
            
            public const int fragment_coverage_defects_recycler_view_content_list = 2131231066;
            
            public const int fragment_coverage_defects_relative_layout_contents = 2131231067;
            
            public const int fragment_coverage_defects_swipe_refresh = 2131231068;
            
            public const int fragment_coverage_defects_text_view_title = 2131231069;
            
            public const int fragment_coverage_defects_toolbar = 2131231070;
            
            /// <summary>
            /// fragment_coverage_ names from empty_view (1071) to xray_swipe_refresh (1087)
            /// continue in letter order. toolbar (1086) precedes xray_ (1087) because t is below x.
            /// </summary>
            public const int fragment_coverage_empty_view = 2131231071;
            
            public const int fragment_coverage_linear_layout_content = 2131231072;
            
            public const int fragment_coverage_linear_layout_header = 2131231073;
            
            public const int fragment_coverage_nested_scroll_view = 2131231074;
            
            public const int fragment_coverage_recycler_view_contents = 2131231075;
            
            public const int fragment_coverage_recycler_view_requirement_statuses = 2131231076;
            
            public const int fragment_coverage_relative_layout_content = 2131231077;
            
            public const int fragment_coverage_relative_layout_loading_container = 2131231078;
            
            public const int fragment_coverage_relative_layout_root_view = 2131231079;
            
            public const int fragment_coverage_space_end_buffer = 2131231080;
            
            /// <summary>
            /// The text_view_ titles run environment (1081), fix_version (1082), loading_message
            /// (1083), project (1084) and version (1085), in alphabetical order of the word after
            /// text_view_.
            /// </summary>
            public const int fragment_coverage_text_view_environment_title = 2131231081;
            
            public const int fragment_coverage_text_view_fix_version_title = 2131231082;
            
            public const int fragment_coverage_text_view_loading_message = 2131231083;
            
            public const int fragment_coverage_text_view_project_title = 2131231084;
            
            public const int fragment_coverage_text_view_version_title = 2131231085;
            
            public const int fragment_coverage_toolbar = 2131231086;
            
            public const int fragment_coverage_xray_swipe_refresh = 2131231087;
            
            /// <summary>
            /// Declared last among the fragment_coverage_ names but valued 2131231063, the lowest
            /// of them. Right after fragment_coverage_, this name has a second underscore (95),
            /// while the others have letters, the lowest being d (100).
            /// </summary>
            public const int fragment_coverage__app_bar_layout = 2131231063;
            
            /// <summary>
            /// The twenty-four fragment_create_defect_ names span 2131231088 to 2131231111. create
            /// follows coverage because, after co and cr, o (111) is below r (114).
            /// </summary>
            public const int fragment_create_defect_appbarlayout = 2131231088;
            
            public const int fragment_create_defect_edit_text_description = 2131231089;
            
            public const int fragment_create_defect_edit_text_summary = 2131231090;
            
            public const int fragment_create_defect_image_view_assignee_icon = 2131231091;
            
            public const int fragment_create_defect_image_view_reporter_icon = 2131231092;
            
            public const int fragment_create_defect_linear_layout_content = 2131231093;
            
            public const int fragment_create_defect_progress_bar = 2131231094;
            
            public const int fragment_create_defect_relative_layout_assignee_container = 2131231095;
            
            public const int fragment_create_defect_relative_layout_reporter_container = 2131231096;
            
            public const int fragment_create_defect_spinner_fix_version_picker = 2131231097;
            
            public const int fragment_create_defect_spinner_issue_type_picker = 2131231098;
            
            public const int fragment_create_defect_spinner_priority_picker = 2131231099;
            
            public const int fragment_create_defect_spinner_project_picker = 2131231100;
            
            public const int fragment_create_defect_text_view_assignee_label = 2131231101;
            
            public const int fragment_create_defect_text_view_assignee_name = 2131231102;
            
            public const int fragment_create_defect_text_view_description_label = 2131231103;
            
            public const int fragment_create_defect_text_view_fix_version_label = 2131231104;
            
            public const int fragment_create_defect_text_view_issue_type_label = 2131231105;
            
            public const int fragment_create_defect_text_view_priority_label = 2131231106;
            
            public const int fragment_create_defect_text_view_project_label = 2131231107;
            
            public const int fragment_create_defect_text_view_reporter_label = 2131231108;
            
            public const int fragment_create_defect_text_view_reporter_name = 2131231109;
            
            public const int fragment_create_defect_text_view_summary_label = 2131231110;
            
            public const int fragment_create_defect_toolbar = 2131231111;
            
            /// <summary>
            /// fragment_favorite_listing_ takes 1112 to 1115. favorite follows create_defect
            /// because f is above c.
            /// </summary>
            public const int fragment_favorite_listing_empty_view = 2131231112;
            
            public const int fragment_favorite_listing_linear_layout_root_view = 2131231113;
            
            public const int fragment_favorite_listing_recycler_view = 2131231114;
            
            public const int fragment_favorite_listing_swipe_refresh = 2131231115;
            
            /// <summary>
            /// fragment_favorite_tab_ (1116 to 1120) comes after favorite_listing_ because t (116)
            /// is above l (108).
            /// </summary>
            public const int fragment_favorite_tab_app_bar_layout = 2131231116;
            
            public const int fragment_favorite_tab_constraint_layout_root_view = 2131231117;
            
            public const int fragment_favorite_tab_tab_layout = 2131231118;
            
            public const int fragment_favorite_tab_toolbar = 2131231119;
            
            public const int fragment_favorite_tab_view_pager = 2131231120;
            
            /// <summary>
            /// The twenty-eight fragment_filter_settings_ names occupy 2131231121 to 2131231148.
            /// create_toolbar (1124) sits among the button_ entries because, after b, c is the next
            /// leading letter.
            /// </summary>
            public const int fragment_filter_settings_appbar_layout = 2131231121;
            
            public const int fragment_filter_settings_button_accept_filters = 2131231122;
            
            public const int fragment_filter_settings_button_clear_filters = 2131231123;
            
            public const int fragment_filter_settings_create_toolbar = 2131231124;
            
            public const int fragment_filter_settings_expandable_titled_entry_assignee = 2131231125;
            
            public const int fragment_filter_settings_expandable_titled_entry_project = 2131231126;
            
            public const int fragment_filter_settings_expandable_titled_entry_resolution = 2131231127;
            
            public const int fragment_filter_settings_expandable_titled_entry_runstatus = 2131231128;
            
            public const int fragment_filter_settings_expandable_titled_entry_status = 2131231129;
            
            public const int fragment_filter_settings_expandable_titled_entry_type = 2131231130;
            
            public const int fragment_filter_settings_expandable_titled_entry_version = 2131231131;
            
            public const int fragment_filter_settings_linear_layout_content_holder = 2131231132;
            
            public const int fragment_filter_settings_nested_scroll_view = 2131231133;
            
            public const int fragment_filter_settings_relative_layout_assignee_holder = 2131231134;
            
            public const int fragment_filter_settings_spinner_project = 2131231135;
            
            public const int fragment_filter_settings_spinner_resolution = 2131231136;
            
            public const int fragment_filter_settings_spinner_runstatus = 2131231137;
            
            public const int fragment_filter_settings_spinner_status = 2131231138;
            
            public const int fragment_filter_settings_spinner_type = 2131231139;
            
            public const int fragment_filter_settings_spinner_version = 2131231140;
            
            public const int fragment_filter_settings_switch_assignee = 2131231141;
            
            public const int fragment_filter_settings_text_view_assignee = 2131231142;
            
            public const int fragment_filter_settings_text_view_project = 2131231143;
            
            public const int fragment_filter_settings_text_view_resolution = 2131231144;
            
            public const int fragment_filter_settings_text_view_runstatus = 2131231145;
            
            public const int fragment_filter_settings_text_view_status = 2131231146;
            
            public const int fragment_filter_settings_text_view_type = 2131231147;
            
            public const int fragment_filter_settings_text_view_version = 2131231148;
            
            /// <summary>
            /// The twenty-three fragment_generate_coverage_report_ names take 2131231149 to
            /// 2131231171. generate follows filter because g is above f.
            /// </summary>
            public const int fragment_generate_coverage_report_app_bar_layout = 2131231149;
            
            public const int fragment_generate_coverage_report_button = 2131231150;
            
            public const int fragment_generate_coverage_report_expandable_titled_entry_filter = 2131231151;
            
            public const int fragment_generate_coverage_report_expandable_titled_entry_scope = 2131231152;
            
            public const int fragment_generate_coverage_report_linear_layout_environment = 2131231153;
            
            public const int fragment_generate_coverage_report_linear_layout_fix_version = 2131231154;
            
            public const int fragment_generate_coverage_report_linear_layout_scope = 2131231155;
            
            public const int fragment_generate_coverage_report_linear_layout_test_plan = 2131231156;
            
            public const int fragment_generate_coverage_report_linear_layout_version = 2131231157;
            
            public const int fragment_generate_coverage_report_nested_scroll_view_root_view = 2131231158;
            
            public const int fragment_generate_coverage_report_relative_layout_container = 2131231159;
            
            public const int fragment_generate_coverage_report_spinner_environment = 2131231160;
            
            public const int fragment_generate_coverage_report_spinner_fix_version = 2131231161;
            
            public const int fragment_generate_coverage_report_spinner_scope = 2131231162;
            
            public const int fragment_generate_coverage_report_spinner_version = 2131231163;
            
            public const int fragment_generate_coverage_report_swipe_refresh_view = 2131231164;
            
            public const int fragment_generate_coverage_report_text_view_environment = 2131231165;
            
            public const int fragment_generate_coverage_report_text_view_fix_version = 2131231166;
            
            public const int fragment_generate_coverage_report_text_view_scope = 2131231167;
            
            public const int fragment_generate_coverage_report_text_view_test_plan = 2131231168;
            
            /// <summary>
            /// text_view_test_plan_selection (1169) is one above text_view_test_plan (1168) by the
            /// prefix rule, and both precede text_view_version (1170).
            /// </summary>
            public const int fragment_generate_coverage_report_text_view_test_plan_selection = 2131231169;
            
            public const int fragment_generate_coverage_report_text_view_version = 2131231170;
            
            public const int fragment_generate_coverage_report_toolbar = 2131231171;
            
            /// <summary>
            /// fragment_home_appbar_layout (1172) precedes the five fragment_home_listing_ names
            /// (1173 to 1177) because a (97) is below l (108).
            /// </summary>
            public const int fragment_home_appbar_layout = 2131231172;
            
            public const int fragment_home_listing_recycler_view_listing = 2131231173;
            
            public const int fragment_home_listing_relative_layout_container = 2131231174;
            
            public const int fragment_home_listing_relative_layout_root = 2131231175;
            
            public const int fragment_home_listing_swipe_refresh_layout_container = 2131231176;
            
            public const int fragment_home_listing_xray_empty_view = 2131231177;
            
            public const int fragment_home_relative_layout_root = 2131231178;
            
            /// <summary>
            /// tab_item_pending (1179) and tab_item_resolved (1180) precede tab_layout_navigation
            /// (1181) because i (105) is below l (108) after tab_.
            /// </summary>
            public const int fragment_home_tab_item_pending = 2131231179;
            
            public const int fragment_home_tab_item_resolved = 2131231180;
            
            public const int fragment_home_tab_layout_navigation = 2131231181;
            
            public const int fragment_home_toolbar = 2131231182;
            
            public const int fragment_home_view_pager_holder = 2131231183;
            
            /// <summary>
            /// The seventeen fragment_issue_listing_ names span 2131231184 to 2131231200. issue
            /// follows home because i is above h.
            /// </summary>
            public const int fragment_issue_listing_appbar_layout = 2131231184;
            
            public const int fragment_issue_listing_expandabletitleentry_selected = 2131231185;
            
            public const int fragment_issue_listing_image_view_empty_icon = 2131231186;
            
            public const int fragment_issue_listing_nested_scroll_view = 2131231187;
            
            public const int fragment_issue_listing_progressbar = 2131231188;
            
            public const int fragment_issue_listing_recycler_view_empty_container = 2131231189;
            
            public const int fragment_issue_listing_recycler_view_query_content_list = 2131231190;
            
            public const int fragment_issue_listing_recycler_view_selection_list = 2131231191;
            
            public const int fragment_issue_listing_relative_layout_content_holder = 2131231192;
            
            public const int fragment_issue_listing_relative_layout_list_holder = 2131231193;
            
            public const int fragment_issue_listing_relative_layout_progress_container = 2131231194;
            
            public const int fragment_issue_listing_relative_layout_query_section_holder = 2131231195;
            
            public const int fragment_issue_listing_relative_layout_root_view = 2131231196;
            
            public const int fragment_issue_listing_search_view_content_filter = 2131231197;
            
            public const int fragment_issue_listing_text_view_empty_message = 2131231198;
            
            public const int fragment_issue_listing_text_view_header = 2131231199;
            
            public const int fragment_issue_listing_toolbar = 2131231200;
            
            /// <summary>
            /// fragment_listing_app_bar_layout (1201) precedes the nine fragment_listing_search_
            /// names (1202 to 1210) because a is below s.
            /// </summary>
            public const int fragment_listing_app_bar_layout = 2131231201;
            
            public const int fragment_listing_search_collapsing_toolbar_layout = 2131231202;
            
            public const int fragment_listing_search_coordinator_layout = 2131231203;
            
            public const int fragment_listing_search_recycler_view_listing = 2131231204;
            
            public const int fragment_listing_search_relative_layout_container = 2131231205;
            
            public const int fragment_listing_search_relative_layout_root = 2131231206;
            
            public const int fragment_listing_search_swipe_refresh_layout_container = 2131231207;
            
            public const int fragment_listing_search_text_view_toolbar_title = 2131231208;
            
            public const int fragment_listing_search_toolbar = 2131231209;
            
            public const int fragment_listing_search_xray_empty_view = 2131231210;
            
            /// <summary>
            /// The eleven fragment_precondition_ names take 2131231211 to 2131231221, after
            /// listing_ because p is above l.
            /// </summary>
            public const int fragment_precondition_app_bar_layout = 2131231211;
            
            public const int fragment_precondition_linear_layout_container = 2131231212;
            
            public const int fragment_precondition_nested_scroll_view = 2131231213;
            
            public const int fragment_precondition_relative_layout_content_holder = 2131231214;
            
            public const int fragment_precondition_relative_layout_root_view = 2131231215;
            
            public const int fragment_precondition_space_last_view = 2131231216;
            
            public const int fragment_precondition_titled_entry_attachments = 2131231217;
            
            public const int fragment_precondition_titled_entry_description = 2131231218;
            
            public const int fragment_precondition_titled_entry_summary = 2131231219;
            
            public const int fragment_precondition_toolbar = 2131231220;
            
            public const int fragment_precondition_xray_swipe_refresh_layout = 2131231221;
            
            /// <summary>
            /// fragment_runs_ (1222 to 1223), fragment_steps_holder_ (1224 to 1226) and the
            /// fragment_test_ names follow. After fragment_, r is below s, which is below t.
            /// </summary>
            public const int fragment_runs_linear_layout_filter_indicator = 2131231222;
            
            public const int fragment_runs_relative_layout_page_indicator_holder = 2131231223;
            
            public const int fragment_steps_holder_navigation_indicator_bottom_indicator = 2131231224;
            
            public const int fragment_steps_holder_relative_layout_root_view = 2131231225;
            
            public const int fragment_steps_holder_viewpager_holder = 2131231226;
            
            /// <summary>
            /// fragment_test_issues_ (1227 to 1235) precedes fragment_test_run_ (1236 to 1251),
            /// which precedes fragment_test_step_ (1252 to 1266), because i is below r, which is
            /// below s.
            /// </summary>
            public const int fragment_test_issues_app_bar_layout = 2131231227;
            
            public const int fragment_test_issues_empty_view = 2131231228;
            
            public const int fragment_test_issues_linear_layout_filter_indicator = 2131231229;
            
            public const int fragment_test_issues_listing_relative_layout_root_view = 2131231230;
            
            public const int fragment_test_issues_recycler_view_contents = 2131231231;
            
            public const int fragment_test_issues_relative_layout_page_indicator_holder = 2131231232;
            
            public const int fragment_test_issues_relative_layout_swipe_contents = 2131231233;
            
            public const int fragment_test_issues_swipe_refresh = 2131231234;
            
            public const int fragment_test_issues_toolbar = 2131231235;
            
            /// <summary>
            /// The sixteen fragment_test_run_ names take 2131231236 to 2131231251. The
            /// titled_entry_ items run comment, defects, description, evidences, pre_conditions,
            /// summary, test_definition, test_steps, in letter order.
            /// </summary>
            public const int fragment_test_run_app_bar_layout = 2131231236;
            
            public const int fragment_test_run_linear_layout_container = 2131231237;
            
            public const int fragment_test_run_nested_scroll_view = 2131231238;
            
            public const int fragment_test_run_relative_layout_root_view = 2131231239;
            
            public const int fragment_test_run_text_view_full_name = 2131231240;
            
            public const int fragment_test_run_text_view_warning = 2131231241;
            
            public const int fragment_test_run_titled_entry_comment = 2131231242;
            
            public const int fragment_test_run_titled_entry_defects = 2131231243;
            
            public const int fragment_test_run_titled_entry_description = 2131231244;
            
            public const int fragment_test_run_titled_entry_evidences = 2131231245;
            
            public const int fragment_test_run_titled_entry_pre_conditions = 2131231246;
            
            public const int fragment_test_run_titled_entry_summary = 2131231247;
            
            public const int fragment_test_run_titled_entry_test_definition = 2131231248;
            
            public const int fragment_test_run_titled_entry_test_steps = 2131231249;
            
            public const int fragment_test_run_toolbar = 2131231250;
            
            public const int fragment_test_run_xray_swipe_refresh_layout = 2131231251;
            
            /// <summary>
            /// The fifteen fragment_test_step_ names span 2131231252 to 2131231266.
            /// xray_swipe_refresh_layout is the last fragment_ value.
            /// </summary>
            public const int fragment_test_step_app_bar_layout = 2131231252;
            
            public const int fragment_test_step_linear_layout_container = 2131231253;
            
            public const int fragment_test_step_nested_scroll_view = 2131231254;
            
            public const int fragment_test_step_relative_layout_content_holder = 2131231255;
            
            public const int fragment_test_step_relative_layout_root_view = 2131231256;
            
            public const int fragment_test_step_space_last_view = 2131231257;
            
            public const int fragment_test_step_text_view_step_status = 2131231258;
            
            public const int fragment_test_step_titled_entry_comment = 2131231259;
            
            public const int fragment_test_step_titled_entry_data = 2131231260;
            
            public const int fragment_test_step_titled_entry_defects = 2131231261;
            
            public const int fragment_test_step_titled_entry_evidences = 2131231262;
            
            public const int fragment_test_step_titled_entry_expcted_results = 2131231263;
            
            public const int fragment_test_step_titled_entry_step = 2131231264;
            
            public const int fragment_test_step_toolbar = 2131231265;
            
            public const int fragment_test_step_xray_swipe_refresh_layout = 2131231266;
            
            /// <summary>
            /// FUNCTION is 2131230722, third lowest in the class. Like the other all-uppercase
            /// names, its number comes from the uppercase F, not from its place among the f and g
            /// names.
            /// </summary>
            public const int FUNCTION = 2131230722;
            
            /// <summary>
            /// ghost_view is 2131231267, one above the last fragment_ value. gone (1268) and
            /// group_divider (1269) follow by their second letters, h, o and r.
            /// </summary>
            public const int ghost_view = 2131231267;
            
            public const int gone = 2131231268;
            
            public const int group_divider = 2131231269;
            
            /// <summary>
            /// home is 2131231270 and homeAsUp is 2131231271: a prefix sorts before any longer name
            /// that starts with it.
            /// </summary>
            public const int home = 2131231270;
            
            public const int homeAsUp = 2131231271;
            
            /// <summary>
            /// icon (1272), icon_group (1273) and icon_only (1274) come before ifRoom (1275)
            /// because, after i, c (99) is below f (102).
            /// </summary>
            public const int icon = 2131231272;
            
            public const int icon_group = 2131231273;
            
            public const int icon_only = 2131231274;
            
            public const int ifRoom = 2131231275;
            
            public const int image = 2131231276;
            
            /// <summary>
            /// imagepart (1277) precedes imgOnlinePart (1278) because, after im, a (97) is below g
            /// (103).
            /// </summary>
            public const int imagepart = 2131231277;
            
            public const int imgOnlinePart = 2131231278;
            
            public const int info = 2131231279;
            
            public const int invisible = 2131231280;
            
            public const int italic = 2131231281;
            
            public const int item_touch_helper_previous_elevation = 2131231282;
            
            public const int labeled = 2131231283;
            
            public const int largeLabel = 2131231284;
            
            public const int left = 2131231285;
            
            public const int light = 2131231286;
            
            /// <summary>
            /// Values come from sort position, not from the digit in a name. line1 and line3 are
            /// adjacent, at 2131231287 and 2131231288.
            /// </summary>
            public const int line1 = 2131231287;
            
            public const int line3 = 2131231288;
            
            public const int listMode = 2131231289;
            
            /// <summary>
            /// listMode (1289) precedes list_item (1290) because uppercase M (77) is below the
            /// underscore (95).
            /// </summary>
            public const int list_item = 2131231290;
            
            public const int masked = 2131231291;
            
            public const int media_actions = 2131231292;
            
            public const int message = 2131231293;
            
            /// <summary>
            /// META is 2131230723, fourth lowest. The four uppercase names already traced run ALT
            /// 720, CTRL 721, FUNCTION 722 and META 723, in letter order.
            /// </summary>
            public const int META = 2131230723;
            
            public const int middle = 2131231294;
            
            public const int mini = 2131231295;
            
            public const int mtrl_child_content_container = 2131231296;
            
            public const int mtrl_internal_children_alpha_tag = 2131231297;
            
            public const int multiply = 2131231298;
            
            /// <summary>
            /// The sixteen navigation_bar_user_info_ names take 2131231299 to 2131231314. The six
            /// option_layout_ entries (1301 to 1306) run rate_us, send_feedback, show_about,
            /// show_support, show_terms and sign_out, in letter order.
            /// </summary>
            public const int navigation_bar_user_info_image_view_user_icon = 2131231299;
            
            public const int navigation_bar_user_info_linear_layout_options_container = 2131231300;
            
            public const int navigation_bar_user_info_option_layout_rate_us = 2131231301;
            
            public const int navigation_bar_user_info_option_layout_send_feedback = 2131231302;
            
            public const int navigation_bar_user_info_option_layout_show_about = 2131231303;
            
            public const int navigation_bar_user_info_option_layout_show_support = 2131231304;
            
            public const int navigation_bar_user_info_option_layout_show_terms = 2131231305;
            
            public const int navigation_bar_user_info_option_layout_sign_out = 2131231306;
            
            public const int navigation_bar_user_info_relative_layout_footbar = 2131231307;
            
            public const int navigation_bar_user_info_relative_layout_header_container = 2131231308;
            
            public const int navigation_bar_user_info_relative_layout_root = 2131231309;
            
            public const int navigation_bar_user_info_text_view_app_name = 2131231310;
            
            public const int navigation_bar_user_info_text_view_jirainstance = 2131231311;
            
            public const int navigation_bar_user_info_text_view_user_email = 2131231312;
            
            public const int navigation_bar_user_info_text_view_user_name = 2131231313;
            
            public const int navigation_bar_user_info_text_view_xrayversion = 2131231314;
            
            /// <summary>
            /// navigation_header_container (1315) follows every navigation_bar_ value because h
            /// (104) is above b (98).
            /// </summary>
            public const int navigation_header_container = 2131231315;
            
            /// <summary>
            /// never (1316), none (1317) and normal (1318) are ordered by their second and third
            /// characters: e before o, then n before r.
            /// </summary>
            public const int never = 2131231316;
            
            public const int none = 2131231317;
            
            public const int normal = 2131231318;
            
            public const int notification_background = 2131231319;
            
            public const int notification_main_column = 2131231320;
            
            public const int notification_main_column_container = 2131231321;
            
            public const int nowrap = 2131231322;
            
            public const int outline = 2131231323;
            
            public const int packed = 2131231324;
            
            public const int parallax = 2131231325;
            
            public const int parent = 2131231326;
            
            public const int parentPanel = 2131231327;
            
            /// <summary>
            /// parentPanel (1327) precedes parent_matrix (1328) because uppercase P (80) is below
            /// the underscore (95), and both follow parent (1326).
            /// </summary>
            public const int parent_matrix = 2131231328;
            
            public const int percent = 2131231329;
            
            public const int pin = 2131231330;
            
            public const int progress_circular = 2131231331;
            
            public const int progress_horizontal = 2131231332;
            
            public const int radio = 2131231333;
            
            public const int right = 2131231334;
            
            public const int right_icon = 2131231335;
            
            public const int right_side = 2131231336;
            
            public const int row = 2131231337;
            
            public const int row_reverse = 2131231338;
            
            public const int save_image_matrix = 2131231339;
            
            public const int save_non_transition_alpha = 2131231340;
            
            public const int save_scale_type = 2131231341;
            
            public const int screen = 2131231342;
            
            public const int scroll = 2131231343;
            
            /// <summary>
            /// Declared first among the scroll names but valued 2131231347. Uppercase I (73) and V
            /// (86) are below lowercase a (97), so scrollIndicatorDown (1344), scrollIndicatorUp
            /// (1345) and scrollView (1346) come before it.
            /// </summary>
            public const int scrollable = 2131231347;
            
            public const int scrollIndicatorDown = 2131231344;
            
            public const int scrollIndicatorUp = 2131231345;
            
            public const int scrollView = 2131231346;
            
            public const int search_badge = 2131231348;
            
            public const int search_bar = 2131231349;
            
            public const int search_button = 2131231350;
            
            public const int search_close_btn = 2131231351;
            
            public const int search_edit_frame = 2131231352;
            
            public const int search_go_btn = 2131231353;
            
            public const int search_mag_icon = 2131231354;
            
            public const int search_plate = 2131231355;
            
            public const int search_src_text = 2131231356;
            
            public const int search_voice_btn = 2131231357;
            
            /// <summary>
            /// Declared before select_dialog_listview but valued 2131231359, one above it. After
            /// select, the underscore (95) is below e (101).
            /// </summary>
            public const int selected = 2131231359;
            
            public const int select_dialog_listview = 2131231358;
            
            /// <summary>
            /// SHIFT is 2131230724, fifth lowest, between META (723) and SYM (725).
            /// </summary>
            public const int SHIFT = 2131230724;
            
            public const int shortcut = 2131231360;
            
            public const int showCustom = 2131231361;
            
            public const int showHome = 2131231362;
            
            public const int showTitle = 2131231363;
            
            public const int smallLabel = 2131231364;
            
            public const int snackbar_action = 2131231365;
            
            public const int snackbar_text = 2131231366;
            
            public const int snap = 2131231367;
            
            public const int snapMargins = 2131231368;
            
            /// <summary>
            /// Declared first among the space names but valued 2131231372. space_around (1369),
            /// space_between (1370) and space_evenly (1371) come first because the underscore is
            /// below r after space.
            /// </summary>
            public const int spacer = 2131231372;
            
            public const int space_around = 2131231369;
            
            public const int space_between = 2131231370;
            
            public const int space_evenly = 2131231371;
            
            public const int split_action_bar = 2131231373;
            
            public const int spread = 2131231374;
            
            public const int spread_inside = 2131231375;
            
            public const int src_atop = 2131231376;
            
            public const int src_in = 2131231377;
            
            public const int src_over = 2131231378;
            
            public const int standard = 2131231379;
            
            public const int start = 2131231380;
            
            public const int startToEnd = 2131231381;
            
            public const int status_bar_latest_event_content = 2131231382;
            
            public const int stretch = 2131231383;
            
            public const int submenuarrow = 2131231384;
            
            public const int submit_area = 2131231385;
            
            /// <summary>
            /// SYM is 2131230725, the highest uppercase-name value, one below action0 at
            /// 2131230726.
            /// </summary>
            public const int SYM = 2131230725;
            
            public const int tabMode = 2131231386;
            
            public const int tag_transition_group = 2131231387;
            
            public const int tag_unhandled_key_event_manager = 2131231388;
            
            public const int tag_unhandled_key_listeners = 2131231389;
            
            public const int text = 2131231390;
            
            public const int text2 = 2131231391;
            
            /// <summary>
            /// textinput_counter is 2131231396. text (1390), text2 (1391), textSpacerNoButtons
            /// (1392), textSpacerNoTitle (1393), textStart (1394) and text_input_password_toggle
            /// (1395) come first, because the digit 2, uppercase S and the underscore are all below
            /// lowercase i.
            /// </summary>
            public const int textinput_counter = 2131231396;
            
            public const int textinput_error = 2131231397;
            
            public const int textinput_helper_text = 2131231398;
            
            public const int textSpacerNoButtons = 2131231392;
            
            public const int textSpacerNoTitle = 2131231393;
            
            public const int textStart = 2131231394;
            
            public const int text_input_password_toggle = 2131231395;
            
            /// <summary>
            /// time (1399) precedes title (1400) because m is below t. titleDividerNoCustom (1401)
            /// precedes title_template (1402) because uppercase D (68) is below the underscore.
            /// </summary>
            public const int time = 2131231399;
            
            public const int title = 2131231400;
            
            public const int titleDividerNoCustom = 2131231401;
            
            public const int title_template = 2131231402;
            
            /// <summary>
            /// toolbar_count_ (1403 to 1406) precedes toolbar_create_ (1407 to 1409) because, after
            /// c, o (111) is below r (114).
            /// </summary>
            public const int toolbar_count_button_action = 2131231403;
            
            public const int toolbar_count_checkbox_all = 2131231404;
            
            public const int toolbar_count_relative_layout_root_view = 2131231405;
            
            public const int toolbar_count_text_view_count = 2131231406;
            
            public const int toolbar_create_button_create = 2131231407;
            
            public const int toolbar_create_image_button_close = 2131231408;
            
            public const int toolbar_create_text_view_title = 2131231409;
            
            /// <summary>
            /// top (1410), topPanel (1411) and touch_outside (1412) follow the toolbar_ names.
            /// After to, o is below p, which is below u.
            /// </summary>
            public const int top = 2131231410;
            
            public const int topPanel = 2131231411;
            
            public const int touch_outside = 2131231412;
            
            public const int transition_current_scene = 2131231413;
            
            public const int transition_layout_save = 2131231414;
            
            public const int transition_position = 2131231415;
            
            public const int transition_scene_layoutid_cache = 2131231416;
            
            public const int transition_transform = 2131231417;
            
            public const int uniform = 2131231418;
            
            public const int unlabeled = 2131231419;
            
            public const int up = 2131231420;
            
            public const int upToDown = 2131231421;
            
            public const int useLogo = 2131231422;
            
            /// <summary>
            /// The view_ groups follow one another: confirmation_edit_text_ (1423 to 1427),
            /// empty_listing_ (1428 to 1431), expandable_titled_entry_ (1432 to 1434),
            /// navigation_indicator_ (1435 to 1437), offset_helper (1438), titled_entry_ (1439 to
            /// 1441).
            /// </summary>
            public const int view_confirmation_edit_text_button_cancel_edit = 2131231423;
            
            public const int view_confirmation_edit_text_button_confirm_edit = 2131231424;
            
            public const int view_confirmation_edit_text_edit_text_input = 2131231425;
            
            public const int view_confirmation_edit_text_relative_layout_button_container = 2131231426;
            
            public const int view_confirmation_edit_text_relative_layout_root_view = 2131231427;
            
            public const int view_empty_listing_image_view_icon = 2131231428;
            
            public const int view_empty_listing_linear_layout_container = 2131231429;
            
            public const int view_empty_listing_relative_layout_root = 2131231430;
            
            public const int view_empty_listing_text_view_message = 2131231431;
            
            public const int view_expandable_titled_entry_image_view_expand_icon = 2131231432;
            
            public const int view_expandable_titled_entry_relative_layout_header_container = 2131231433;
            
            public const int view_expandable_titled_entry_text_view_title = 2131231434;
            
            public const int view_navigation_indicator_button_action = 2131231435;
            
            public const int view_navigation_indicator_flexbot_layout_page_indicator_holder = 2131231436;
            
            public const int view_navigation_indicator_linear_layout_root_view = 2131231437;
            
            public const int view_offset_helper = 2131231438;
            
            public const int view_titled_entry_linear_layout_container = 2131231439;
            
            public const int view_titled_entry_relative_layout_root_view = 2131231440;
            
            public const int view_titled_entry_text_view_title = 2131231441;
            
            /// <summary>
            /// visible (1442) follows every view_ name because, after vi, e (101) is below s (115).
            /// webview (1443), wide (1444) and withText (1445) follow by w and then e, d and t.
            /// </summary>
            public const int visible = 2131231442;
            
            public const int webview = 2131231443;
            
            public const int wide = 2131231444;
            
            public const int withText = 2131231445;
            
            public const int wrap = 2131231446;
            
            public const int wrap_content = 2131231447;
            
            /// <summary>
            /// wrap_reverse holds 2131231448, the highest value. From 2131230720, that spans
            /// 2131231448 − 2131230720 + 1 = 729 numbers, matching the 729 constants. It is
            /// 16252199 below int.MaxValue, and no value in the class is zero or negative. A switch
            /// that uses two of these as case labels compiles only if their values differ.
            /// </summary>
            public const int wrap_reverse = 2131231448;
        }
    }
}
