#pragma warning disable 1591

namespace Xray.Droid {
	
	
	/// <summary>
	///  Fake class to allow Xamarin Android Designer to work.
	/// </summary>
	public partial class Resource {
		
		public partial class Animation {
			
			// aapt resource value: 2130771968
			public const int rotate_anticlockwise = 2130771968;
			
			// aapt resource value: 2130771969
			public const int rotate_clockwise = 2130771969;
			
			// aapt resource value: 2130771970
			public const int rotation_down_anim = 2130771970;
			
			// aapt resource value: 2130771971
			public const int rotation_up_anim = 2130771971;
		}
		
		public partial class Attribute {
			
			// aapt resource value: 2130903040
			public const int msg = 2130903040;
			
			// aapt resource value: 2130903041
			public const int icon = 2130903041;
			
			// aapt resource value: 2130903042
			public const int maxMessageWidth = 2130903042;
			
			// aapt resource value: 2130903043
			public const int iconWidth = 2130903043;
			
			// aapt resource value: 2130903044
			public const int iconHeight = 2130903044;
			
			// aapt resource value: 2130903045
			public const int messageColor = 2130903045;
			
			// aapt resource value: 2130903046
			public const int iconColor = 2130903046;
			
			// aapt resource value: 2130903047
			public const int allowTintChange = 2130903047;
			
			// aapt resource value: 2130903048
			public const int menu_option_message = 2130903048;
			
			// aapt resource value: 2130903049
			public const int menu_option_drawable = 2130903049;
			
			// aapt resource value: 2130903050
			public const int menu_option_color = 2130903050;
			
			// aapt resource value: 2130903051
			public const int menu_option_icon_color = 2130903051;
			
			// aapt resource value: 2130903093
			public const int allow_ui_action = 2130903093;
			
			// aapt resource value: 2130903146
			public const int cancelButtonText = 2130903146;
			
			// aapt resource value: 2130903147
			public const int cancelTextColor = 2130903147;
			
			// aapt resource value: 2130903148
			public const int cancelTextSize = 2130903148;
			
			// aapt resource value: 2130903208
			public const int confirmButtonText = 2130903208;
			
			// aapt resource value: 2130903209
			public const int confirmTextColor = 2130903209;
			
			// aapt resource value: 2130903210
			public const int confirmTextSize = 2130903210;
			
			// aapt resource value: 2130903221
			public const int entryContent = 2130903221;
			
			// aapt resource value: 2130903230
			public const int xsb_cornerRadius = 2130903230;
			
			// aapt resource value: 2130903231
			public const int countPostFix = 2130903231;
			
			// aapt resource value: 2130903236
			public const int createButtonText = 2130903236;
			
			// aapt resource value: 2130903238
			public const int defaultColor = 2130903238;
			
			// aapt resource value: 2130903243
			public const int startAt = 2130903243;
			
			// aapt resource value: 2130903260
			public const int emptyColor = 2130903260;
			
			// aapt resource value: 2130903265
			public const int errorMessage = 2130903265;
			
			// aapt resource value: 2130903266
			public const int placeholderTextColor = 2130903266;
			
			// aapt resource value: 2130903269
			public const int expander_expand = 2130903269;
			
			// aapt resource value: 2130903288
			public const int fillColor = 2130903288;
			
			// aapt resource value: 2130903312
			public const int hideCancel = 2130903312;
			
			// aapt resource value: 2130903316
			public const int hint = 2130903316;
			
			// aapt resource value: 2130903318
			public const int hintColor = 2130903318;
			
			// aapt resource value: 2130903444
			public const int barMainTextSize = 2130903444;
			
			// aapt resource value: 2130903491
			public const int refChild = 2130903491;
			
			// aapt resource value: 2130903492
			public const int childIndex = 2130903492;
			
			// aapt resource value: 2130903496
			public const int barSecondaryTextSize = 2130903496;
			
			// aapt resource value: 2130903501
			public const int showEmpty = 2130903501;
			
			// aapt resource value: 2130903502
			public const int barShowEmptyBackground = 2130903502;
			
			// aapt resource value: 2130903507
			public const int barShowStatusCount = 2130903507;
			
			// aapt resource value: 2130903509
			public const int barShowStatusPercentage = 2130903509;
			
			// aapt resource value: 2130903511
			public const int expander_show_title = 2130903511;
			
			// aapt resource value: 2130903570
			public const int text = 2130903570;
			
			// aapt resource value: 2130903593
			public const int textColor = 2130903593;
			
			// aapt resource value: 2130903598
			public const int textSize = 2130903598;
			
			// aapt resource value: 2130903610
			public const int title = 2130903610;
			
			// aapt resource value: 2130903611
			public const int titleColor = 2130903611;
		}
		
		public partial class Color {
			
			// aapt resource value: 2131034112
			public const int backgroundPrimary = 2131034112;
			
			// aapt resource value: 2131034113
			public const int brightgray = 2131034113;
			
			// aapt resource value: 2131034114
			public const int colorPrimary = 2131034114;
			
			// aapt resource value: 2131034115
			public const int colorPrimaryDark = 2131034115;
			
			// aapt resource value: 2131034116
			public const int colorTextPrimary = 2131034116;
			
			// aapt resource value: 2131034117
			public const int colorWhiteText = 2131034117;
			
			// aapt resource value: 2131034118
			public const int icon_gray = 2131034118;
			
			// aapt resource value: 2131034119
			public const int of_primary_color = 2131034119;
			
			// aapt resource value: 2131034120
			public const int status_bar = 2131034120;
		}
		
		public partial class Dimension {
			
			// aapt resource value: 2131099648
			public const int xe_default_icon_height = 2131099648;
			
			// aapt resource value: 2131099649
			public const int xe_default_icon_width = 2131099649;
		}
		
		public partial class Drawable {
			
			// aapt resource value: 2131165184
			public const int begin_listing_executions = 2131165184;
			
			// aapt resource value: 2131165185
			public const int begin_listing_plans = 2131165185;
			
			// aapt resource value: 2131165186
			public const int begin_listing_reports = 2131165186;
			
			// aapt resource value: 2131165187
			public const int empty_shoppipng = 2131165187;
			
			// aapt resource value: 2131165188
			public const int favorite_on_icon = 2131165188;
			
			// aapt resource value: 2131165189
			public const int filled_circle_cyan = 2131165189;
			
			// aapt resource value: 2131165190
			public const int filled_circle_grey = 2131165190;
			
			// aapt resource value: 2131165191
			public const int ic_defect_default = 2131165191;
			
			// aapt resource value: 2131165361
			public const int ic_favorite = 2131165361;
			
			// aapt resource value: 2131165192
			public const int ic_filter = 2131165192;
			
			// aapt resource value: 2131165193
			public const int ic_material_projects = 2131165193;
			
			// aapt resource value: 2131165194
			public const int ic_material_runs = 2131165194;
			
			// aapt resource value: 2131165367
			public const int ic_not_favorite = 2131165367;
			
			// aapt resource value: 2131165381
			public const int ic_project_default = 2131165381;
			
			// aapt resource value: 2131165195
			public const int ic_release_versions_active_36dp = 2131165195;
			
			// aapt resource value: 2131165196
			public const int ic_sb_issue = 2131165196;
			
			// aapt resource value: 2131165197
			public const int ic_search = 2131165197;
			
			// aapt resource value: 2131165198
			public const int ic_star_black_24dp = 2131165198;
			
			// aapt resource value: 2131165199
			public const int ic_star_border_black_24dp = 2131165199;
			
			// aapt resource value: 2131165390
			public const int ic_sub_test_execution_active_36dp = 2131165390;
			
			// aapt resource value: 2131165200
			public const int ic_table_black_24dp = 2131165200;
			
			// aapt resource value: 2131165393
			public const int ic_test_execution_active_36dp = 2131165393;
			
			// aapt resource value: 2131165394
			public const int ic_test_plan_active_36dp = 2131165394;
			
			// aapt resource value: 2131165201
			public const int ic_tunnel_36dp = 2131165201;
			
			// aapt resource value: 2131165202
			public const int ic_user = 2131165202;
			
			// aapt resource value: 2131165203
			public const int icons8_golf_100 = 2131165203;
			
			// aapt resource value: 2131165204
			public const int icons8_portfolio_100 = 2131165204;
			
			// aapt resource value: 2131165205
			public const int idconInnerMask = 2131165205;
			
			// aapt resource value: 2131165206
			public const int notification_warn = 2131165206;
			
			// aapt resource value: 2131165207
			public const int slight_arrow_down_cyan = 2131165207;
			
			// aapt resource value: 2131165208
			public const int slight_arrow_up_cyan = 2131165208;
			
			// aapt resource value: 2131165209
			public const int tabbar_other_on = 2131165209;
			
			// aapt resource value: 2131165210
			public const int traceabilityXrayStub = 2131165210;
		}
		
		public partial class Id {
			
			// aapt resource value: 2131231449
			public const int AboutAndSupportButton = 2131231449;
			
			// aapt resource value: 2131231450
			public const int AttachmentRecyclerView = 2131231450;
			
			// aapt resource value: 2131231451
			public const int BorderSpace = 2131231451;
			
			// aapt resource value: 2131231452
			public const int CheckBox = 2131231452;
			
			// aapt resource value: 2131231453
			public const int CheckedImage = 2131231453;
			
			// aapt resource value: 2131231454
			public const int ContentContainer = 2131231454;
			
			// aapt resource value: 2131231455
			public const int ContentHolder = 2131231455;
			
			// aapt resource value: 2131231456
			public const int ContentList = 2131231456;
			
			// aapt resource value: 2131231457
			public const int ContentRecycler = 2131231457;
			
			// aapt resource value: 2131231458
			public const int CountText = 2131231458;
			
