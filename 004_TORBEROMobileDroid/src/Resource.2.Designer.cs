#pragma warning disable 1591

namespace TORBERO.Mobile.Droid {
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "12.3.99.109")]
	public partial class Resource {
		
		public partial class String {
			
			// aapt resource value: 0x7f140000
			public const int abc_action_bar_home_description = 2131886080;
			
			// aapt resource value: 0x7f140001
			public const int abc_action_bar_up_description = 2131886081;
			
			// aapt resource value: 0x7f140002
			public const int abc_action_menu_overflow_description = 2131886082;
			
			// aapt resource value: 0x7f140003
			public const int abc_action_mode_done = 2131886083;
			
			// aapt resource value: 0x7f140004
			public const int abc_activity_chooser_view_see_all = 2131886084;
			
			// aapt resource value: 0x7f140005
			public const int abc_activitychooserview_choose_application = 2131886085;
			
			// aapt resource value: 0x7f140006
			public const int abc_capital_off = 2131886086;
			
			// aapt resource value: 0x7f140007
			public const int abc_capital_on = 2131886087;
			
			// aapt resource value: 0x7f140008
			public const int abc_menu_alt_shortcut_label = 2131886088;
			
			// aapt resource value: 0x7f140009
			public const int abc_menu_ctrl_shortcut_label = 2131886089;
			
			// aapt resource value: 0x7f14000a
			public const int abc_menu_delete_shortcut_label = 2131886090;
			
			// aapt resource value: 0x7f14000b
			public const int abc_menu_enter_shortcut_label = 2131886091;
			
			// aapt resource value: 0x7f14000c
			public const int abc_menu_function_shortcut_label = 2131886092;
			
			// aapt resource value: 0x7f14000d
			public const int abc_menu_meta_shortcut_label = 2131886093;
			
			// aapt resource value: 0x7f14000e
			public const int abc_menu_shift_shortcut_label = 2131886094;
			
			// aapt resource value: 0x7f14000f
			public const int abc_menu_space_shortcut_label = 2131886095;
			
			// aapt resource value: 0x7f140010
			public const int abc_menu_sym_shortcut_label = 2131886096;
			
			// aapt resource value: 0x7f140011
			public const int abc_prepend_shortcut_label = 2131886097;
			
			// aapt resource value: 0x7f140013
			public const int abc_searchview_description_clear = 2131886099;
			
			// aapt resource value: 0x7f140014
			public const int abc_searchview_description_query = 2131886100;
			
			// aapt resource value: 0x7f140015
			public const int abc_searchview_description_search = 2131886101;
			
			// aapt resource value: 0x7f140016
			public const int abc_searchview_description_submit = 2131886102;
			
			// aapt resource value: 0x7f140017
			public const int abc_searchview_description_voice = 2131886103;
			
			// aapt resource value: 0x7f140012
			public const int abc_search_hint = 2131886098;
			
			// aapt resource value: 0x7f140018
			public const int abc_shareactionprovider_share_with = 2131886104;
			
			// aapt resource value: 0x7f140019
			public const int abc_shareactionprovider_share_with_application = 2131886105;
			
			// aapt resource value: 0x7f14001a
			public const int abc_toolbar_collapse_description = 2131886106;
			
			// aapt resource value: 0x7f14001b
			public const int action_contact = 2131886107;
			
			// aapt resource value: 0x7f14001c
			public const int action_copy = 2131886108;
			
			// aapt resource value: 0x7f14001d
			public const int action_delete = 2131886109;
			
			// aapt resource value: 0x7f14001e
			public const int action_direction = 2131886110;
			
			// aapt resource value: 0x7f14001f
			public const int action_favorite = 2131886111;
			
			// aapt resource value: 0x7f140020
			public const int action_save = 2131886112;
			
			// aapt resource value: 0x7f140021
			public const int action_share = 2131886113;
			
			// aapt resource value: 0x7f140022
			public const int action_sort = 2131886114;
			
			// aapt resource value: 0x7f140023
			public const int action_streetview = 2131886115;
			
			// aapt resource value: 0x7f140024
			public const int active = 2131886116;
			
			// aapt resource value: 0x7f140025
			public const int also_show = 2131886117;
			
			// aapt resource value: 0x7f140026
			public const int android_text_link_example = 2131886118;
			
			// aapt resource value: 0x7f140027
			public const int androidx_startup = 2131886119;
			
			// aapt resource value: 0x7f140028
			public const int app_name = 2131886120;
			
			// aapt resource value: 0x7f140029
			public const int appbar_scrolling_view_behavior = 2131886121;
			
			// aapt resource value: 0x7f14002a
			public const int bank_owned = 2131886122;
			
			// aapt resource value: 0x7f14002b
			public const int baths = 2131886123;
			
			// aapt resource value: 0x7f14002c
			public const int beds = 2131886124;
			
			// aapt resource value: 0x7f14002d
			public const int bottom_sheet_behavior = 2131886125;
			
			// aapt resource value: 0x7f14002e
			public const int bottomsheet_action_expand_halfway = 2131886126;
			
			// aapt resource value: 0x7f14002f
			public const int button_community_video = 2131886127;
			
			// aapt resource value: 0x7f140030
			public const int button_continue = 2131886128;
			
			// aapt resource value: 0x7f140031
			public const int button_letsgo = 2131886129;
			
			// aapt resource value: 0x7f140032
			public const int button_list = 2131886130;
			
			// aapt resource value: 0x7f140033
			public const int button_login = 2131886131;
			
			// aapt resource value: 0x7f140034
			public const int button_message = 2131886132;
			
			// aapt resource value: 0x7f140035
			public const int button_request = 2131886133;
			
			// aapt resource value: 0x7f140036
			public const int button_signup = 2131886134;
			
			// aapt resource value: 0x7f140037
			public const int button_skip = 2131886135;
			
			// aapt resource value: 0x7f140038
			public const int call_notification_answer_action = 2131886136;
			
			// aapt resource value: 0x7f140039
			public const int call_notification_answer_video_action = 2131886137;
			
			// aapt resource value: 0x7f14003a
			public const int call_notification_decline_action = 2131886138;
			
			// aapt resource value: 0x7f14003b
			public const int call_notification_hang_up_action = 2131886139;
			
			// aapt resource value: 0x7f14003c
			public const int call_notification_incoming_text = 2131886140;
			
			// aapt resource value: 0x7f14003d
			public const int call_notification_ongoing_text = 2131886141;
			
			// aapt resource value: 0x7f14003e
			public const int call_notification_screening_text = 2131886142;
			
			// aapt resource value: 0x7f14003f
			public const int character_counter_content_description = 2131886143;
			
			// aapt resource value: 0x7f140040
			public const int character_counter_overflowed_content_description = 2131886144;
			
			// aapt resource value: 0x7f140041
			public const int character_counter_pattern = 2131886145;
			
			// aapt resource value: 0x7f140042
			public const int chip_text = 2131886146;
			
			// aapt resource value: 0x7f140043
			public const int clear_text_end_icon_content_description = 2131886147;
			
			// aapt resource value: 0x7f140044
			public const int commercial = 2131886148;
			
			// aapt resource value: 0x7f140045
			public const int common_google_play_services_enable_button = 2131886149;
			
			// aapt resource value: 0x7f140046
			public const int common_google_play_services_enable_text = 2131886150;
			
			// aapt resource value: 0x7f140047
			public const int common_google_play_services_enable_title = 2131886151;
			
			// aapt resource value: 0x7f140048
			public const int common_google_play_services_install_button = 2131886152;
			
			// aapt resource value: 0x7f140049
			public const int common_google_play_services_install_text = 2131886153;
			
			// aapt resource value: 0x7f14004a
			public const int common_google_play_services_install_title = 2131886154;
			
			// aapt resource value: 0x7f14004b
			public const int common_google_play_services_notification_channel_name = 2131886155;
			
			// aapt resource value: 0x7f14004c
			public const int common_google_play_services_notification_ticker = 2131886156;
			
			// aapt resource value: 0x7f14004d
			public const int common_google_play_services_unknown_issue = 2131886157;
			
			// aapt resource value: 0x7f14004e
			public const int common_google_play_services_unsupported_text = 2131886158;
			
			// aapt resource value: 0x7f14004f
			public const int common_google_play_services_update_button = 2131886159;
			
			// aapt resource value: 0x7f140050
			public const int common_google_play_services_update_text = 2131886160;
			
			// aapt resource value: 0x7f140051
			public const int common_google_play_services_update_title = 2131886161;
			
			// aapt resource value: 0x7f140052
			public const int common_google_play_services_updating_text = 2131886162;
			
			// aapt resource value: 0x7f140053
			public const int common_google_play_services_wear_update_text = 2131886163;
			
			// aapt resource value: 0x7f140054
			public const int common_open_on_phone = 2131886164;
			
			// aapt resource value: 0x7f140055
			public const int common_signin_button_text = 2131886165;
			
			// aapt resource value: 0x7f140056
			public const int common_signin_button_text_long = 2131886166;
			
			// aapt resource value: 0x7f140057
			public const int condo_townhouse = 2131886167;
			
			// aapt resource value: 0x7f140058
			public const int content_description_background_home = 2131886168;
			
			// aapt resource value: 0x7f140059
			public const int copy_toast_msg = 2131886169;
			
			// aapt resource value: 0x7f14005a
			public const int default_web_client_id = 2131886170;
			
			// aapt resource value: 0x7f14005b
			public const int description_alignment_space = 2131886171;
			
			// aapt resource value: 0x7f14005c
			public const int description_clear = 2131886172;
			
			// aapt resource value: 0x7f14005d
			public const int description_item_image = 2131886173;
			
			// aapt resource value: 0x7f14005e
			public const int description_location = 2131886174;
			
			// aapt resource value: 0x7f14005f
			public const int description_logo = 2131886175;
			
			// aapt resource value: 0x7f140060
			public const int description_menu = 2131886176;
			
			// aapt resource value: 0x7f140061
			public const int description_placeholder = 2131886177;
			
			// aapt resource value: 0x7f140062
			public const int description_search = 2131886178;
			
			// aapt resource value: 0x7f140063
			public const int description_up = 2131886179;
			
			// aapt resource value: 0x7f140064
			public const int description_voice = 2131886180;
			
			// aapt resource value: 0x7f140065
			public const int design_long_text = 2131886181;
			
			// aapt resource value: 0x7f140066
			public const int design_price_text = 2131886182;
			
			// aapt resource value: 0x7f140067
			public const int design_short_text = 2131886183;
			
			// aapt resource value: 0x7f140068
			public const int design_title_text = 2131886184;
			
			// aapt resource value: 0x7f140069
			public const int error_icon_content_description = 2131886185;
			
			// aapt resource value: 0x7f14006a
			public const int error_load_gallery = 2131886186;
			
			// aapt resource value: 0x7f14006b
			public const int exposed_dropdown_menu_content_description = 2131886187;
			
			// aapt resource value: 0x7f14006c
			public const int fab_transformation_scrim_behavior = 2131886188;
			
			// aapt resource value: 0x7f14006d
			public const int fab_transformation_sheet_behavior = 2131886189;
			
			// aapt resource value: 0x7f14006e
			public const int fallback_menu_item_copy_link = 2131886190;
			
			// aapt resource value: 0x7f14006f
			public const int fallback_menu_item_open_in_browser = 2131886191;
			
			// aapt resource value: 0x7f140070
			public const int fallback_menu_item_share_link = 2131886192;
			
			// aapt resource value: 0x7f140071
			public const int farm_ranch = 2131886193;
			
			// aapt resource value: 0x7f140072
			public const int favorites = 2131886194;
			
			// aapt resource value: 0x7f140073
			public const int fcm_fallback_notification_channel_label = 2131886195;
			
			// aapt resource value: 0x7f140074
			public const int garage_required = 2131886196;
			
			// aapt resource value: 0x7f140075
			public const int gcm_defaultSenderId = 2131886197;
			
			// aapt resource value: 0x7f140076
			public const int google_api_key = 2131886198;
			
			// aapt resource value: 0x7f140077
			public const int google_app_id = 2131886199;
			
			// aapt resource value: 0x7f140078
			public const int google_crash_reporting_api_key = 2131886200;
			
			// aapt resource value: 0x7f140079
			public const int google_storage_bucket = 2131886201;
			
			// aapt resource value: 0x7f14007a
			public const int has_view = 2131886202;
			
			// aapt resource value: 0x7f14007b
			public const int hello = 2131886203;
			
			// aapt resource value: 0x7f14007c
			public const int hide_bottom_view_on_scroll_behavior = 2131886204;
			
			// aapt resource value: 0x7f14007d
			public const int hint_api_uri = 2131886205;
			
			// aapt resource value: 0x7f14007e
			public const int hint_email = 2131886206;
			
			// aapt resource value: 0x7f14007f
			public const int hint_password = 2131886207;
			
			// aapt resource value: 0x7f140080
			public const int hint_repeat_password = 2131886208;
			
			// aapt resource value: 0x7f140081
			public const int hint_search = 2131886209;
			
			// aapt resource value: 0x7f140082
			public const int icon_content_description = 2131886210;
			
			// aapt resource value: 0x7f140083
			public const int item_view_role_description = 2131886211;
			
			// aapt resource value: 0x7f140084
			public const int label = 2131886212;
			
			// aapt resource value: 0x7f140085
			public const int land = 2131886213;
			
			// aapt resource value: 0x7f140086
			public const int listing_status = 2131886214;
			
			// aapt resource value: 0x7f140087
			public const int lot_size_ac = 2131886215;
			
			// aapt resource value: 0x7f140088
			public const int m3_ref_typeface_brand_medium = 2131886216;
			
			// aapt resource value: 0x7f140089
			public const int m3_ref_typeface_brand_regular = 2131886217;
			
			// aapt resource value: 0x7f14008a
			public const int m3_ref_typeface_plain_medium = 2131886218;
			
			// aapt resource value: 0x7f14008b
			public const int m3_ref_typeface_plain_regular = 2131886219;
			
			// aapt resource value: 0x7f14008c
			public const int m3_sys_motion_easing_emphasized = 2131886220;
			
			// aapt resource value: 0x7f14008d
			public const int m3_sys_motion_easing_emphasized_accelerate = 2131886221;
			
			// aapt resource value: 0x7f14008e
			public const int m3_sys_motion_easing_emphasized_decelerate = 2131886222;
			
			// aapt resource value: 0x7f14008f
			public const int m3_sys_motion_easing_emphasized_path_data = 2131886223;
			
			// aapt resource value: 0x7f140090
			public const int m3_sys_motion_easing_legacy = 2131886224;
			
			// aapt resource value: 0x7f140091
			public const int m3_sys_motion_easing_legacy_accelerate = 2131886225;
			
			// aapt resource value: 0x7f140092
			public const int m3_sys_motion_easing_legacy_decelerate = 2131886226;
			
			// aapt resource value: 0x7f140093
			public const int m3_sys_motion_easing_linear = 2131886227;
			
			// aapt resource value: 0x7f140094
			public const int m3_sys_motion_easing_standard = 2131886228;
			
			// aapt resource value: 0x7f140095
			public const int m3_sys_motion_easing_standard_accelerate = 2131886229;
			
			// aapt resource value: 0x7f140096
			public const int m3_sys_motion_easing_standard_decelerate = 2131886230;
			
			// aapt resource value: 0x7f140097
			public const int manufactured = 2131886231;
			
			// aapt resource value: 0x7f140098
			public const int material_clock_display_divider = 2131886232;
			
			// aapt resource value: 0x7f140099
			public const int material_clock_toggle_content_description = 2131886233;
			
			// aapt resource value: 0x7f14009a
			public const int material_hour_selection = 2131886234;
			
			// aapt resource value: 0x7f14009b
			public const int material_hour_suffix = 2131886235;
			
			// aapt resource value: 0x7f14009c
			public const int material_minute_selection = 2131886236;
			
			// aapt resource value: 0x7f14009d
			public const int material_minute_suffix = 2131886237;
			
			// aapt resource value: 0x7f14009e
			public const int material_motion_easing_accelerated = 2131886238;
			
			// aapt resource value: 0x7f14009f
			public const int material_motion_easing_decelerated = 2131886239;
			
			// aapt resource value: 0x7f1400a0
			public const int material_motion_easing_emphasized = 2131886240;
			
			// aapt resource value: 0x7f1400a1
			public const int material_motion_easing_linear = 2131886241;
			
			// aapt resource value: 0x7f1400a2
			public const int material_motion_easing_standard = 2131886242;
			
			// aapt resource value: 0x7f1400a3
			public const int material_slider_range_end = 2131886243;
			
			// aapt resource value: 0x7f1400a4
			public const int material_slider_range_start = 2131886244;
			
			// aapt resource value: 0x7f1400a5
			public const int material_timepicker_am = 2131886245;
			
			// aapt resource value: 0x7f1400a6
			public const int material_timepicker_clock_mode_description = 2131886246;
			
			// aapt resource value: 0x7f1400a7
			public const int material_timepicker_hour = 2131886247;
			
			// aapt resource value: 0x7f1400a8
			public const int material_timepicker_minute = 2131886248;
			
			// aapt resource value: 0x7f1400a9
			public const int material_timepicker_pm = 2131886249;
			
			// aapt resource value: 0x7f1400aa
			public const int material_timepicker_select_time = 2131886250;
			
			// aapt resource value: 0x7f1400ab
			public const int material_timepicker_text_input_mode_description = 2131886251;
			
			// aapt resource value: 0x7f1400ac
			public const int mtrl_badge_numberless_content_description = 2131886252;
			
			// aapt resource value: 0x7f1400ad
			public const int mtrl_chip_close_icon_content_description = 2131886253;
			
			// aapt resource value: 0x7f1400ae
			public const int mtrl_exceed_max_badge_number_content_description = 2131886254;
			
			// aapt resource value: 0x7f1400af
			public const int mtrl_exceed_max_badge_number_suffix = 2131886255;
			
			// aapt resource value: 0x7f1400b0
			public const int mtrl_picker_a11y_next_month = 2131886256;
			
			// aapt resource value: 0x7f1400b1
			public const int mtrl_picker_a11y_prev_month = 2131886257;
			
			// aapt resource value: 0x7f1400b2
			public const int mtrl_picker_announce_current_selection = 2131886258;
			
			// aapt resource value: 0x7f1400b3
			public const int mtrl_picker_cancel = 2131886259;
			
			// aapt resource value: 0x7f1400b4
			public const int mtrl_picker_confirm = 2131886260;
			
			// aapt resource value: 0x7f1400b5
			public const int mtrl_picker_date_header_selected = 2131886261;
			
			// aapt resource value: 0x7f1400b6
			public const int mtrl_picker_date_header_title = 2131886262;
			
			// aapt resource value: 0x7f1400b7
			public const int mtrl_picker_date_header_unselected = 2131886263;
			
			// aapt resource value: 0x7f1400b8
			public const int mtrl_picker_day_of_week_column_header = 2131886264;
			
			// aapt resource value: 0x7f1400b9
			public const int mtrl_picker_invalid_format = 2131886265;
			
			// aapt resource value: 0x7f1400ba
			public const int mtrl_picker_invalid_format_example = 2131886266;
			
			// aapt resource value: 0x7f1400bb
			public const int mtrl_picker_invalid_format_use = 2131886267;
			
			// aapt resource value: 0x7f1400bc
			public const int mtrl_picker_invalid_range = 2131886268;
			
			// aapt resource value: 0x7f1400bd
			public const int mtrl_picker_navigate_to_year_description = 2131886269;
			
			// aapt resource value: 0x7f1400be
			public const int mtrl_picker_out_of_range = 2131886270;
			
			// aapt resource value: 0x7f1400bf
			public const int mtrl_picker_range_header_only_end_selected = 2131886271;
			
			// aapt resource value: 0x7f1400c0
			public const int mtrl_picker_range_header_only_start_selected = 2131886272;
			
			// aapt resource value: 0x7f1400c1
			public const int mtrl_picker_range_header_selected = 2131886273;
			
			// aapt resource value: 0x7f1400c2
			public const int mtrl_picker_range_header_title = 2131886274;
			
			// aapt resource value: 0x7f1400c3
			public const int mtrl_picker_range_header_unselected = 2131886275;
			
			// aapt resource value: 0x7f1400c4
			public const int mtrl_picker_save = 2131886276;
			
			// aapt resource value: 0x7f1400c5
			public const int mtrl_picker_text_input_date_hint = 2131886277;
			
			// aapt resource value: 0x7f1400c6
			public const int mtrl_picker_text_input_date_range_end_hint = 2131886278;
			
			// aapt resource value: 0x7f1400c7
			public const int mtrl_picker_text_input_date_range_start_hint = 2131886279;
			
			// aapt resource value: 0x7f1400c8
			public const int mtrl_picker_text_input_day_abbr = 2131886280;
			
			// aapt resource value: 0x7f1400c9
			public const int mtrl_picker_text_input_month_abbr = 2131886281;
			
			// aapt resource value: 0x7f1400ca
			public const int mtrl_picker_text_input_year_abbr = 2131886282;
			
			// aapt resource value: 0x7f1400cb
			public const int mtrl_picker_toggle_to_calendar_input_mode = 2131886283;
			
			// aapt resource value: 0x7f1400cc
			public const int mtrl_picker_toggle_to_day_selection = 2131886284;
			
			// aapt resource value: 0x7f1400cd
			public const int mtrl_picker_toggle_to_text_input_mode = 2131886285;
			
			// aapt resource value: 0x7f1400ce
			public const int mtrl_picker_toggle_to_year_selection = 2131886286;
			
			// aapt resource value: 0x7f1400cf
			public const int mtrl_timepicker_confirm = 2131886287;
			
			// aapt resource value: 0x7f1400d0
			public const int multi_family = 2131886288;
			
			// aapt resource value: 0x7f1400d1
			public const int nav_app_bar_navigate_up_description = 2131886289;
			
			// aapt resource value: 0x7f1400d2
			public const int nav_app_bar_open_drawer_description = 2131886290;
			
			// aapt resource value: 0x7f1400d3
			public const int new_active_listing = 2131886291;
			
			// aapt resource value: 0x7f1400d4
			public const int open_houses = 2131886292;
			
			// aapt resource value: 0x7f1400d5
			public const int parking_spaces = 2131886293;
			
			// aapt resource value: 0x7f1400d6
			public const int password_toggle_content_description = 2131886294;
			
			// aapt resource value: 0x7f1400d7
			public const int path_password_eye = 2131886295;
			
			// aapt resource value: 0x7f1400d8
			public const int path_password_eye_mask_strike_through = 2131886296;
			
			// aapt resource value: 0x7f1400d9
			public const int path_password_eye_mask_visible = 2131886297;
			
			// aapt resource value: 0x7f1400da
			public const int path_password_strike_through = 2131886298;
			
			// aapt resource value: 0x7f1400db
			public const int pending = 2131886299;
			
			// aapt resource value: 0x7f1400dc
			public const int permision_granted = 2131886300;
			
			// aapt resource value: 0x7f1400dd
			public const int permission_location_rationale = 2131886301;
			
			// aapt resource value: 0x7f1400de
			public const int permissions_not_granted = 2131886302;
			
			// aapt resource value: 0x7f1400df
			public const int place_autocomplete_clear_button = 2131886303;
			
			// aapt resource value: 0x7f1400e0
			public const int place_autocomplete_search_hint = 2131886304;
			
			// aapt resource value: 0x7f1400e1
			public const int placeholder_page_count = 2131886305;
			
			// aapt resource value: 0x7f1400e2
			public const int price_max = 2131886306;
			
			// aapt resource value: 0x7f1400e3
			public const int price_min = 2131886307;
			
			// aapt resource value: 0x7f1400e4
			public const int price_range = 2131886308;
			
			// aapt resource value: 0x7f1400e5
			public const int project_id = 2131886309;
			
			// aapt resource value: 0x7f1400e6
			public const int property_type = 2131886310;
			
			// aapt resource value: 0x7f1400e7
			public const int radio_agent = 2131886311;
			
			// aapt resource value: 0x7f1400e8
			public const int radio_dark = 2131886312;
			
			// aapt resource value: 0x7f1400e9
			public const int radio_default = 2131886313;
			
			// aapt resource value: 0x7f1400ea
			public const int radio_development = 2131886314;
			
			// aapt resource value: 0x7f1400eb
			public const int radio_first_run = 2131886315;
			
			// aapt resource value: 0x7f1400ec
			public const int radio_light = 2131886316;
			
			// aapt resource value: 0x7f1400ed
			public const int radio_listing_detail = 2131886317;
			
			// aapt resource value: 0x7f1400ee
			public const int radio_new_search = 2131886318;
			
			// aapt resource value: 0x7f1400ef
			public const int radio_notification = 2131886319;
			
			// aapt resource value: 0x7f1400f0
			public const int radio_other = 2131886320;
			
			// aapt resource value: 0x7f1400f1
			public const int radio_production = 2131886321;
			
			// aapt resource value: 0x7f1400f2
			public const int radio_qa = 2131886322;
			
			// aapt resource value: 0x7f1400f3
			public const int radio_style = 2131886323;
			
			// aapt resource value: 0x7f1400f4
			public const int radio_test = 2131886324;
			
			// aapt resource value: 0x7f1400f5
			public const int radio_update_search = 2131886325;
			
			// aapt resource value: 0x7f1400f6
			public const int reset = 2131886326;
			
			// aapt resource value: 0x7f1400f7
			public const int search_criteria = 2131886327;
			
			// aapt resource value: 0x7f1400f8
			public const int search_menu_title = 2131886328;
			
			// aapt resource value: 0x7f1400f9
			public const int show_torbero_offices = 2131886329;
			
			// aapt resource value: 0x7f1400fa
			public const int show_only = 2131886330;
			
			// aapt resource value: 0x7f1400fb
			public const int show_schools = 2131886331;
			
			// aapt resource value: 0x7f1400fc
			public const int single_family = 2131886332;
			
			// aapt resource value: 0x7f1400fd
			public const int sold = 2131886333;
			
			// aapt resource value: 0x7f1400fe
			public const int sold_range = 2131886334;
			
			// aapt resource value: 0x7f1400ff
			public const int spinner_prompt_listing_event = 2131886335;
			
			// aapt resource value: 0x7f140100
			public const int sqft = 2131886336;
			
			// aapt resource value: 0x7f140101
			public const int status_bar_notification_info_overflow = 2131886337;
			
			// aapt resource value: 0x7f140102
			public const int style_json = 2131886338;
			
			// aapt resource value: 0x7f140103
			public const int switch_auto_search_on_pan = 2131886339;
			
			// aapt resource value: 0x7f140104
			public const int switch_connected = 2131886340;
			
			// aapt resource value: 0x7f140105
			public const int switch_developer_mode = 2131886341;
			
			// aapt resource value: 0x7f140106
			public const int switch_display_number_of_listing = 2131886342;
			
			// aapt resource value: 0x7f140107
			public const int switch_not_connected = 2131886343;
			
			// aapt resource value: 0x7f140108
			public const int switch_not_connected_teams = 2131886344;
			
			// aapt resource value: 0x7f140109
			public const int switch_push_notifications = 2131886345;
			
			// aapt resource value: 0x7f14010a
			public const int switch_search_startup = 2131886346;
			
			// aapt resource value: 0x7f14010b
			public const int text_about = 2131886347;
			
			// aapt resource value: 0x7f14010c
			public const int text_account_profile = 2131886348;
			
			// aapt resource value: 0x7f14010d
			public const int text_account_settings = 2131886349;
			
			// aapt resource value: 0x7f14010e
			public const int text_agent = 2131886350;
			
			// aapt resource value: 0x7f14010f
			public const int text_api_selection = 2131886351;
			
			// aapt resource value: 0x7f140110
			public const int text_buyers_guide = 2131886352;
			
			// aapt resource value: 0x7f140111
			public const int text_call = 2131886353;
			
			// aapt resource value: 0x7f140112
			public const int text_cancel = 2131886354;
			
			// aapt resource value: 0x7f140113
			public const int text_caption = 2131886355;
			
			// aapt resource value: 0x7f140114
			public const int text_category_title = 2131886356;
			
			// aapt resource value: 0x7f140115
			public const int text_choose_agent_description = 2131886357;
			
			// aapt resource value: 0x7f140116
			public const int text_choose_agent_disclaimer = 2131886358;
			
			// aapt resource value: 0x7f140117
			public const int text_choose_agent_title = 2131886359;
			
			// aapt resource value: 0x7f140118
			public const int text_communities = 2131886360;
			
			// aapt resource value: 0x7f140119
			public const int text_days_on_market = 2131886361;
			
			// aapt resource value: 0x7f14011a
			public const int text_default = 2131886362;
			
			// aapt resource value: 0x7f14011b
			public const int text_development = 2131886363;
			
			// aapt resource value: 0x7f14011c
			public const int text_email = 2131886364;
			
			// aapt resource value: 0x7f14011d
			public const int text_favorites = 2131886365;
			
			// aapt resource value: 0x7f14011e
			public const int text_filter = 2131886366;
			
			// aapt resource value: 0x7f14011f
			public const int text_first_run_findyouragent_title = 2131886367;
			
			// aapt resource value: 0x7f140120
			public const int text_first_run_welcome_explanation = 2131886368;
			
			// aapt resource value: 0x7f140121
			public const int text_first_run_welcome_title = 2131886369;
			
			// aapt resource value: 0x7f140122
			public const int text_first_run_youraccount_explanation = 2131886370;
			
			// aapt resource value: 0x7f140123
			public const int text_first_run_youraccount_login_explanation = 2131886371;
			
			// aapt resource value: 0x7f140124
			public const int text_first_run_youraccount_signup_explanation = 2131886372;
			
			// aapt resource value: 0x7f140125
			public const int text_first_run_youraccount_subexplanation = 2131886373;
			
			// aapt resource value: 0x7f140126
			public const int text_first_run_youraccount_title = 2131886374;
			
			// aapt resource value: 0x7f140127
			public const int text_first_run_youragent_continuedirection = 2131886375;
			
			// aapt resource value: 0x7f140128
			public const int text_first_run_youragent_direction = 2131886376;
			
			// aapt resource value: 0x7f140129
			public const int text_first_run_youragent_explanation = 2131886377;
			
			// aapt resource value: 0x7f14012a
			public const int text_first_run_youragent_searchbar_hint = 2131886378;
			
			// aapt resource value: 0x7f14012b
			public const int text_first_run_youragent_title = 2131886379;
			
			// aapt resource value: 0x7f14012c
			public const int text_first_run_yourallset_explanation = 2131886380;
			
			// aapt resource value: 0x7f14012d
			public const int text_first_run_yourallset_menu_explanation = 2131886381;
			
			// aapt resource value: 0x7f14012e
			public const int text_first_run_yourallset_title = 2131886382;
			
			// aapt resource value: 0x7f14012f
			public const int text_forget_password_explanation = 2131886383;
			
			// aapt resource value: 0x7f140130
			public const int text_forgot_password = 2131886384;
			
			// aapt resource value: 0x7f140131
			public const int text_general = 2131886385;
			
			// aapt resource value: 0x7f140132
			public const int text_help = 2131886386;
			
			// aapt resource value: 0x7f140133
			public const int text_id = 2131886387;
			
			// aapt resource value: 0x7f140134
			public const int text_intro = 2131886388;
			
			// aapt resource value: 0x7f140135
			public const int text_location = 2131886389;
			
			// aapt resource value: 0x7f140136
			public const int text_login = 2131886390;
			
			// aapt resource value: 0x7f140137
			public const int text_login_existing_account = 2131886391;
			
			// aapt resource value: 0x7f140138
			public const int text_login_explanation = 2131886392;
			
			// aapt resource value: 0x7f140139
			public const int text_map = 2131886393;
			
			// aapt resource value: 0x7f14013a
			public const int text_market_insight = 2131886394;
			
			// aapt resource value: 0x7f14013b
			public const int text_message = 2131886395;
			
			// aapt resource value: 0x7f14013c
			public const int text_myagent = 2131886396;
			
			// aapt resource value: 0x7f14013d
			public const int text_mybroker = 2131886397;
			
			// aapt resource value: 0x7f14013e
			public const int text_ok = 2131886398;
			
			// aapt resource value: 0x7f14013f
			public const int text_others = 2131886399;
			
			// aapt resource value: 0x7f140140
			public const int text_price = 2131886400;
			
			// aapt resource value: 0x7f140141
			public const int text_private_remarks = 2131886401;
			
			// aapt resource value: 0x7f140142
			public const int text_production = 2131886402;
			
			// aapt resource value: 0x7f140143
			public const int text_profile = 2131886403;
			
			// aapt resource value: 0x7f140144
			public const int text_property_history = 2131886404;
			
			// aapt resource value: 0x7f140145
			public const int text_property_tracker_title = 2131886405;
			
			// aapt resource value: 0x7f140146
			public const int text_qa = 2131886406;
			
			// aapt resource value: 0x7f140147
			public const int text_recent_notifications = 2131886407;
			
			// aapt resource value: 0x7f140148
			public const int text_recent_search = 2131886408;
			
			// aapt resource value: 0x7f140149
			public const int text_saved_searches = 2131886409;
			
			// aapt resource value: 0x7f14014a
			public const int text_schools = 2131886410;
			
			// aapt resource value: 0x7f14014b
			public const int text_screen_selection = 2131886411;
			
			// aapt resource value: 0x7f14014c
			public const int text_search = 2131886412;
			
			// aapt resource value: 0x7f14014d
			public const int text_sellers_guide = 2131886413;
			
			// aapt resource value: 0x7f14014e
			public const int text_settings = 2131886414;
			
			// aapt resource value: 0x7f14014f
			public const int text_share = 2131886415;
			
			// aapt resource value: 0x7f140150
			public const int text_show_list = 2131886416;
			
			// aapt resource value: 0x7f140151
			public const int text_showing_instructions = 2131886417;
			
			// aapt resource value: 0x7f140152
			public const int text_signup_explanation = 2131886418;
			
			// aapt resource value: 0x7f140153
			public const int text_signup_promotion = 2131886419;
			
			// aapt resource value: 0x7f140154
			public const int text_signuplogin = 2131886420;
			
			// aapt resource value: 0x7f140155
			public const int text_skip = 2131886421;
			
			// aapt resource value: 0x7f140156
			public const int text_status = 2131886422;
			
			// aapt resource value: 0x7f140157
			public const int text_summary = 2131886423;
			
			// aapt resource value: 0x7f140158
			public const int text_terms = 2131886424;
			
			// aapt resource value: 0x7f140159
			public const int text_test = 2131886425;
			
			// aapt resource value: 0x7f14015a
			public const int text_theme = 2131886426;
			
			// aapt resource value: 0x7f14015b
			public const int text_use_current_location = 2131886427;
			
			// aapt resource value: 0x7f14015c
			public const int text_version = 2131886428;
			
			// aapt resource value: 0x7f14015d
			public const int text_version_default = 2131886429;
			
			// aapt resource value: 0x7f14015e
			public const int time_on_market = 2131886430;
			
			// aapt resource value: 0x7f14015f
			public const int waterfront = 2131886431;
			
			// aapt resource value: 0x7f140160
			public const int year_built_min = 2131886432;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