			// aapt resource value: 2131231459
			public const int DefectsRecycler = 2131231459;
			
			// aapt resource value: 2131231460
			public const int Description = 2131231460;
			
			// aapt resource value: 2131231461
			public const int DescriptionText = 2131231461;
			
			// aapt resource value: 2131231462
			public const int DescriptionView = 2131231462;
			
			// aapt resource value: 2131231463
			public const int DetailsText = 2131231463;
			
			// aapt resource value: 2131231464
			public const int EmptyContainer = 2131231464;
			
			// aapt resource value: 2131231465
			public const int EmptyLayoutContainer = 2131231465;
			
			// aapt resource value: 2131231466
			public const int EnvironmentTitleView = 2131231466;
			
			// aapt resource value: 2131231467
			public const int EvidenceIcon = 2131231467;
			
			// aapt resource value: 2131231468
			public const int ExpandIndicatorIcon = 2131231468;
			
			// aapt resource value: 2131231469
			public const int Expandable = 2131231469;
			
			// aapt resource value: 2131231470
			public const int FavoriteIcon = 2131231470;
			
			// aapt resource value: 2131231471
			public const int FilterIndicatorContainer = 2131231471;
			
			// aapt resource value: 2131231472
			public const int FilterIndicatorHolder = 2131231472;
			
			// aapt resource value: 2131231473
			public const int FixVersionTitleView = 2131231473;
			
			// aapt resource value: 2131231474
			public const int FragDefectView_Attachments = 2131231474;
			
			// aapt resource value: 2131231475
			public const int FragDefectView_Description = 2131231475;
			
			// aapt resource value: 2131231476
			public const int FragDefectView_LayoutHolder = 2131231476;
			
			// aapt resource value: 2131231477
			public const int FragDefectView_ScrollView = 2131231477;
			
			// aapt resource value: 2131231478
			public const int FragDefectView_Summary = 2131231478;
			
			// aapt resource value: 2131231479
			public const int FragDefectView_Swipe = 2131231479;
			
			// aapt resource value: 2131231480
			public const int FrameLayout1 = 2131231480;
			
			// aapt resource value: 2131231481
			public const int GeneralFragContainer = 2131231481;
			
			// aapt resource value: 2131231482
			public const int HeaderContainer = 2131231482;
			
			// aapt resource value: 2131231483
			public const int HeaderView = 2131231483;
			
			// aapt resource value: 2131231484
			public const int HolderContent = 2131231484;
			
			// aapt resource value: 2131231485
			public const int HolderContentListView = 2131231485;
			
			// aapt resource value: 2131231486
			public const int HolderContentTitle = 2131231486;
			
			// aapt resource value: 2131231487
			public const int HolderEmpty = 2131231487;
			
			// aapt resource value: 2131231488
			public const int HolderSwipe = 2131231488;
			
			// aapt resource value: 2131231489
			public const int Icon = 2131231489;
			
			// aapt resource value: 2131231490
			public const int IconImage = 2131231490;
			
			// aapt resource value: 2131231491
			public const int JiraInstance = 2131231491;
			
			// aapt resource value: 2131231492
			public const int LinkAdaptableLayout = 2131231492;
			
			// aapt resource value: 2131231493
			public const int LinkedDefects = 2131231493;
			
			// aapt resource value: 2131231494
			public const int LoadingMessageView = 2131231494;
			
			// aapt resource value: 2131231495
			public const int MainContent = 2131231495;
			
			// aapt resource value: 2131231496
			public const int MainNavigationView = 2131231496;
			
			// aapt resource value: 2131231497
			public const int NavigationContainer = 2131231497;
			
			// aapt resource value: 2131231498
			public const int NavigationFrame = 2131231498;
			
			// aapt resource value: 2131231499
			public const int ProjectTitleView = 2131231499;
			
			// aapt resource value: 2131231500
			public const int RateUsOption = 2131231500;
			
			// aapt resource value: 2131231501
			public const int RequirementStatusList = 2131231501;
			
			// aapt resource value: 2131231502
			public const int RootContentFrame = 2131231502;
			
			// aapt resource value: 2131231503
			public const int RootEmptyView = 2131231503;
			
			// aapt resource value: 2131231504
			public const int RootLoadingView = 2131231504;
			
			// aapt resource value: 2131231505
			public const int RootScrollView = 2131231505;
			
			// aapt resource value: 2131231506
			public const int RootSwipeRefresh = 2131231506;
			
			// aapt resource value: 2131231507
			public const int RootToolbar = 2131231507;
			
			// aapt resource value: 2131231508
			public const int SearchItemIcon = 2131231508;
			
			// aapt resource value: 2131231509
			public const int SendFeedbackOption = 2131231509;
			
			// aapt resource value: 2131231510
			public const int SignOutOption = 2131231510;
			
			// aapt resource value: 2131231511
			public const int SpaceView = 2131231511;
			
			// aapt resource value: 2131231512
			public const int SplashActivityProgressBar = 2131231512;
			
			// aapt resource value: 2131231513
			public const int SplashActivityWelcomeMessage = 2131231513;
			
			// aapt resource value: 2131231514
			public const int SplashActivityWelcomeTitle = 2131231514;
			
			// aapt resource value: 2131231515
			public const int StatusText = 2131231515;
			
			// aapt resource value: 2131231516
			public const int StatusView = 2131231516;
			
			// aapt resource value: 2131231517
			public const int Summary = 2131231517;
			
			// aapt resource value: 2131231518
			public const int SwipeRefresh = 2131231518;
			
			// aapt resource value: 2131231519
			public const int SwipeRefreshLayout = 2131231519;
			
			// aapt resource value: 2131231520
			public const int TermsOfUseAndSupport = 2131231520;
			
			// aapt resource value: 2131231521
			public const int TestStepsHolderNavigationIndicator = 2131231521;
			
			// aapt resource value: 2131231522
			public const int TestStepsHolderViewPager = 2131231522;
			
			// aapt resource value: 2131231523
			public const int TestStepsToolbar = 2131231523;
			
			// aapt resource value: 2131231524
			public const int TestSummarySwipeRefresh = 2131231524;
			
			// aapt resource value: 2131231525
			public const int TierStub = 2131231525;
			
			// aapt resource value: 2131231526
			public const int TierText = 2131231526;
			
			// aapt resource value: 2131231527
			public const int TitleText = 2131231527;
			
			// aapt resource value: 2131231528
			public const int TitleView = 2131231528;
			
			// aapt resource value: 2131231529
			public const int ToolbarHolder = 2131231529;
			
			// aapt resource value: 2131231530
			public const int UserEmail = 2131231530;
			
			// aapt resource value: 2131231531
			public const int UserIcon = 2131231531;
			
			// aapt resource value: 2131231532
			public const int UserInfoArea = 2131231532;
			
			// aapt resource value: 2131231533
			public const int UserMenuWillSupport = 2131231533;
			
			// aapt resource value: 2131231534
			public const int UserName = 2131231534;
			
			// aapt resource value: 2131231535
			public const int UserProfileNavigationView = 2131231535;
			
			// aapt resource value: 2131231536
			public const int VersionTitleView = 2131231536;
			
			// aapt resource value: 2131231537
			public const int XrayAppVersion = 2131231537;
			
			// aapt resource value: 2131231538
			public const int XrayVersion = 2131231538;
			
			// aapt resource value: 2131231539
			public const int accept_button = 2131231539;
			
			// aapt resource value: 2131231540
			public const int action_toolbar_holder = 2131231540;
			
			// aapt resource value: 2131231541
			public const int activity_title = 2131231541;
			
			// aapt resource value: 2131231542
			public const int addSubTask_layout = 2131231542;
			
			// aapt resource value: 2131231543
			public const int app_main_replacable = 2131231543;
			
			// aapt resource value: 2131231544
			public const int apply_to_version_spinner = 2131231544;
			
			// aapt resource value: 2131231545
			public const int apply_to_version_title = 2131231545;
			
			// aapt resource value: 2131231546
			public const int assignedToMeOptionText = 2131231546;
			
			// aapt resource value: 2131231547
			public const int assignedToMeSwitch = 2131231547;
			
			// aapt resource value: 2131231548
			public const int assigneeIcon = 2131231548;
			
			// aapt resource value: 2131231549
			public const int assigneeText = 2131231549;
			
			// aapt resource value: 2131231550
			public const int assigneeTitle = 2131231550;
			
			// aapt resource value: 2131231551
			public const int attachmentdescription = 2131231551;
			
			// aapt resource value: 2131231552
			public const int attachmenticon = 2131231552;
			
			// aapt resource value: 2131231553
			public const int btnSetFilters = 2131231553;
			
			// aapt resource value: 2131231554
			public const int btn_cancel = 2131231554;
			
			// aapt resource value: 2131231555
			public const int btn_confirm = 2131231555;
			
			// aapt resource value: 2131231556
			public const int button = 2131231556;
			
			// aapt resource value: 2131231557
			public const int camera_layout = 2131231557;
			
			// aapt resource value: 2131231558
			public const int circle_image = 2131231558;
			
			// aapt resource value: 2131231559
			public const int comment = 2131231559;
			
			// aapt resource value: 2131231560
			public const int confirmation_container = 2131231560;
			
			// aapt resource value: 2131231561
			public const int containerView = 2131231561;
			
			// aapt resource value: 2131231562
			public const int contentList = 2131231562;
			
			// aapt resource value: 2131231563
			public const int content_containerView = 2131231563;
			
			// aapt resource value: 2131231564
			public const int content_list = 2131231564;
			
			// aapt resource value: 2131231565
			public const int coverageDetails = 2131231565;
			
			// aapt resource value: 2131231566
			public const int coverageReqeuerment = 2131231566;
			
			// aapt resource value: 2131231567
			public const int coverageRequeirement = 2131231567;
			
			// aapt resource value: 2131231568
			public const int coverageRequeirementHeader = 2131231568;
			
			// aapt resource value: 2131231569
			public const int createDefect_layout = 2131231569;
			
			// aapt resource value: 2131231570
			public const int createSubTask_layout = 2131231570;
			
			// aapt resource value: 2131231571
			public const int createToolbar = 2131231571;
			
			// aapt resource value: 2131231572
			public const int create_content_title = 2131231572;
			
			// aapt resource value: 2131231573
			public const int create_toolbar = 2131231573;
			
			// aapt resource value: 2131231574
			public const int create_toolbar_btn = 2131231574;
			
			// aapt resource value: 2131231575
			public const int create_toolbar_title_tv = 2131231575;
			
			// aapt resource value: 2131231576
			public const int data = 2131231576;
			
			// aapt resource value: 2131231577
			public const int defect_dialog_title = 2131231577;
			
			// aapt resource value: 2131231578
			public const int defects = 2131231578;
			
			// aapt resource value: 2131231579
			public const int description = 2131231579;
			
			// aapt resource value: 2131231580
			public const int descriptionEditText = 2131231580;
			
			// aapt resource value: 2131231581
			public const int descriptionTitle = 2131231581;
			
			// aapt resource value: 2131231582
			public const int descriptionView = 2131231582;
			
			// aapt resource value: 2131231583
			public const int detail_holder = 2131231583;
			
			// aapt resource value: 2131231584
			public const int dialog_title_addSubTask = 2131231584;
			
			// aapt resource value: 2131231585
			public const int dialog_title_camera = 2131231585;
			
			// aapt resource value: 2131231586
			public const int dialog_title_createDefect = 2131231586;
			
			// aapt resource value: 2131231587
			public const int dialog_title_createSubTask = 2131231587;
			
			// aapt resource value: 2131231588
			public const int dialog_title_document = 2131231588;
			
			// aapt resource value: 2131231589
			public const int dialog_title_gallery = 2131231589;
			
			// aapt resource value: 2131231590
			public const int divider = 2131231590;
			
			// aapt resource value: 2131231591
			public const int document_layout = 2131231591;
			
			// aapt resource value: 2131231592
			public const int drawerLayout = 2131231592;
			
			// aapt resource value: 2131231593
			public const int editText = 2131231593;
			
			// aapt resource value: 2131231594
			public const int emptyView = 2131231594;
			
			// aapt resource value: 2131231595
			public const int empty_list_message = 2131231595;
			
			// aapt resource value: 2131231596
			public const int empty_note = 2131231596;
			
			// aapt resource value: 2131231597
			public const int environementResetZone = 2131231597;
			
			// aapt resource value: 2131231598
			public const int environemnt_spinner = 2131231598;
			
			// aapt resource value: 2131231599
			public const int environmentTitle = 2131231599;
			
			// aapt resource value: 2131231600
			public const int environmentZone = 2131231600;
			
			// aapt resource value: 2131231601
			public const int environment_spinner = 2131231601;
			
			// aapt resource value: 2131231602
			public const int environment_title = 2131231602;
			
			// aapt resource value: 2131231603
			public const int et_input = 2131231603;
			
			// aapt resource value: 2131231604
			public const int evidences = 2131231604;
			
			// aapt resource value: 2131231605
			public const int exp_expander_image = 2131231605;
			
			// aapt resource value: 2131231606
			public const int exp_header_container = 2131231606;
			
			// aapt resource value: 2131231607
			public const int exp_title = 2131231607;
			
			// aapt resource value: 2131231608
			public const int expandable_toolbar = 2131231608;
			
			// aapt resource value: 2131231609
			public const int favoriteList_contents = 2131231609;
			
			// aapt resource value: 2131231610
			public const int favoriteList_empty = 2131231610;
			
			// aapt resource value: 2131231611
			public const int favoriteList_refreshView = 2131231611;
			
			// aapt resource value: 2131231612
			public const int favoriteStateIcon = 2131231612;
			
			// aapt resource value: 2131231613
			public const int favorite_item = 2131231613;
			
			// aapt resource value: 2131231614
			public const int favorites_tab_menu_item = 2131231614;
			
			// aapt resource value: 2131231615
			public const int field_title = 2131231615;
			
			// aapt resource value: 2131231616
			public const int fileSource_dialog_title = 2131231616;
			
			// aapt resource value: 2131231617
			public const int filter_container_assigned_container = 2131231617;
			
			// aapt resource value: 2131231618
			public const int filter_container_assigned_switch = 2131231618;
			
			// aapt resource value: 2131231619
			public const int filter_container_assigned_title = 2131231619;
			
			// aapt resource value: 2131231620
			public const int filter_container_issueStatus_container = 2131231620;
			
			// aapt resource value: 2131231621
			public const int filter_container_issueStatus_spinner = 2131231621;
			
			// aapt resource value: 2131231622
			public const int filter_container_issueStatus_title = 2131231622;
			
			// aapt resource value: 2131231623
			public const int filter_container_title = 2131231623;
			
			// aapt resource value: 2131231624
			public const int filter_expansion_view = 2131231624;
			
			// aapt resource value: 2131231625
			public const int filter_option_icon = 2131231625;
			
			// aapt resource value: 2131231626
			public const int fixVersionSpinner = 2131231626;
			
			// aapt resource value: 2131231627
			public const int fixVersionTitle = 2131231627;
			
			// aapt resource value: 2131231628
			public const int fix_version_spinner = 2131231628;
			
			// aapt resource value: 2131231629
			public const int fix_version_zone = 2131231629;
			
			// aapt resource value: 2131231630
			public const int frag_excCoverage_emptyView = 2131231630;
			
			// aapt resource value: 2131231631
			public const int frag_excCoverage_swipeRefresh = 2131231631;
			
			// aapt resource value: 2131231632
			public const int frag_execCoverage_contentHolder = 2131231632;
			
			// aapt resource value: 2131231633
			public const int frag_execCoverage_contentScrollView = 2131231633;
			
			// aapt resource value: 2131231634
			public const int frag_execCoverage_envTV = 2131231634;
			
			// aapt resource value: 2131231635
			public const int frag_execCoverage_fixVesionTV = 2131231635;
			
			// aapt resource value: 2131231636
			public const int frag_execCoverage_messageContainer = 2131231636;
			
			// aapt resource value: 2131231637
			public const int frag_execCoverage_messageView = 2131231637;
			
			// aapt resource value: 2131231638
			public const int frag_execCoverage_projectTV = 2131231638;
			
			// aapt resource value: 2131231639
			public const int frag_execCoverage_rView = 2131231639;
			
			// aapt resource value: 2131231640
			public const int frag_execCoverage_toolbar = 2131231640;
			
			// aapt resource value: 2131231641
			public const int frag_execCoverage_versionTV = 2131231641;
			
			// aapt resource value: 2131231642
			public const int frag_swipeHost_FrameLayout = 2131231642;
			
			// aapt resource value: 2131231643
			public const int frag_swipeHost_tabLayout = 2131231643;
			
			// aapt resource value: 2131231644
			public const int frag_swipeHost_toolbar = 2131231644;
			
			// aapt resource value: 2131231645
			public const int frag_swipeHost_vewPager = 2131231645;
			
			// aapt resource value: 2131231646
			public const int fragment_frame = 2131231646;
			
			// aapt resource value: 2131231647
			public const int gallery_layout = 2131231647;
			
			// aapt resource value: 2131231648
			public const int generate_btn = 2131231648;
			
			// aapt resource value: 2131231649
			public const int generate_button = 2131231649;
			
			// aapt resource value: 2131231650
			public const int iconView = 2131231650;
			
			// aapt resource value: 2131231651
			public const int icontext = 2131231651;
			
			// aapt resource value: 2131231652
			public const int imagebackdrop = 2131231652;
			
			// aapt resource value: 2131231653
			public const int inputcontainer = 2131231653;
			
			// aapt resource value: 2131231654
			public const int issueAssignedToMeSetting = 2131231654;
			
			// aapt resource value: 2131231655
			public const int issueFixVersionSetting = 2131231655;
			
			// aapt resource value: 2131231656
			public const int issueResolutionOptions = 2131231656;
			
			// aapt resource value: 2131231657
			public const int issueResolutionSetting = 2131231657;
			
			// aapt resource value: 2131231658
			public const int issueStatusOptions = 2131231658;
			
			// aapt resource value: 2131231659
			public const int issueStatusSetting = 2131231659;
			
			// aapt resource value: 2131231660
			public const int issueTypeOptions = 2131231660;
			
			// aapt resource value: 2131231661
			public const int issueTypeSetting = 2131231661;
			
			// aapt resource value: 2131231662
			public const int issueTypeSpinner = 2131231662;
			
			// aapt resource value: 2131231663
			public const int issueTypeTitle = 2131231663;
			
			// aapt resource value: 2131231664
			public const int issueVersionOptions = 2131231664;
			
			// aapt resource value: 2131231665
			public const int item_coverage_jira_detail_progressbar = 2131231665;
			
			// aapt resource value: 2131231666
			public const int item_coverage_jira_detail_requirement = 2131231666;
			
			// aapt resource value: 2131231667
			public const int item_coverage_jira_detailcontrol_detaillayout = 2131231667;
			
			// aapt resource value: 2131231668
			public const int item_coverage_jira_overview_bar = 2131231668;
			
			// aapt resource value: 2131231669
			public const int item_coverage_jira_requirement_list = 2131231669;
			
			// aapt resource value: 2131231670
			public const int item_test_status_statistics_requirementview = 2131231670;
			
			// aapt resource value: 2131231671
			public const int item_test_status_statistics_text = 2131231671;
			
			// aapt resource value: 2131231672
			public const int item_title = 2131231672;
			
			// aapt resource value: 2131231673
			public const int layout = 2131231673;
			
			// aapt resource value: 2131231674
			public const int linearLayout = 2131231674;
			
			// aapt resource value: 2131231675
			public const int loadingMessage = 2131231675;
			
			// aapt resource value: 2131231676
			public const int loadingMessageContainer = 2131231676;
			
			// aapt resource value: 2131231677
			public const int loginbar = 2131231677;
			
			// aapt resource value: 2131231678
			public const int mainCreateToolbar = 2131231678;
			
			// aapt resource value: 2131231679
			public const int mainFragmentContainer = 2131231679;
			
			// aapt resource value: 2131231680
			public const int main_content = 2131231680;
			
			// aapt resource value: 2131231681
			public const int model_recyclerView = 2131231681;
			
			// aapt resource value: 2131231682
			public const int nameView = 2131231682;
			
			// aapt resource value: 2131231683
			public const int nav_host_detail_fragment = 2131231683;
			
			// aapt resource value: 2131231684
			public const int nav_indicator_btn = 2131231684;
			
			// aapt resource value: 2131231685
			public const int nav_indicator_container = 2131231685;
			
			// aapt resource value: 2131231686
			public const int nested_scroll_view = 2131231686;
			
			// aapt resource value: 2131231687
			public const int overview_bar = 2131231687;
			
			// aapt resource value: 2131231688
			public const int preconditionname = 2131231688;
			
			// aapt resource value: 2131231689
			public const int preconditionsummary = 2131231689;
			
			// aapt resource value: 2131231690
			public const int prioritySpinner = 2131231690;
			
			// aapt resource value: 2131231691
			public const int priorityTitle = 2131231691;
			
			// aapt resource value: 2131231692
			public const int progessBar = 2131231692;
			
			// aapt resource value: 2131231693
			public const int progress = 2131231693;
			
			// aapt resource value: 2131231694
			public const int progress_bar = 2131231694;
			
			// aapt resource value: 2131231695
			public const int projectSpinner = 2131231695;
			
			// aapt resource value: 2131231696
			public const int projectTitle = 2131231696;
			
			// aapt resource value: 2131231697
			public const int project_container = 2131231697;
			
			// aapt resource value: 2131231698
			public const int project_options_spinner = 2131231698;
			
			// aapt resource value: 2131231699
			public const int project_selection = 2131231699;
			
			// aapt resource value: 2131231700
			public const int projects_tab_menu_item = 2131231700;
			
			// aapt resource value: 2131231701
			public const int rate_us_view = 2131231701;
			
			// aapt resource value: 2131231702
			public const int recycle_views_empty_message = 2131231702;
			
			// aapt resource value: 2131231703
			public const int recycle_views_footer = 2131231703;
			
			// aapt resource value: 2131231704
			public const int recycle_views_title = 2131231704;
			
			// aapt resource value: 2131231705
			public const int recycle_views_vertical_layout = 2131231705;
			
			// aapt resource value: 2131231706
			public const int recycler_dialog_titleView = 2131231706;
			
			// aapt resource value: 2131231707
			public const int refresh_view = 2131231707;
			
			// aapt resource value: 2131231708
			public const int report_scope_title = 2131231708;
			
			// aapt resource value: 2131231709
			public const int reporterIcon = 2131231709;
			
			// aapt resource value: 2131231710
			public const int reporterText = 2131231710;
			
			// aapt resource value: 2131231711
			public const int reporterTitle = 2131231711;
			
			// aapt resource value: 2131231712
			public const int reports_tab_menu_item = 2131231712;
			
			// aapt resource value: 2131231713
			public const int requirement_container = 2131231713;
			
			// aapt resource value: 2131231714
			public const int requirement_title = 2131231714;
			
			// aapt resource value: 2131231715
			public const int resolutionSelectionText = 2131231715;
			
			// aapt resource value: 2131231716
			public const int runListTab_indicatorContainer = 2131231716;
			
			// aapt resource value: 2131231717
			public const int runListTab_indicatorsList = 2131231717;
			
			// aapt resource value: 2131231718
			public const int runs_tab_menu_item = 2131231718;
			
			// aapt resource value: 2131231719
			public const int rv_empty_view = 2131231719;
			
			// aapt resource value: 2131231720
			public const int rv_loading_view = 2131231720;
			
			// aapt resource value: 2131231721
			public const int save_toolbar_back_btn = 2131231721;
			
			// aapt resource value: 2131231722
			public const int scope_expansion_view = 2131231722;
			
			// aapt resource value: 2131231723
			public const int scope_spinner = 2131231723;
			
			// aapt resource value: 2131231724
			public const int scope_version_container = 2131231724;
			
			// aapt resource value: 2131231725
			public const int screen_toolbar = 2131231725;
			
			// aapt resource value: 2131231726
			public const int scroll_view = 2131231726;
			
			// aapt resource value: 2131231727
			public const int search_view = 2131231727;
			
			// aapt resource value: 2131231728
			public const int sel_toolbar_continue_btn = 2131231728;
			
			// aapt resource value: 2131231729
			public const int sel_toolbar_count_tv = 2131231729;
			
			// aapt resource value: 2131231730
			public const int sel_toolbar_selell_cb = 2131231730;
			
			// aapt resource value: 2131231731
			public const int select_screen_content_recyclerview = 2131231731;
			
			// aapt resource value: 2131231732
			public const int select_screen_contents_title = 2131231732;
			
			// aapt resource value: 2131231733
			public const int select_screen_empty_message = 2131231733;
			
			// aapt resource value: 2131231734
			public const int select_screen_empty_view = 2131231734;
			
			// aapt resource value: 2131231735
			public const int select_screen_loading_view = 2131231735;
			
			// aapt resource value: 2131231736
			public const int select_screen_scroller = 2131231736;
			
			// aapt resource value: 2131231737
			public const int select_screen_selected_holder = 2131231737;
			
			// aapt resource value: 2131231738
			public const int select_screen_selected_recyclerview = 2131231738;
			
			// aapt resource value: 2131231739
			public const int selected_list = 2131231739;
			
			// aapt resource value: 2131231740
			public const int selected_list_holder = 2131231740;
			
			// aapt resource value: 2131231741
			public const int selectedattachement = 2131231741;
			
			// aapt resource value: 2131231742
			public const int selection = 2131231742;
			
			// aapt resource value: 2131231743
			public const int send_feedback_view = 2131231743;
			
			// aapt resource value: 2131231744
			public const int sign_out_option = 2131231744;
			
			// aapt resource value: 2131231745
			public const int status = 2131231745;
			
			// aapt resource value: 2131231746
			public const int statusBar = 2131231746;
			
			// aapt resource value: 2131231747
			public const int statusLabel = 2131231747;
			
			// aapt resource value: 2131231748
			public const int statusSelectionText = 2131231748;
			
			// aapt resource value: 2131231749
			public const int status_container = 2131231749;
			
			// aapt resource value: 2131231750
			public const int status_name = 2131231750;
			
			// aapt resource value: 2131231751
			public const int status_options_spinner = 2131231751;
			
			// aapt resource value: 2131231752
			public const int status_selection = 2131231752;
			
			// aapt resource value: 2131231753
			public const int step = 2131231753;
			
			// aapt resource value: 2131231754
			public const int stepExpectedResult = 2131231754;
			
			// aapt resource value: 2131231755
			public const int stepStatusTextView = 2131231755;
			
			// aapt resource value: 2131231756
			public const int submit = 2131231756;
			
			// aapt resource value: 2131231757
			public const int summaryEditText = 2131231757;
			
			// aapt resource value: 2131231758
			public const int summaryTitle = 2131231758;
			
			// aapt resource value: 2131231759
			public const int summaryView = 2131231759;
			
			// aapt resource value: 2131231760
			public const int swiperefresh = 2131231760;
			
			// aapt resource value: 2131231761
			public const int tabContainer = 2131231761;
			
			// aapt resource value: 2131231762
			public const int testStatusList = 2131231762;
			
			// aapt resource value: 2131231763
			public const int testStepHolder = 2131231763;
			
			// aapt resource value: 2131231764
			public const int testStepScrollView = 2131231764;
			
			// aapt resource value: 2131231765
			public const int testTypeAndStatus = 2131231765;
			
			// aapt resource value: 2131231766
			public const int test_detail_contentview = 2131231766;
			
			// aapt resource value: 2131231767
			public const int test_detail_scroll = 2131231767;
			
			// aapt resource value: 2131231768
			public const int test_detail_swipeableLayout = 2131231768;
			
			// aapt resource value: 2131231769
			public const int test_info_comment = 2131231769;
			
			// aapt resource value: 2131231770
			public const int test_info_defects = 2131231770;
			
			// aapt resource value: 2131231771
			public const int test_info_description = 2131231771;
			
			// aapt resource value: 2131231772
			public const int test_info_evidences = 2131231772;
			
			// aapt resource value: 2131231773
			public const int test_info_preconditions = 2131231773;
			
			// aapt resource value: 2131231774
			public const int test_info_steps = 2131231774;
			
			// aapt resource value: 2131231775
			public const int test_info_steps_content = 2131231775;
			
			// aapt resource value: 2131231776
			public const int test_info_summary = 2131231776;
			
			// aapt resource value: 2131231777
			public const int test_info_summary_content = 2131231777;
			
			// aapt resource value: 2131231778
			public const int test_info_summary_status = 2131231778;
			
			// aapt resource value: 2131231779
			public const int test_info_summary_status_header = 2131231779;
			
			// aapt resource value: 2131231780
			public const int test_info_test_definition = 2131231780;
			
			// aapt resource value: 2131231781
			public const int test_info_toolbar = 2131231781;
			
			// aapt resource value: 2131231782
			public const int test_plan_container = 2131231782;
			
			// aapt resource value: 2131231783
			public const int test_plan_selection = 2131231783;
			
			// aapt resource value: 2131231784
			public const int test_plan_title = 2131231784;
			
			// aapt resource value: 2131231785
			public const int test_run_element_status_text = 2131231785;
			
			// aapt resource value: 2131231786
			public const int test_status = 2131231786;
			
			// aapt resource value: 2131231787
			public const int test_title_detail = 2131231787;
			
			// aapt resource value: 2131231788
			public const int test_warning = 2131231788;
			
			// aapt resource value: 2131231789
			public const int tileview_content_jira_defect_description = 2131231789;
			
			// aapt resource value: 2131231790
			public const int tileview_content_jira_defect_status = 2131231790;
			
			// aapt resource value: 2131231791
			public const int tileview_content_jira_defect_title = 2131231791;
			
			// aapt resource value: 2131231792
			public const int tileview_content_jira_testrun_description = 2131231792;
			
			// aapt resource value: 2131231793
			public const int tileview_content_jira_testrun_detail = 2131231793;
			
			// aapt resource value: 2131231794
			public const int tileview_content_jira_testrun_detailcontrol = 2131231794;
			
			// aapt resource value: 2131231795
			public const int tileview_content_jira_testrun_detailcontrol_detaillayout = 2131231795;
			
			// aapt resource value: 2131231796
			public const int tileview_content_jira_testrun_detailcontrol_detaillayout_content = 2131231796;
			
			// aapt resource value: 2131231797
			public const int tileview_content_jira_testrun_detailcontrol_image = 2131231797;
			
			// aapt resource value: 2131231798
			public const int tileview_content_jira_testrun_status = 2131231798;
			
			// aapt resource value: 2131231799
			public const int tileview_content_jira_testrun_title = 2131231799;
			
			// aapt resource value: 2131231800
			public const int tileview_marker = 2131231800;
			
			// aapt resource value: 2131231801
			public const int tileview_stub = 2131231801;
			
			// aapt resource value: 2131231802
			public const int tileview_title = 2131231802;
			
			// aapt resource value: 2131231803
			public const int titleHolder_mainTab = 2131231803;
			
			// aapt resource value: 2131231804
			public const int titleView = 2131231804;
			
			// aapt resource value: 2131231805
			public const int title_labelView = 2131231805;
			
			// aapt resource value: 2131231806
			public const int toolbar = 2131231806;
			
			// aapt resource value: 2131231807
			public const int toolbarCountViewContainer = 2131231807;
			
			// aapt resource value: 2131231808
			public const int toolbarResetZone = 2131231808;
			
			// aapt resource value: 2131231809
			public const int toolbar_mainTab = 2131231809;
			
			// aapt resource value: 2131231810
			public const int typeSelectionText = 2131231810;
			
			// aapt resource value: 2131231811
			public const int userProfileHeader = 2131231811;
			
			// aapt resource value: 2131231812
			public const int user_detail_view = 2131231812;
			
			// aapt resource value: 2131231813
			public const int useremail = 2131231813;
			
			// aapt resource value: 2131231814
			public const int username = 2131231814;
			
			// aapt resource value: 2131231815
			public const int versionSelectionText = 2131231815;
			
			// aapt resource value: 2131231816
			public const int versionTitle = 2131231816;
			
			// aapt resource value: 2131231817
			public const int version_container = 2131231817;
			
			// aapt resource value: 2131231818
			public const int version_options_spinner = 2131231818;
			
			// aapt resource value: 2131231819
			public const int version_selection = 2131231819;
			
			// aapt resource value: 2131231820
			public const int version_spinner = 2131231820;
			
			// aapt resource value: 2131231821
			public const int version_title = 2131231821;
			
			// aapt resource value: 2131231822
			public const int view_detail_editable = 2131231822;
			
			// aapt resource value: 2131231823
			public const int view_detail_precondition_empty = 2131231823;
			
			// aapt resource value: 2131231824
			public const int view_detail_precondition_list = 2131231824;
			
			// aapt resource value: 2131231825
			public const int xe_image = 2131231825;
			
			// aapt resource value: 2131231826
			public const int xe_message = 2131231826;
			
			// aapt resource value: 2131231827
			public const int xrayInstanceFieldLayout = 2131231827;
			
			// aapt resource value: 2131231828
			public const int xrayinstancefield = 2131231828;
			
			// aapt resource value: 2131231829
			public const int yellow_add_element = 2131231829;
			
			// aapt resource value: 2131231830
			public const int yellow_add_element_text = 2131231830;
		}
		
		public partial class Layout {
			
			// aapt resource value: 2131427328
			public const int Activity_Base_Tabbed_Layout = 2131427328;
			
			// aapt resource value: 2131427329
			public const int activity_splashscreen = 2131427329;
			
			// aapt resource value: 2131427330
			public const int adaptable_layout_details_evidencelist = 2131427330;
			
			// aapt resource value: 2131427331
			public const int base_screen_selection_select_view = 2131427331;
			
			// aapt resource value: 2131427332
			public const int complex_text = 2131427332;
			
			// aapt resource value: 2131427333
			public const int confirmation_edittext = 2131427333;
			
			// aapt resource value: 2131427334
			public const int coverage_exec_item_layout = 2131427334;
			
			// aapt resource value: 2131427335
			public const int coverage_item_layout = 2131427335;
			
			// aapt resource value: 2131427336
			public const int details_value = 2131427336;
			
			// aapt resource value: 2131427337
			public const int dialog_defect_picker = 2131427337;
			
			// aapt resource value: 2131427338
			public const int dialog_fileSource_picker = 2131427338;
			
			// aapt resource value: 2131427339
			public const int dialog_filter = 2131427339;
			
			// aapt resource value: 2131427340
			public const int dialog_filter_my_runs = 2131427340;
			
			// aapt resource value: 2131427341
			public const int dialog_general_issue_filter = 2131427341;
			
			// aapt resource value: 2131427342
			public const int dialog_list_picker = 2131427342;
			
			// aapt resource value: 2131427343
			public const int dialog_title = 2131427343;
			
			// aapt resource value: 2131427344
			public const int fragment_coverage_report_creation = 2131427344;
			
			// aapt resource value: 2131427345
			public const int fragment_create_defect = 2131427345;
			
			// aapt resource value: 2131427346
			public const int fragment_defect_detail = 2131427346;
			
			// aapt resource value: 2131427347
			public const int fragment_execution_report = 2131427347;
			
			// aapt resource value: 2131427348
			public const int fragment_generalissue = 2131427348;
			
			// aapt resource value: 2131427349
			public const int fragment_generate_report = 2131427349;
			
			// aapt resource value: 2131427350
			public const int fragment_genericlisttab = 2131427350;
			
			// aapt resource value: 2131427351
			public const int fragment_swipeview_host = 2131427351;
			
			// aapt resource value: 2131427352
			public const int fragment_user_profile = 2131427352;
			
			// aapt resource value: 2131427353
			public const int FragmentDefectsListTab = 2131427353;
			
			// aapt resource value: 2131427354
			public const int FragmentListFavoritesTab = 2131427354;
			
			// aapt resource value: 2131427355
			public const int FragmentListRunsTab = 2131427355;
			
			// aapt resource value: 2131427356
			public const int inline_field_change_comment_layout = 2131427356;
			
			// aapt resource value: 2131427357
			public const int issueattachmentelement = 2131427357;
			
			// aapt resource value: 2131427358
			public const int item_coverage_content_jira_defect = 2131427358;
			
			// aapt resource value: 2131427359
			public const int item_coverage_content_jira_testrun = 2131427359;
			
			// aapt resource value: 2131427360
			public const int item_field_matview_attachment = 2131427360;
			
			// aapt resource value: 2131427361
			public const int item_field_matview_text = 2131427361;
			
			// aapt resource value: 2131427362
			public const int JiraIssueView = 2131427362;
			
			// aapt resource value: 2131427363
			public const int layout_expandable = 2131427363;
			
			// aapt resource value: 2131427364
			public const int layout_nav_indicator = 2131427364;
			
			// aapt resource value: 2131427365
			public const int layout_toolbar_count = 2131427365;
			
			// aapt resource value: 2131427366
			public const int layout_toolbar_create = 2131427366;
			
			// aapt resource value: 2131427367
			public const int link_adaptable = 2131427367;
			
			// aapt resource value: 2131427368
			public const int list_item__button_view = 2131427368;
			
			// aapt resource value: 2131427369
			public const int list_item__detail_section_simple = 2131427369;
			
			// aapt resource value: 2131427370
			public const int list_item__home_stat = 2131427370;
			
			// aapt resource value: 2131427371
			public const int list_item__test_status = 2131427371;
			
			// aapt resource value: 2131427372
			public const int listing_coverage_issue = 2131427372;
			
			// aapt resource value: 2131427385
			public const int listing_design_defect = 2131427385;
			
			// aapt resource value: 2131427373
			public const int listing_design_issue = 2131427373;
			
			// aapt resource value: 2131427374
			public const int listing_design_testpath = 2131427374;
			
			// aapt resource value: 2131427375
			public const int listing_design_testrun = 2131427375;
			
			// aapt resource value: 2131427376
			public const int listing_design_version = 2131427376;
			
			// aapt resource value: 2131427377
			public const int listing_jira_issue_selection = 2131427377;
			
			// aapt resource value: 2131427378
			public const int ListingTitleView = 2131427378;
			
			// aapt resource value: 2131427379
			public const int ListReportView = 2131427379;
			
			// aapt resource value: 2131427380
			public const int loading_element_item_layout = 2131427380;
			
			// aapt resource value: 2131427381
			public const int precondition_fragment = 2131427381;
			
			// aapt resource value: 2131427382
			public const int preconditionelement = 2131427382;
			
			// aapt resource value: 2131427383
			public const int ReportView = 2131427383;
			
			// aapt resource value: 2131427384
			public const int req_item_layout = 2131427384;
			
			// aapt resource value: 2131427386
			public const int screen_test_run_detail = 2131427386;
			
			// aapt resource value: 2131427387
			public const int ScrollableSummaryView = 2131427387;
			
			// aapt resource value: 2131427388
			public const int Selection_List_MyIssues = 2131427388;
			
			// aapt resource value: 2131427389
			public const int signin = 2131427389;
			
			// aapt resource value: 2131427390
			public const int spinner_design_issue = 2131427390;
			
			// aapt resource value: 2131427391
			public const int spinner_design_priority = 2131427391;
			
			// aapt resource value: 2131427398
			public const int spinner_design_project_version = 2131427398;
			
			// aapt resource value: 2131427392
			public const int test_run_sa_icon_checkbox_text_item = 2131427392;
			
			// aapt resource value: 2131427393
			public const int test_run_test_step_item = 2131427393;
			
			// aapt resource value: 2131427394
			public const int test_status_req_item_layout = 2131427394;
			
			// aapt resource value: 2131427395
			public const int test_step_detail_layout = 2131427395;
			
			// aapt resource value: 2131427396
			public const int TestStepsHolder = 2131427396;
			
			// aapt resource value: 2131427397
			public const int titled_view = 2131427397;
			
			// aapt resource value: 2131427399
			public const int traceability_requirement_item_layout = 2131427399;
			
			// aapt resource value: 2131427400
			public const int traceability_simple_layout_data = 2131427400;
			
			// aapt resource value: 2131427401
			public const int view_detail_addable = 2131427401;
			
			// aapt resource value: 2131427402
			public const int view_detail_editable = 2131427402;
			
			// aapt resource value: 2131427403
			public const int view_detail_precondition = 2131427403;
			
			// aapt resource value: 2131427404
			public const int view_detail_simple_info = 2131427404;
			
			// aapt resource value: 2131427405
			public const int view_detail_test_step = 2131427405;
			
			// aapt resource value: 2131427406
			public const int view_detail_text_section = 2131427406;
			
			// aapt resource value: 2131427407
			public const int view_option_view = 2131427407;
			
			// aapt resource value: 2131427408
			public const int xeImplementation = 2131427408;
		}
		
		public partial class Menu {
			
			// aapt resource value: 2131492864
			public const int tabs_navigation_menu = 2131492864;
			
			// aapt resource value: 2131492865
			public const int toolbar_searchable = 2131492865;
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 2131558400
			public const int ic_launcher = 2131558400;
			
			// aapt resource value: 2131558401
			public const int ic_launcher_round = 2131558401;
		}
		
		public partial class String {
			
			// aapt resource value: 2131689472
			public const int app_name = 2131689472;
		}
		
		public partial class Style {
			
			// aapt resource value: 2131755008
			public const int AlertDialogTheme = 2131755008;
			
			// aapt resource value: 2131755009
			public const int AppTheme = 2131755009;
			
			// aapt resource value: 2131755010
			public const int FilterDialogTheme = 2131755010;
			
			// aapt resource value: 2131755011
			public const int NoTitleAlertDialog = 2131755011;
			
			// aapt resource value: 2131755012
			public const int XraySplashTheme = 2131755012;
		}
		
		/// <summary>
		///  Fake style class to allow Xamarin Android Designer to work.
		/// </summary>
		public partial class Styleable {
			
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMenuView;
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AlertDialog;
			
			public static int[] AnimatedStateListDrawableCompat;
			
			public static int[] AnimatedStateListDrawableItem;
			
			public static int[] AnimatedStateListDrawableTransition;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayoutStates;
			
			public static int[] AppBarLayout_Layout;
			
			public static int[] AppCompatImageView;
			
			public static int[] AppCompatSeekBar;
			
			public static int[] AppCompatTextHelper;
			
			public static int[] AppCompatTextView;
			
			public static int[] AppCompatTheme;
			
			public static int[] BottomAppBar;
			
			public static int[] BottomNavigationView;
			
			public static int[] BottomSheetBehavior_Layout;
			
			public static int[] ButtonBarLayout;
			
			public static int[] CardView;
			
			public static int[] Chip;
			
			public static int[] ChipGroup;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CollapsingToolbarLayout_Layout;
			
			public static int[] ColorStateListItem;
			
			public static int[] CompoundButton;
			
			public static int[] ConfirmationEditText;
			
			public static int[] ConstraintLayout_Layout;
			
			public static int[] ConstraintLayout_placeholder;
			
			public static int[] ConstraintSet;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_Layout;
			
			public static int[] CreateToolbar;
			
			public static int[] DesignTheme;
			
			public static int[] DirectionalTextView;
			
			public static int[] DrawerArrowToggle;
			
			public static int[] ExpandableTitledEntryView;
			
			public static int[] FlexboxLayout;
			
			public static int[] FlexboxLayout_Layout;
			
			public static int[] FloatingActionButton;
			
			public static int[] FloatingActionButton_Behavior_Layout;
			
			public static int[] FlowLayout;
			
			public static int[] FontFamily;
			
			public static int[] FontFamilyFont;
			
			public static int[] ForegroundLinearLayout;
			
			public static int[] GradientColor;
			
			public static int[] GradientColorItem;
			
			public static int[] LinearConstraintLayout;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] LoadingImageView;
			
			public static int[] MaterialButton;
			
			public static int[] MaterialCardView;
			
			public static int[] MaterialComponentsTheme;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			public static int[] NavigationView;
			
			public static int[] PercentageStatusBar;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			public static int[] RecycleListView;
			
			public static int[] RecyclerView;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Layout;
			
			public static int[] SearchView;
			
			public static int[] SignInButton;
			
			public static int[] Snackbar;
			
			public static int[] SnackbarLayout;
			
			public static int[] Spinner;
			
			public static int[] StateListDrawable;
			
			public static int[] StateListDrawableItem;
			
			public static int[] SwitchCompat;
			
			public static int[] TabItem;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] ThemeEnforcement;
			
			public static int[] TitledEntryView;
			
			public static int[] Toolbar;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			public static int[] ViewStubCompat;
			
			public static int[] XrayEditText;
			
			public static int[] XrayEmptyView;
			
			public static int[] XrayOptionLayout;
			
			public static int[] XrayStatusBar;
			
			public static int[] XraySwipeRefresh;
			
			public const int ConfirmationEditText_maxLines = 0;
			
			public const int ConfirmationEditText_minLines = 1;
			
			public const int ConfirmationEditText_inputType = 2;
			
			public const int ConfirmationEditText_cancelButtonText = 3;
			
			public const int ConfirmationEditText_cancelTextColor = 4;
			
			public const int ConfirmationEditText_cancelTextSize = 5;
			
			public const int ConfirmationEditText_confirmButtonText = 6;
			
			public const int ConfirmationEditText_confirmTextColor = 7;
			
			public const int ConfirmationEditText_confirmTextSize = 8;
			
			public const int ConfirmationEditText_hint = 9;
			
			public const int ConfirmationEditText_hintColor = 10;
			
			public const int ConfirmationEditText_text = 11;
			
			public const int ConfirmationEditText_textColor = 12;
			
			public const int ConfirmationEditText_textSize = 13;
			
			public const int CreateToolbar_createButtonText = 0;
			
			public const int CreateToolbar_hideCancel = 1;
			
			public const int CreateToolbar_createTitle = 2;
			
			public const int CreateToolbar_titleColor = 3;
			
			public const int DirectionalTextView_startAt = 0;
			
			public const int ExpandableTitledEntryView_allow_ui_action = 0;
			
			public const int ExpandableTitledEntryView_expander_expand = 1;
			
			public const int ExpandableTitledEntryView_expander_show_title = 2;
			
			public const int ExpandableTitledEntryView_expander_title = 3;
			
			public const int PercentageStatusBar_countPostFix = 0;
			
			public const int PercentageStatusBar_defaultColor = 1;
			
			public const int PercentageStatusBar_emptyColor = 2;
			
			public const int PercentageStatusBar_fillColor = 3;
			
			public const int PercentageStatusBar_barMainTextSize = 4;
			
			public const int PercentageStatusBar_barSecondaryTextSize = 5;
			
			public const int PercentageStatusBar_showEmpty = 6;
			
			public const int PercentageStatusBar_barShowEmptyBackground = 7;
			
			public const int PercentageStatusBar_barShowStatusCount = 8;
			
			public const int PercentageStatusBar_barShowStatusPercentage = 9;
			
			public const int TitledEntryView_entryContent = 0;
			
			public const int TitledEntryView_titleText = 1;
			
			public const int XrayEditText_errorMessage = 0;
			
			public const int XrayEditText_placeholderTextColor = 1;
			
			public const int XrayEmptyView_msg = 0;
			
			public const int XrayEmptyView_icon = 1;
			
			public const int XrayEmptyView_maxMessageWidth = 2;
			
			public const int XrayEmptyView_iconWidth = 3;
			
			public const int XrayEmptyView_iconHeight = 4;
			
			public const int XrayEmptyView_messageColor = 5;
			
			public const int XrayEmptyView_iconColor = 6;
			
			public const int XrayEmptyView_allowTintChange = 7;
			
			public const int XrayOptionLayout_menu_option_message = 0;
			
			public const int XrayOptionLayout_menu_option_drawable = 1;
			
			public const int XrayOptionLayout_menu_option_color = 2;
			
			public const int XrayOptionLayout_menu_option_icon_color = 3;
			
			public const int XrayStatusBar_xsb_cornerRadius = 0;
			
			public const int XrayStatusBar_xsb_defaultColor = 1;
			
			public const int XraySwipeRefresh_refChild = 0;
			
			public const int XraySwipeRefresh_childIndex = 1;
			
			static Styleable() {
				ActionBar = new int[] {
					2130903104,
					2130903105,
					2130903106,
					2130903215,
					2130903216,
					2130903217,
					2130903218,
					2130903219,
					2130903220,
					2130903237,
					2130903244,
					2130903245,
					2130903259,
					2130903308,
					2130903314,
					2130903321,
					2130903322,
					2130903324,
					2130903336,
					2130903346,
					2130903442,
					2130903456,
					2130903473,
					2130903477,
					2130903478,
					2130903535,
					2130903538,
					2130903610,
					2130903621};
				
				ActionBarLayout = new int[] {
					16842931};
				
				ActionMenuItemView = new int[] {
					16843071};
				
				ActionMenuView = new int[] {
					-1};
				
				ActionMode = new int[] {
					2130903104,
					2130903105,
					2130903189,
					2130903308,
					2130903538,
					2130903621};
				
				ActivityChooserView = new int[] {
					2130903268,
					2130903337};
				
				AlertDialog = new int[] {
					16842994,
					2130903139,
					2130903140,
					2130903433,
					2130903434,
					2130903453,
					2130903511,
					2130903512};
				
				AnimatedStateListDrawableCompat = new int[] {
					16843036,
					16843156,
					16843157,
					16843158,
					16843532,
					16843533};
				
				AnimatedStateListDrawableItem = new int[] {
					16842960,
					16843161};
				
				AnimatedStateListDrawableTransition = new int[] {
					16843161,
					16843849,
					16843850,
					16843851};
				
				AppBarLayout = new int[] {
					16842964,
					16843919,
					16844096,
					2130903259,
					2130903269,
					2130903428};
				
				AppBarLayoutStates = new int[] {
					2130903525,
					2130903526,
					2130903527,
					2130903528};
				
				AppBarLayout_Layout = new int[] {
					2130903425,
					2130903426};
				
				AppCompatImageView = new int[] {
					16843033,
					2130903522,
					2130903608,
					2130903609};
				
				AppCompatSeekBar = new int[] {
					16843074,
					2130903605,
					2130903606,
					2130903607};
				
				AppCompatTextHelper = new int[] {
					16842804,
					16843117,
					16843118,
					16843119,
					16843120,
					16843666,
					16843667};
				
				AppCompatTextView = new int[] {
					16842804,
					2130903099,
					2130903100,
					2130903101,
					2130903102,
					2130903103,
					2130903289,
					2130903294,
					2130903355,
					2130903429,
					2130903571};
				
				AppCompatTheme = new int[] {
					16842839,
					16842926,
					2130903052,
					2130903053,
					2130903054,
					2130903055,
					2130903056,
					2130903057,
					2130903058,
					2130903059,
					2130903060,
					2130903061,
					2130903062,
					2130903063,
					2130903064,
					2130903066,
					2130903067,
					2130903068,
					2130903069,
					2130903070,
					2130903071,
					2130903072,
					2130903073,
					2130903074,
					2130903075,
					2130903076,
					2130903077,
					2130903078,
					2130903079,
					2130903080,
					2130903081,
					2130903082,
					2130903085,
					2130903086,
					2130903087,
					2130903088,
					2130903089,
					2130903098,
					2130903119,
					2130903133,
					2130903134,
					2130903135,
					2130903136,
					2130903137,
					2130903142,
					2130903143,
					2130903157,
					2130903162,
					2130903195,
					2130903196,
					2130903197,
					2130903198,
					2130903199,
					2130903200,
					2130903201,
					2130903202,
					2130903203,
					2130903206,
					2130903228,
					2130903240,
					2130903241,
					2130903242,
					2130903249,
					2130903251,
					2130903254,
					2130903255,
					2130903256,
					2130903257,
					2130903258,
					2130903321,
					2130903335,
					2130903431,
					2130903432,
					2130903435,
					2130903436,
					2130903437,
					2130903438,
					2130903439,
					2130903440,
					2130903441,
					2130903464,
					2130903465,
					2130903466,
					2130903472,
					2130903474,
					2130903481,
					2130903482,
					2130903483,
					2130903484,
					2130903495,
					2130903497,
					2130903498,
					2130903499,
					2130903519,
					2130903520,
					2130903542,
					2130903582,
					2130903583,
					2130903584,
					2130903585,
					2130903587,
					2130903588,
					2130903589,
					2130903590,
					2130903594,
					2130903595,
					2130903623,
					2130903624,
					2130903625,
					2130903626,
					2130903633,
					2130903635,
					2130903636,
					2130903637,
					2130903638,
					2130903639,
					2130903640,
					2130903641,
					2130903642,
					2130903643,
					2130903644};
				
				BottomAppBar = new int[] {
					2130903107,
					2130903277,
					2130903278,
					2130903279,
					2130903280,
					2130903315};
				
				BottomNavigationView = new int[] {
					2130903259,
					2130903340,
					2130903342,
					2130903344,
					2130903345,
					2130903349,
					2130903350,
					2130903351,
					2130903354,
					2130903452};
				
				BottomSheetBehavior_Layout = new int[] {
					2130903113,
					2130903114,
					2130903116,
					2130903117};
				
				ButtonBarLayout = new int[] {
					2130903092};
				
				CardView = new int[] {
					16843071,
					16843072,
					2130903149,
					2130903150,
					2130903151,
					2130903152,
					2130903153,
					2130903154,
					2130903222,
					2130903223,
					2130903224,
					2130903225,
					2130903226};
				
				Chip = new int[] {
					16842804,
					16842923,
					16843039,
					16843087,
					16843237,
					2130903159,
					2130903160,
					2130903161,
					2130903163,
					2130903164,
					2130903165,
					2130903167,
					2130903168,
					2130903169,
					2130903170,
					2130903171,
					2130903172,
					2130903177,
					2130903178,
					2130903179,
					2130903182,
					2130903183,
					2130903184,
					2130903185,
					2130903186,
					2130903187,
					2130903188,
					2130903313,
					2130903325,
					2130903329,
					2130903486,
					2130903508,
					2130903596,
					2130903599};
				
				ChipGroup = new int[] {
					2130903158,
					2130903173,
					2130903174,
					2130903175,
					2130903513,
					2130903514};
				
				CollapsingToolbarLayout = new int[] {
					2130903192,
					2130903193,
					2130903227,
					2130903270,
					2130903271,
					2130903272,
					2130903273,
					2130903274,
					2130903275,
					2130903276,
					2130903488,
					2130903490,
					2130903530,
					2130903610,
					2130903612,
					2130903622};
				
				CollapsingToolbarLayout_Layout = new int[] {
					2130903362,
					2130903363};
				
				ColorStateListItem = new int[] {
					16843173,
					16843551,
					2130903094};
				
				CompoundButton = new int[] {
					16843015,
					2130903144,
					2130903145};
				
				ConfirmationEditText = new int[] {
					16843091,
					16843094,
					16843296,
					2130903146,
					2130903147,
					2130903148,
					2130903208,
					2130903209,
					2130903210,
					2130903316,
					2130903318,
					2130903570,
					2130903593,
					2130903598};
				
				ConstraintLayout_Layout = new int[] {
					16842948,
					16843039,
					16843040,
					16843071,
					16843072,
					2130903110,
					2130903111,
					2130903156,
					2130903211,
					2130903212,
					2130903364,
					2130903365,
					2130903366,
					2130903367,
					2130903368,
					2130903369,
					2130903370,
					2130903371,
					2130903372,
					2130903373,
					2130903374,
					2130903375,
					2130903376,
					2130903377,
					2130903378,
					2130903379,
					2130903380,
					2130903381,
					2130903382,
					2130903383,
					2130903384,
					2130903385,
					2130903386,
					2130903387,
					2130903388,
					2130903389,
					2130903390,
					2130903391,
					2130903392,
					2130903393,
					2130903394,
					2130903395,
					2130903396,
					2130903397,
					2130903398,
					2130903399,
					2130903400,
					2130903401,
					2130903402,
					2130903403,
					2130903404,
					2130903406,
					2130903407,
					2130903411,
					2130903412,
					2130903413,
					2130903414,
					2130903415,
					2130903416,
					2130903423};
				
				ConstraintLayout_placeholder = new int[] {
					2130903213,
					2130903261};
				
				ConstraintSet = new int[] {
					16842948,
					16842960,
					16842972,
					16842996,
					16842997,
					16842999,
					16843000,
					16843001,
					16843002,
					16843551,
					16843552,
					16843553,
					16843554,
					16843555,
					16843556,
					16843557,
					16843558,
					16843559,
					16843560,
					16843701,
					16843702,
					16843770,
					16843840,
					2130903364,
					2130903365,
					2130903366,
					2130903367,
					2130903368,
					2130903369,
					2130903370,
					2130903371,
					2130903372,
					2130903373,
					2130903374,
					2130903375,
					2130903376,
					2130903377,
					2130903378,
					2130903379,
					2130903380,
					2130903381,
					2130903382,
					2130903383,
					2130903384,
					2130903385,
					2130903386,
					2130903387,
					2130903388,
					2130903389,
					2130903390,
					2130903391,
					2130903392,
					2130903393,
					2130903394,
					2130903395,
					2130903396,
					2130903397,
					2130903398,
					2130903399,
					2130903400,
					2130903401,
					2130903402,
					2130903403,
					2130903404,
					2130903406,
					2130903407,
					2130903411,
					2130903412,
					2130903413,
					2130903414,
					2130903415,
					2130903416};
				
				CoordinatorLayout = new int[] {
					2130903353,
					2130903529};
				
				CoordinatorLayout_Layout = new int[] {
					16842931,
					2130903359,
					2130903360,
					2130903361,
					2130903405,
					2130903417,
					2130903418};
				
				CreateToolbar = new int[] {
					2130903236,
					2130903312,
					2130903610,
					2130903611};
				
				DesignTheme = new int[] {
					2130903122,
					2130903123};
				
				DirectionalTextView = new int[] {
					2130903243};
				
				DrawerArrowToggle = new int[] {
					2130903096,
					2130903097,
					2130903109,
					2130903194,
					2130903252,
					2130903305,
					2130903518,
					2130903601};
				
				ExpandableTitledEntryView = new int[] {
					2130903093,
					2130903269,
					2130903511,
					2130903610};
				
				FlexboxLayout = new int[] {
					2130903090,
					2130903091,
					2130903246,
					2130903247,
					2130903248,
					2130903290,
					2130903291,
					2130903352,
					2130903450,
					2130903503,
					2130903504,
					2130903505};
				
				FlexboxLayout_Layout = new int[] {
					2130903358,
					2130903408,
					2130903409,
					2130903410,
					2130903419,
					2130903420,
					2130903421,
					2130903422,
					2130903424,
					2130903427};
				
				FloatingActionButton = new int[] {
					2130903107,
					2130903108,
					2130903118,
					2130903259,
					2130903281,
					2130903282,
					2130903313,
					2130903323,
					2130903449,
					2130903476,
					2130903486,
					2130903508,
					2130903632};
				
				FloatingActionButton_Behavior_Layout = new int[] {
					2130903112};
				
				FlowLayout = new int[] {
					2130903347,
					2130903430};
				
				FontFamily = new int[] {
					2130903295,
					2130903296,
					2130903297,
					2130903298,
					2130903299,
					2130903300};
				
				FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					16844143,
					16844144,
					2130903293,
					2130903301,
					2130903302,
					2130903303,
					2130903631};
				
				ForegroundLinearLayout = new int[] {
					16843017,
					16843264,
					2130903304};
				
				GradientColor = new int[] {
					16843165,
					16843166,
					16843169,
					16843170,
					16843171,
					16843172,
					16843265,
					16843275,
					16844048,
					16844049,
					16844050,
					16844051};
				
				GradientColorItem = new int[] {
					16843173,
					16844052};
				
				LinearConstraintLayout = new int[] {
					16842948};
				
				LinearLayoutCompat = new int[] {
					16842927,
					16842948,
					16843046,
					16843047,
					16843048,
					2130903245,
					2130903250,
					2130903451,
					2130903506};
				
				LinearLayoutCompat_Layout = new int[] {
					16842931,
					16842996,
					16842997,
					16843137};
				
				ListPopupWindow = new int[] {
					16843436,
					16843437};
				
				LoadingImageView = new int[] {
					2130903181,
					2130903333,
					2130903334};
				
				MaterialButton = new int[] {
					16843191,
					16843192,
					16843193,
					16843194,
					2130903107,
					2130903108,
					2130903230,
					2130903324,
					2130903326,
					2130903327,
					2130903328,
					2130903330,
					2130903331,
					2130903486,
					2130903531,
					2130903532};
				
				MaterialCardView = new int[] {
					2130903531,
					2130903532};
				
				MaterialComponentsTheme = new int[] {
					2130903122,
					2130903123,
					2130903166,
					2130903176,
					2130903180,
					2130903195,
					2130903196,
					2130903202,
					2130903203,
					2130903205,
					2130903258,
					2130903292,
					2130903445,
					2130903446,
					2130903457,
					2130903489,
					2130903515,
					2130903566,
					2130903572,
					2130903573,
					2130903574,
					2130903575,
					2130903576,
					2130903577,
					2130903578,
					2130903579,
					2130903580,
					2130903581,
					2130903586,
					2130903591,
					2130903592,
					2130903597};
				
				MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
				
				MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130903065,
					2130903083,
					2130903084,
					2130903095,
					2130903214,
					2130903330,
					2130903331,
					2130903458,
					2130903500,
					2130903627};
				
				MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					2130903475,
					2130903533};
				
				NavigationView = new int[] {
					16842964,
					16842973,
					16843039,
					2130903259,
					2130903307,
					2130903340,
					2130903341,
					2130903343,
					2130903345,
					2130903348,
					2130903351,
					2130903452};
				
				PercentageStatusBar = new int[] {
					2130903231,
					2130903238,
					2130903260,
					2130903288,
					2130903444,
					2130903496,
					2130903501,
					2130903502,
					2130903507,
					2130903509};
				
				PopupWindow = new int[] {
					16843126,
					16843465,
					2130903459};
				
				PopupWindowBackgroundState = new int[] {
					2130903524};
				
				RecycleListView = new int[] {
					2130903460,
					2130903463};
				
				RecyclerView = new int[] {
					16842948,
					16842993,
					2130903283,
					2130903284,
					2130903285,
					2130903286,
					2130903287,
					2130903357,
					2130903485,
					2130903517,
					2130903523};
				
				ScrimInsetsFrameLayout = new int[] {
					2130903338};
				
				ScrollingViewBehavior_Layout = new int[] {
					2130903115};
				
				SearchView = new int[] {
					16842970,
					16843039,
					16843296,
					16843364,
					2130903182,
					2130903207,
					2130903239,
					2130903306,
					2130903332,
					2130903356,
					2130903479,
					2130903480,
					2130903493,
					2130903494,
					2130903534,
					2130903539,
					2130903634};
				
				SignInButton = new int[] {
					2130903141,
					2130903204,
					2130903487};
				
				Snackbar = new int[] {
					2130903515,
					2130903516};
				
				SnackbarLayout = new int[] {
					16843039,
					2130903259,
					2130903447};
				
				Spinner = new int[] {
					16842930,
					16843126,
					16843131,
					16843362,
					2130903473};
				
				StateListDrawable = new int[] {
					16843036,
					16843156,
					16843157,
					16843158,
					16843532,
					16843533};
				
				StateListDrawableItem = new int[] {
					16843161};
				
				SwitchCompat = new int[] {
					16843044,
					16843045,
					16843074,
					2130903510,
					2130903521,
					2130903540,
					2130903541,
					2130903543,
					2130903602,
					2130903603,
					2130903604,
					2130903628,
					2130903629,
					2130903630};
				
				TabItem = new int[] {
					16842754,
					16842994,
					16843087};
				
				TabLayout = new int[] {
					2130903544,
					2130903545,
					2130903546,
					2130903547,
					2130903548,
					2130903549,
					2130903550,
					2130903551,
					2130903552,
					2130903553,
					2130903554,
					2130903555,
					2130903556,
					2130903557,
					2130903558,
					2130903559,
					2130903560,
					2130903561,
					2130903562,
					2130903563,
					2130903564,
					2130903565,
					2130903567,
					2130903568,
					2130903569};
				
				TextAppearance = new int[] {
					16842901,
					16842902,
					16842903,
					16842904,
					16842906,
					16842907,
					16843105,
					16843106,
					16843107,
					16843108,
					16843692,
					2130903294,
					2130903571};
				
				TextInputLayout = new int[] {
					16842906,
					16843088,
					2130903124,
					2130903125,
					2130903126,
					2130903127,
					2130903128,
					2130903129,
					2130903130,
					2130903131,
					2130903132,
					2130903232,
					2130903233,
					2130903234,
					2130903235,
					2130903264,
					2130903267,
					2130903309,
					2130903310,
					2130903311,
					2130903317,
					2130903319,
					2130903320,
					2130903467,
					2130903468,
					2130903469,
					2130903470,
					2130903471};
				
				ThemeEnforcement = new int[] {
					16842804,
					2130903262,
					2130903263};
				
				TitledEntryView = new int[] {
					2130903221,
					2130903610};
				
				Toolbar = new int[] {
					16842927,
					16843072,
					2130903138,
					2130903190,
					2130903191,
					2130903215,
					2130903216,
					2130903217,
					2130903218,
					2130903219,
					2130903220,
					2130903442,
					2130903443,
					2130903448,
					2130903454,
					2130903455,
					2130903473,
					2130903535,
					2130903536,
					2130903537,
					2130903610,
					2130903613,
					2130903614,
					2130903615,
					2130903616,
					2130903617,
					2130903618,
					2130903619,
					2130903620};
				
				View = new int[] {
					16842752,
					16842970,
					2130903461,
					2130903462,
					2130903600};
				
				ViewBackgroundHelper = new int[] {
					16842964,
					2130903107,
					2130903108};
				
				ViewStubCompat = new int[] {
					16842960,
					16842994,
					16842995};
				
				XrayEditText = new int[] {
					2130903265,
					2130903266};
				
				XrayEmptyView = new int[] {
					2130903040,
					2130903041,
					2130903042,
					2130903043,
					2130903044,
					2130903045,
					2130903046,
					2130903047};
				
				XrayOptionLayout = new int[] {
					2130903048,
					2130903049,
					2130903050,
					2130903051};
				
				XrayStatusBar = new int[] {
					2130903230,
					2130903238};
				
				XraySwipeRefresh = new int[] {
					2130903491,
					2130903492};
				
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
		
		/// <summary>
		///  Fake XML class to allow Xamarin Android Designer to work.
		/// </summary>
		public partial class Xml {
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			// aapt resource value: 2131820544
			public const int evidence_file_paths = 2131820544;
			
			// aapt resource value: 2131820545
			public const int file_paths = 2131820545;
			
			// aapt resource value: 2131820546
			public const int xamarin_essentials_fileprovider_file_paths = 2131820546;
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
