#pragma warning disable 1591

namespace TORBERO.Mobile.Droid
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "12.3.99.109")]
	public partial class Resource
	{
		public class Array
		{
			
			// aapt resource value: 0x7f030000
			public const int notificationFrequencyArray = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int notification_frequency_array = 2130903041;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			// aapt resource value: 0x7f040000
			public const int BrandPrimary = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int colorOnBackground = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int colorPrimary = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int iconColor = 2130968579;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f060000
			public const int torberoDarkGreen = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int white = 2131099649;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f080000
			public const int arrow_downward_24px = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int arrow_upward_24px = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int button_background_status_gray = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int button_background_status_green = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int button_background_status_red = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int button_background_status_yellow = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int ic_arrow_drop_down_black_24dp = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int ic_arrow_drop_up_black_24dp = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int ic_notification = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int ic_openhouse_normal = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int icon_back_solid_grey = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int icon_error = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int icon_feature_message = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int icon_home = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int icon_marker_active_selected_grey = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int icon_marker_active_solid_cyan = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int icon_marker_active_solid_green = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int icon_marker_active_solid_yellow = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int icon_marker_changed_selected_grey = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int icon_marker_changed_solid_cyan = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int icon_marker_changed_solid_green = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int icon_marker_changed_solid_yellow = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int icon_marker_new_selected_grey = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int icon_marker_new_solid_cyan = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int icon_marker_new_solid_green = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int icon_marker_new_solid_yellow = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int icon_marker_sold_selected_grey = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int icon_marker_sold_solid_cyan = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int icon_marker_sold_solid_green = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int icon_marker_sold_solid_yellow = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int icon_marker_undercontract_selected_grey = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int icon_marker_undercontract_solid_cyan = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int icon_marker_undercontract_solid_green = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int icon_marker_undercontract_solid_yellow = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int icon_no_photo_found = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int icon_saved_search = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int icon_saved_search_polygon = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int icon_search_result_grey = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int icon_star_line_grey = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int icon_star_solid_yellow = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int torbero_office_marker = 2131230760;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f0a0000
			public const int activeButton = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int AddAListingButton = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int AddButton = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int address = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int agent_call_layout = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int agent_connect_layout = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int agent_connect_switch = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int agent_designations = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int agent_designations_layout = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int agent_email = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int agent_email_layout = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int agent_facebook_icon = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int agent_google_icon = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int agent_image = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int agent_instagram_icon = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int agent_languages = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int agent_languages_layout = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int agent_layout_contact_group = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int agent_layout_detail_group = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int agent_layout_name = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int agent_layout_photo = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int agent_linkedin_icon = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int agent_loading_spinner = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int agent_message_button = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int agent_message_layout = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int agent_name = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int agent_office_name = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int agent_phone = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int agent_profile_layout = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int agent_resources = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int agent_resources_layout = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int agent_tag_line = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int agent_title = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int agent_tumblr_icon = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int agent_twitter_icon = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int agent_youtube_icon = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int agentControlFragment = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int agentList = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int agentPeekFragment = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int alreadyHaveAccountText = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int applyButton = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int backButtonMain = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int background_view = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int bcf_Date = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int bcf_Time = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int blurView = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int BodyText = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int bottomNavLayer = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int btn_Reset = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int buttonCriteriaBar = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int buttonFavorites = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int buttonResetCriteria = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int buttonSavedSearch = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int buttonTEST = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int buttonUp = 2131361846;
			
			// aapt resource value: 0x7f0a0037
			public const int Caption = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int cbcf_RequestTour = 2131361848;
			
			// aapt resource value: 0x7f0a0039
			public const int cbcf_SendSMS = 2131361849;
			
			// aapt resource value: 0x7f0a003a
			public const int checkAlsoShowSchools = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int checkAlsoShowTorberoOffices = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int checkChipActive = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int checkChipPending = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int checkChipSold = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int checkHasGarage = 2131361855;
			
			// aapt resource value: 0x7f0a0040
			public const int checkPanelShowBankOwned = 2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int checkPanelShowFavorites = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int checkPanelShowHasView = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int checkPanelShowOpenHouse = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int checkPanelShowWaterfront = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int checkPanelTypeCommercial = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int checkPanelTypeCondoTownHouse = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int checkPanelTypeFarmRanch = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int checkPanelTypeLand = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int checkPanelTypeManufactured = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int checkPanelTypeMultiFamily = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int checkPanelTypeSingleFamily = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int closeButton = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int constraintLayout = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int contentLayout = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int continueButton = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int criteriaBarFragment = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int customMapFragmentListViewButton = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int DateReceived = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int daysOnMarket = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int DaysOnMarketText = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int DeleteButton = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int detail = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int DetailsGroup = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int DialogOkButton = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int divider = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int draw_layout = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int drawer_layout = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int drawer_user_email_text = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int drawer_user_name_text = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int edit_button = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int editTextAgentId = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int editTextBrokerId = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int editTextMessage = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int editTextMLS_Number = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int editTextNotificationTitle = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int editTextSavedSearchId = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int editTextThumbnail = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int emailInput = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int etcf_Email = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int etcf_Message = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int etcf_Name = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int etcf_Phone = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int fab_change_map_type = 2131361899;
			
			// aapt resource value: 0x7f0a006c
			public const int fab_draw = 2131361900;
			
			// aapt resource value: 0x7f0a006d
			public const int fab_draw_close = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int fab_find_current_location = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int fab_remove_polygon = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int fab_save_map_search = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int FavoriteIcon = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int favoriteIcon = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int forgotPasswordText = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int fragment = 2131361908;
			
			// aapt resource value: 0x7f0a0075
			public const int fragment_container1 = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int fragment_container2 = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int fragment_container3 = 2131361911;
			
			// aapt resource value: 0x7f0a0078
			public const int fragment_container4 = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int fragmentContainer = 2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int galleryStatus = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int header_back_icon = 2131361915;
			
			// aapt resource value: 0x7f0a007c
			public const int header_title_text = 2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int IdText = 2131361917;
			
			// aapt resource value: 0x7f0a007e
			public const int Image = 2131361918;
			
			// aapt resource value: 0x7f0a007f
			public const int image_view_pager = 2131361919;
			
			// aapt resource value: 0x7f0a0080
			public const int item_category_container = 2131361920;
			
			// aapt resource value: 0x7f0a0081
			public const int item_category_item_image = 2131361921;
			
			// aapt resource value: 0x7f0a0082
			public const int LayoutLoading = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int LayoutSend = 2131361923;
			
			// aapt resource value: 0x7f0a0084
			public const int listingKey = 2131361924;
			
			// aapt resource value: 0x7f0a0085
			public const int ListingsRecyclerView = 2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int listViewFragment = 2131361926;
			
			// aapt resource value: 0x7f0a0087
			public const int loadingProgressBar = 2131361927;
			
			// aapt resource value: 0x7f0a0088
			public const int LocalBrandingRootView = 2131361928;
			
			// aapt resource value: 0x7f0a0089
			public const int LocalCheckImageView = 2131361929;
			
			// aapt resource value: 0x7f0a008a
			public const int LocalImageView = 2131361930;
			
			// aapt resource value: 0x7f0a008b
			public const int LocalNameTextView = 2131361931;
			
			// aapt resource value: 0x7f0a008c
			public const int LocationText = 2131361932;
			
			// aapt resource value: 0x7f0a008d
			public const int logged_in_container = 2131361933;
			
			// aapt resource value: 0x7f0a008e
			public const int login_container = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int loginButton = 2131361935;
			
			// aapt resource value: 0x7f0a0090
			public const int logout_container = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int logoutButton = 2131361937;
			
			// aapt resource value: 0x7f0a0092
			public const int mainContainer = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int mainFragment = 2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int map_listings = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int mapButton = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int mapFragment = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int MarketInsightsSwitch = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int marketInsightsSwitch = 2131361944;
			
			// aapt resource value: 0x7f0a0099
			public const int menu_icon_container = 2131361945;
			
			// aapt resource value: 0x7f0a009a
			public const int NameEdit = 2131361946;
			
			// aapt resource value: 0x7f0a009b
			public const int nav_buyers_guide = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int nav_favorite_listings = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int nav_feedback = 2131361949;
			
			// aapt resource value: 0x7f0a009e
			public const int nav_notification_history = 2131361950;
			
			// aapt resource value: 0x7f0a009f
			public const int nav_open_house_tools = 2131361951;
			
			// aapt resource value: 0x7f0a00a0
			public const int nav_recent_search = 2131361952;
			
			// aapt resource value: 0x7f0a00a1
			public const int nav_saved_searches = 2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int nav_sellers_guide = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int nav_settings = 2131361955;
			
			// aapt resource value: 0x7f0a00a4
			public const int nav_share = 2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int nav_view = 2131361957;
			
			// aapt resource value: 0x7f0a00a6
			public const int newListingEnabledSwitch = 2131361958;
			
			// aapt resource value: 0x7f0a00a7
			public const int NewListingNotificationSwitch = 2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int NotesEdit = 2131361960;
			
			// aapt resource value: 0x7f0a00a9
			public const int notification_email = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int notification_sms = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int notification_sms_number = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int notification_switch_layout = 2131361964;
			
			// aapt resource value: 0x7f0a00ad
			public const int NotificationEmailCheckBox = 2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int NotificationFrequencySpinner = 2131361966;
			
			// aapt resource value: 0x7f0a00af
			public const int notificationFrequencySpinner = 2131361967;
			
			// aapt resource value: 0x7f0a00b0
			public const int NotificationPushNotificationCheckBox = 2131361968;
			
			// aapt resource value: 0x7f0a00b1
			public const int NotificationSmsCheckBox = 2131361969;
			
			// aapt resource value: 0x7f0a00b2
			public const int NotificationSubSection = 2131361970;
			
			// aapt resource value: 0x7f0a00b3
			public const int orderButton = 2131361971;
			
			// aapt resource value: 0x7f0a00b4
			public const int passwordInput = 2131361972;
			
			// aapt resource value: 0x7f0a00b5
			public const int peekCancelButton = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int peekContainer = 2131361974;
			
			// aapt resource value: 0x7f0a00b7
			public const int peekDeleteButton = 2131361975;
			
			// aapt resource value: 0x7f0a00b8
			public const int peekPropertyFragment = 2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int peekSaveButton = 2131361977;
			
			// aapt resource value: 0x7f0a00ba
			public const int pendingButton = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int persistentSearchFragment = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int PhotoBackground = 2131361980;
			
			// aapt resource value: 0x7f0a00bd
			public const int price = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int PriceText = 2131361982;
			
			// aapt resource value: 0x7f0a00bf
			public const int profile_container = 2131361983;
			
			// aapt resource value: 0x7f0a00c0
			public const int progress_spinner = 2131361984;
			
			// aapt resource value: 0x7f0a00c1
			public const int ProgressBar = 2131361985;
			
			// aapt resource value: 0x7f0a00c2
			public const int PtBrandingRootView = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int PtCheckImageView = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int PtImageView = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int PtNameTextView = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int radioButtonBroadcast = 2131361990;
			
			// aapt resource value: 0x7f0a00c7
			public const int radioButtonBroker = 2131361991;
			
			// aapt resource value: 0x7f0a00c8
			public const int radioButtonListing = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int radioButtonLocal = 2131361993;
			
			// aapt resource value: 0x7f0a00ca
			public const int radioButtonSavedSearch = 2131361994;
			
			// aapt resource value: 0x7f0a00cb
			public const int RadioGroup = 2131361995;
			
			// aapt resource value: 0x7f0a00cc
			public const int radioGroupSendPushMessageTarget = 2131361996;
			
			// aapt resource value: 0x7f0a00cd
			public const int recyclerView = 2131361997;
			
			// aapt resource value: 0x7f0a00ce
			public const int recyclerview = 2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int repeatPasswordInput = 2131361999;
			
			// aapt resource value: 0x7f0a00d0
			public const int RestoreRadioButton = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int root = 2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int SaveButton = 2131362002;
			
			// aapt resource value: 0x7f0a00d3
			public const int savedListingName = 2131362003;
			
			// aapt resource value: 0x7f0a00d4
			public const int savedListingNotes = 2131362004;
			
			// aapt resource value: 0x7f0a00d5
			public const int savedSearchesRecyclerView = 2131362005;
			
			// aapt resource value: 0x7f0a00d6
			public const int search_clear_icon_container = 2131362006;
			
			// aapt resource value: 0x7f0a00d7
			public const int search_mic_icon_container = 2131362007;
			
			// aapt resource value: 0x7f0a00d8
			public const int searchAreaButton = 2131362008;
			
			// aapt resource value: 0x7f0a00d9
			public const int searchBar = 2131362009;
			
			// aapt resource value: 0x7f0a00da
			public const int searchInput = 2131362010;
			
			// aapt resource value: 0x7f0a00db
			public const int sendButton = 2131362011;
			
			// aapt resource value: 0x7f0a00dc
			public const int signUpButton = 2131362012;
			
			// aapt resource value: 0x7f0a00dd
			public const int signUpText = 2131362013;
			
			// aapt resource value: 0x7f0a00de
			public const int skipButton = 2131362014;
			
			// aapt resource value: 0x7f0a00df
			public const int SkipView = 2131362015;
			
			// aapt resource value: 0x7f0a00e0
			public const int SmsPhoneNumberTextView = 2131362016;
			
			// aapt resource value: 0x7f0a00e1
			public const int soldButton = 2131362017;
			
			// aapt resource value: 0x7f0a00e2
			public const int sortButton = 2131362018;
			
			// aapt resource value: 0x7f0a00e3
			public const int sortCreationDate = 2131362019;
			
			// aapt resource value: 0x7f0a00e4
			public const int sortEmail = 2131362020;
			
			// aapt resource value: 0x7f0a00e5
			public const int sortGroup = 2131362021;
			
			// aapt resource value: 0x7f0a00e6
			public const int sortHighestPrice = 2131362022;
			
			// aapt resource value: 0x7f0a00e7
			public const int sortLocation = 2131362023;
			
			// aapt resource value: 0x7f0a00e8
			public const int sortLowestPrice = 2131362024;
			
			// aapt resource value: 0x7f0a00e9
			public const int sortPeekFragment = 2131362025;
			
			// aapt resource value: 0x7f0a00ea
			public const int sortTreeCount = 2131362026;
			
			// aapt resource value: 0x7f0a00eb
			public const int sortType = 2131362027;
			
			// aapt resource value: 0x7f0a00ec
			public const int spinnerListingEvents = 2131362028;
			
			// aapt resource value: 0x7f0a00ed
			public const int spinnerPanelBathrooms = 2131362029;
			
			// aapt resource value: 0x7f0a00ee
			public const int spinnerPanelBedrooms = 2131362030;
			
			// aapt resource value: 0x7f0a00ef
			public const int spinnerPanelLotSize = 2131362031;
			
			// aapt resource value: 0x7f0a00f0
			public const int spinnerPanelMaxPrice = 2131362032;
			
			// aapt resource value: 0x7f0a00f1
			public const int spinnerPanelMinPrice = 2131362033;
			
			// aapt resource value: 0x7f0a00f2
			public const int spinnerPanelParkingSpaces = 2131362034;
			
			// aapt resource value: 0x7f0a00f3
			public const int spinnerPanelSold = 2131362035;
			
			// aapt resource value: 0x7f0a00f4
			public const int spinnerPanelSqFt = 2131362036;
			
			// aapt resource value: 0x7f0a00f5
			public const int spinnerPanelTimeOnMarket = 2131362037;
			
			// aapt resource value: 0x7f0a00f6
			public const int spinnerPanelYearBuilt = 2131362038;
			
			// aapt resource value: 0x7f0a00f7
			public const int ss_layout_item_active_dot = 2131362039;
			
			// aapt resource value: 0x7f0a00f8
			public const int ss_layout_item_detail_group = 2131362040;
			
			// aapt resource value: 0x7f0a00f9
			public const int ss_layout_item_dot_image = 2131362041;
			
			// aapt resource value: 0x7f0a00fa
			public const int ss_layout_item_icon = 2131362042;
			
			// aapt resource value: 0x7f0a00fb
			public const int ss_layout_item_lastAccessed_text = 2131362043;
			
			// aapt resource value: 0x7f0a00fc
			public const int ss_layout_item_location_text = 2131362044;
			
			// aapt resource value: 0x7f0a00fd
			public const int ss_layout_item_name_text = 2131362045;
			
			// aapt resource value: 0x7f0a00fe
			public const int ss_layout_item_new_dot = 2131362046;
			
			// aapt resource value: 0x7f0a00ff
			public const int ss_layout_item_pending_dot = 2131362047;
			
			// aapt resource value: 0x7f0a0100
			public const int ss_layout_item_priceRange_text = 2131362048;
			
			// aapt resource value: 0x7f0a0101
			public const int ss_layout_item_progressBar = 2131362049;
			
			// aapt resource value: 0x7f0a0102
			public const int ss_layout_item_sold_dot = 2131362050;
			
			// aapt resource value: 0x7f0a0103
			public const int ss_layout_item_summary_text = 2131362051;
			
			// aapt resource value: 0x7f0a0104
			public const int StatusIcon = 2131362052;
			
			// aapt resource value: 0x7f0a0105
			public const int statusIcon = 2131362053;
			
			// aapt resource value: 0x7f0a0106
			public const int StatusText = 2131362054;
			
			// aapt resource value: 0x7f0a0107
			public const int statusText = 2131362055;
			
			// aapt resource value: 0x7f0a0108
			public const int SubCaption = 2131362056;
			
			// aapt resource value: 0x7f0a0109
			public const int submitButton = 2131362057;
			
			// aapt resource value: 0x7f0a010a
			public const int SummaryText = 2131362058;
			
			// aapt resource value: 0x7f0a010b
			public const int textViewStatus = 2131362059;
			
			// aapt resource value: 0x7f0a010c
			public const int textViewWarning = 2131362060;
			
			// aapt resource value: 0x7f0a010d
			public const int title = 2131362061;
			
			// aapt resource value: 0x7f0a010e
			public const int TitleText = 2131362062;
			
			// aapt resource value: 0x7f0a010f
			public const int toolbar = 2131362063;
			
			// aapt resource value: 0x7f0a0110
			public const int tvcf_Title = 2131362064;
			
			// aapt resource value: 0x7f0a0111
			public const int upButton = 2131362065;
			
			// aapt resource value: 0x7f0a0112
			public const int UpdateButton = 2131362066;
			
			// aapt resource value: 0x7f0a0113
			public const int viewDot = 2131362067;
			
			// aapt resource value: 0x7f0a0114
			public const int viewpager = 2131362068;
			
			// aapt resource value: 0x7f0a0115
			public const int addressEdit = 2131362069;
			
			// aapt resource value: 0x7f0a0116
			public const int agentLayout = 2131362070;
			
			// aapt resource value: 0x7f0a0117
			public const int apiUrlText = 2131362071;
			
			// aapt resource value: 0x7f0a0118
			public const int autoSearchOnPanSwitch = 2131362072;
			
			// aapt resource value: 0x7f0a0119
			public const int cityEdit = 2131362073;
			
			// aapt resource value: 0x7f0a011a
			public const int communityVideoButton = 2131362074;
			
			// aapt resource value: 0x7f0a011b
			public const int contactButton = 2131362075;
			
			// aapt resource value: 0x7f0a011c
			public const int customApiEdit = 2131362076;
			
			// aapt resource value: 0x7f0a011d
			public const int deleteAccountButton = 2131362077;
			
			// aapt resource value: 0x7f0a011e
			public const int developerModeSwitch = 2131362078;
			
			// aapt resource value: 0x7f0a011f
			public const int displayNumberOfListingsSwitch = 2131362079;
			
			// aapt resource value: 0x7f0a0120
			public const int editPeekContainer = 2131362080;
			
			// aapt resource value: 0x7f0a0121
			public const int environmentText = 2131362081;
			
			// aapt resource value: 0x7f0a0122
			public const int firstNameEdit = 2131362082;
			
			// aapt resource value: 0x7f0a0123
			public const int forceFirstLaunchCheckBox = 2131362083;
			
			// aapt resource value: 0x7f0a0124
			public const int lastNameEdit = 2131362084;
			
			// aapt resource value: 0x7f0a0125
			public const int notificationSwitch = 2131362085;
			
			// aapt resource value: 0x7f0a0126
			public const int notificationTokenText = 2131362086;
			
			// aapt resource value: 0x7f0a0127
			public const int phoneEdit = 2131362087;
			
			// aapt resource value: 0x7f0a0128
			public const int proxyHostEdit = 2131362088;
			
			// aapt resource value: 0x7f0a0129
			public const int proxyPortEdit = 2131362089;
			
			// aapt resource value: 0x7f0a012a
			public const int proxySwitch = 2131362090;
			
			// aapt resource value: 0x7f0a012b
			public const int pushNotificationsSwitch = 2131362091;
			
			// aapt resource value: 0x7f0a012c
			public const int radioDark = 2131362092;
			
			// aapt resource value: 0x7f0a012d
			public const int radioDefault = 2131362093;
			
			// aapt resource value: 0x7f0a012e
			public const int radioFirstRun = 2131362094;
			
			// aapt resource value: 0x7f0a012f
			public const int radioLight = 2131362095;
			
			// aapt resource value: 0x7f0a0130
			public const int radioNewSearch = 2131362096;
			
			// aapt resource value: 0x7f0a0131
			public const int radioNotification = 2131362097;
			
			// aapt resource value: 0x7f0a0132
			public const int remarksText = 2131362098;
			
			// aapt resource value: 0x7f0a0133
			public const int removeAgentButton = 2131362099;
			
			// aapt resource value: 0x7f0a0134
			public const int screenRadioGroup = 2131362100;
			
			// aapt resource value: 0x7f0a0135
			public const int searchOnStartupSwitch = 2131362101;
			
			// aapt resource value: 0x7f0a0136
			public const int shareButton = 2131362102;
			
			// aapt resource value: 0x7f0a0137
			public const int sortPeekContainer = 2131362103;
			
			// aapt resource value: 0x7f0a0138
			public const int stateEdit = 2131362104;
			
			// aapt resource value: 0x7f0a0139
			public const int themeRadioGroup = 2131362105;
			
			// aapt resource value: 0x7f0a013a
			public const int versionText = 2131362106;
			
			// aapt resource value: 0x7f0a013b
			public const int zipEdit = 2131362107;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f0a0000
			public const int abc_config_activityDefaultDur = 2131427328;
			
			// aapt resource value: 0x7f0a0001
			public const int abc_config_activityShortDur = 2131427329;
			
			// aapt resource value: 0x7f0a0002
			public const int app_bar_elevation_anim_duration = 2131427330;
			
			// aapt resource value: 0x7f0a0003
			public const int bottom_sheet_slide_duration = 2131427331;
			
			// aapt resource value: 0x7f0a0004
			public const int cancel_button_image_alpha = 2131427332;
			
			// aapt resource value: 0x7f0a0005
			public const int config_navAnimTime = 2131427333;
			
			// aapt resource value: 0x7f0a0006
			public const int config_tooltipAnimTime = 2131427334;
			
			// aapt resource value: 0x7f0a0007
			public const int design_snackbar_text_max_lines = 2131427335;
			
			// aapt resource value: 0x7f0a0008
			public const int design_tab_indicator_anim_duration_ms = 2131427336;
			
			// aapt resource value: 0x7f0a0009
			public const int google_play_services_version = 2131427337;
			
			// aapt resource value: 0x7f0a000a
			public const int hide_password_duration = 2131427338;
			
			// aapt resource value: 0x7f0a000b
			public const int m3_btn_anim_delay_ms = 2131427339;
			
			// aapt resource value: 0x7f0a000c
			public const int m3_btn_anim_duration_ms = 2131427340;
			
			// aapt resource value: 0x7f0a000d
			public const int m3_card_anim_delay_ms = 2131427341;
			
			// aapt resource value: 0x7f0a000e
			public const int m3_card_anim_duration_ms = 2131427342;
			
			// aapt resource value: 0x7f0a000f
			public const int m3_chip_anim_duration = 2131427343;
			
			// aapt resource value: 0x7f0a0010
			public const int m3_sys_motion_duration_100 = 2131427344;
			
			// aapt resource value: 0x7f0a0011
			public const int m3_sys_motion_duration_1000 = 2131427345;
			
			// aapt resource value: 0x7f0a0012
			public const int m3_sys_motion_duration_150 = 2131427346;
			
			// aapt resource value: 0x7f0a0013
			public const int m3_sys_motion_duration_200 = 2131427347;
			
			// aapt resource value: 0x7f0a0014
			public const int m3_sys_motion_duration_250 = 2131427348;
			
			// aapt resource value: 0x7f0a0015
			public const int m3_sys_motion_duration_300 = 2131427349;
			
			// aapt resource value: 0x7f0a0016
			public const int m3_sys_motion_duration_350 = 2131427350;
			
			// aapt resource value: 0x7f0a0017
			public const int m3_sys_motion_duration_400 = 2131427351;
			
			// aapt resource value: 0x7f0a0018
			public const int m3_sys_motion_duration_450 = 2131427352;
			
			// aapt resource value: 0x7f0a0019
			public const int m3_sys_motion_duration_50 = 2131427353;
			
			// aapt resource value: 0x7f0a001a
			public const int m3_sys_motion_duration_500 = 2131427354;
			
			// aapt resource value: 0x7f0a001b
			public const int m3_sys_motion_duration_550 = 2131427355;
			
			// aapt resource value: 0x7f0a001c
			public const int m3_sys_motion_duration_600 = 2131427356;
			
			// aapt resource value: 0x7f0a001d
			public const int m3_sys_motion_duration_700 = 2131427357;
			
			// aapt resource value: 0x7f0a001e
			public const int m3_sys_motion_duration_800 = 2131427358;
			
			// aapt resource value: 0x7f0a001f
			public const int m3_sys_motion_duration_900 = 2131427359;
			
			// aapt resource value: 0x7f0a0020
			public const int m3_sys_motion_path = 2131427360;
			
			// aapt resource value: 0x7f0a0021
			public const int material_motion_duration_long_1 = 2131427361;
			
			// aapt resource value: 0x7f0a0022
			public const int material_motion_duration_long_2 = 2131427362;
			
			// aapt resource value: 0x7f0a0023
			public const int material_motion_duration_medium_1 = 2131427363;
			
			// aapt resource value: 0x7f0a0024
			public const int material_motion_duration_medium_2 = 2131427364;
			
			// aapt resource value: 0x7f0a0025
			public const int material_motion_duration_short_1 = 2131427365;
			
			// aapt resource value: 0x7f0a0026
			public const int material_motion_duration_short_2 = 2131427366;
			
			// aapt resource value: 0x7f0a0027
			public const int material_motion_path = 2131427367;
			
			// aapt resource value: 0x7f0a0028
			public const int mtrl_badge_max_character_count = 2131427368;
			
			// aapt resource value: 0x7f0a0029
			public const int mtrl_btn_anim_delay_ms = 2131427369;
			
			// aapt resource value: 0x7f0a002a
			public const int mtrl_btn_anim_duration_ms = 2131427370;
			
			// aapt resource value: 0x7f0a002b
			public const int mtrl_calendar_header_orientation = 2131427371;
			
			// aapt resource value: 0x7f0a002c
			public const int mtrl_calendar_selection_text_lines = 2131427372;
			
			// aapt resource value: 0x7f0a002d
			public const int mtrl_calendar_year_selector_span = 2131427373;
			
			// aapt resource value: 0x7f0a002e
			public const int mtrl_card_anim_delay_ms = 2131427374;
			
			// aapt resource value: 0x7f0a002f
			public const int mtrl_card_anim_duration_ms = 2131427375;
			
			// aapt resource value: 0x7f0a0030
			public const int mtrl_chip_anim_duration = 2131427376;
			
			// aapt resource value: 0x7f0a0031
			public const int mtrl_tab_indicator_anim_duration_ms = 2131427377;
			
			// aapt resource value: 0x7f0a0032
			public const int mtrl_view_gone = 2131427378;
			
			// aapt resource value: 0x7f0a0033
			public const int mtrl_view_invisible = 2131427379;
			
			// aapt resource value: 0x7f0a0034
			public const int mtrl_view_visible = 2131427380;
			
			// aapt resource value: 0x7f0a0035
			public const int show_password_duration = 2131427381;
			
			// aapt resource value: 0x7f0a0036
			public const int status_bar_notification_info_maxnum = 2131427382;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Interpolator
		{
			
			// aapt resource value: 0x7f0b0000
			public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131492864;
			
			// aapt resource value: 0x7f0b0001
			public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131492865;
			
			// aapt resource value: 0x7f0b0002
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131492866;
			
			// aapt resource value: 0x7f0b0003
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131492867;
			
			// aapt resource value: 0x7f0b0004
			public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131492868;
			
			// aapt resource value: 0x7f0b0005
			public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131492869;
			
			// aapt resource value: 0x7f0b0006
			public const int fast_out_slow_in = 2131492870;
			
			// aapt resource value: 0x7f0b0007
			public const int mtrl_fast_out_linear_in = 2131492871;
			
			// aapt resource value: 0x7f0b0008
			public const int mtrl_fast_out_slow_in = 2131492872;
			
			// aapt resource value: 0x7f0b0009
			public const int mtrl_linear = 2131492873;
			
			// aapt resource value: 0x7f0b000a
			public const int mtrl_linear_out_slow_in = 2131492874;
			
			static Interpolator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f0d0000
			public const int abc_action_bar_title_item = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int abc_action_bar_up_container = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int abc_action_menu_item_layout = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int abc_action_menu_layout = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int abc_action_mode_bar = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int abc_action_mode_close_item_material = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int abc_activity_chooser_view = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int abc_alert_dialog_material = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int abc_alert_dialog_title_material = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int abc_dialog_title_material = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int abc_expanded_menu_layout = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int abc_list_menu_item_icon = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int abc_list_menu_item_layout = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int abc_list_menu_item_radio = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int abc_popup_menu_item_layout = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int abc_screen_content_include = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int abc_screen_simple = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int abc_screen_toolbar = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int abc_search_view = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int abc_select_dialog_material = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int abc_tooltip = 2131558427;
			
			// aapt resource value: 0x7f0d001c
			public const int agent_control_collapsed_fragment = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int agent_control_fragment = 2131558429;
			
			// aapt resource value: 0x7f0d001e
			public const int agent_fragment = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int agent_item_view = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int agent_peek_fragment = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int browser_actions_context_menu_page = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int browser_actions_context_menu_row = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int category_card_view = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int category_item_view = 2131558436;
			
			// aapt resource value: 0x7f0d0025
			public const int contact_fragment = 2131558437;
			
			// aapt resource value: 0x7f0d0026
			public const int criteria_bar_fragment = 2131558438;
			
			// aapt resource value: 0x7f0d0027
			public const int criteria_panel_fragment = 2131558439;
			
			// aapt resource value: 0x7f0d0028
			public const int custom_dialog = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int demo_style = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int design_bottom_navigation_item = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int design_bottom_sheet_dialog = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int design_layout_snackbar = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int design_layout_snackbar_include = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int design_layout_tab_icon = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int design_layout_tab_text = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int design_menu_item_action_area = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int design_navigation_item = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int design_navigation_item_header = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int design_navigation_item_separator = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int design_navigation_item_subheader = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int design_navigation_menu = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int design_navigation_menu_item = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int design_text_input_end_icon = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int design_text_input_start_icon = 2131558456;
			
			// aapt resource value: 0x7f0d0039
			public const int disambiguation = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int disambiguation_fragment = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int edit_fragment = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int feature_section = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int first_run = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int first_run_step1_fragment = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int first_run_step2_fragment = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int first_run_step2_part2_fragment = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int first_run_step3_fragment = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int first_run_step4_fragment = 2131558466;
			
			// aapt resource value: 0x7f0d0043
			public const int fragment_container = 2131558467;
			
			// aapt resource value: 0x7f0d0044
			public const int image_pager_item = 2131558468;
			
			// aapt resource value: 0x7f0d0045
			public const int launch = 2131558469;
			
			// aapt resource value: 0x7f0d0046
			public const int listing_detail = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int listing_detail_agent_peek = 2131558471;
			
			// aapt resource value: 0x7f0d0048
			public const int listing_detail_fragment = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int listing_item_view = 2131558473;
			
			// aapt resource value: 0x7f0d004a
			public const int listview_fragment = 2131558474;
			
			// aapt resource value: 0x7f0d004b
			public const int m3_alert_dialog = 2131558475;
			
			// aapt resource value: 0x7f0d004c
			public const int m3_alert_dialog_actions = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int m3_alert_dialog_title = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int m3_auto_complete_simple_item = 2131558478;
			
			// aapt resource value: 0x7f0d004f
			public const int main = 2131558479;
			
			// aapt resource value: 0x7f0d0050
			public const int main_fragment_agent_peek = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int main_fragment_intro = 2131558481;
			
			// aapt resource value: 0x7f0d0052
			public const int main_fragment_list = 2131558482;
			
			// aapt resource value: 0x7f0d0053
			public const int main_fragment_map = 2131558483;
			
			// aapt resource value: 0x7f0d0054
			public const int main_fragment_peek = 2131558484;
			
			// aapt resource value: 0x7f0d0055
			public const int main_fragment_search = 2131558485;
			
			// aapt resource value: 0x7f0d0056
			public const int main_fragment_sort_peek = 2131558486;
			
			// aapt resource value: 0x7f0d0057
			public const int map_fragment = 2131558487;
			
			// aapt resource value: 0x7f0d0058
			public const int material_chip_input_combo = 2131558488;
			
			// aapt resource value: 0x7f0d0059
			public const int material_clock_display = 2131558489;
			
			// aapt resource value: 0x7f0d005a
			public const int material_clock_display_divider = 2131558490;
			
			// aapt resource value: 0x7f0d005b
			public const int material_clock_period_toggle = 2131558491;
			
			// aapt resource value: 0x7f0d005c
			public const int material_clock_period_toggle_land = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int material_clockface_textview = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int material_clockface_view = 2131558494;
			
			// aapt resource value: 0x7f0d005f
			public const int material_radial_view_group = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int material_textinput_timepicker = 2131558496;
			
			// aapt resource value: 0x7f0d0061
			public const int material_time_chip = 2131558497;
			
			// aapt resource value: 0x7f0d0062
			public const int material_time_input = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int material_timepicker = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int material_timepicker_dialog = 2131558500;
			
			// aapt resource value: 0x7f0d0065
			public const int material_timepicker_textinput_display = 2131558501;
			
			// aapt resource value: 0x7f0d0066
			public const int mtrl_alert_dialog = 2131558502;
			
			// aapt resource value: 0x7f0d0067
			public const int mtrl_alert_dialog_actions = 2131558503;
			
			// aapt resource value: 0x7f0d0068
			public const int mtrl_alert_dialog_title = 2131558504;
			
			// aapt resource value: 0x7f0d0069
			public const int mtrl_alert_select_dialog_item = 2131558505;
			
			// aapt resource value: 0x7f0d006a
			public const int mtrl_alert_select_dialog_multichoice = 2131558506;
			
			// aapt resource value: 0x7f0d006b
			public const int mtrl_alert_select_dialog_singlechoice = 2131558507;
			
			// aapt resource value: 0x7f0d006c
			public const int mtrl_auto_complete_simple_item = 2131558508;
			
			// aapt resource value: 0x7f0d006d
			public const int mtrl_calendar_day = 2131558509;
			
			// aapt resource value: 0x7f0d006e
			public const int mtrl_calendar_day_of_week = 2131558510;
			
			// aapt resource value: 0x7f0d006f
			public const int mtrl_calendar_days_of_week = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int mtrl_calendar_horizontal = 2131558512;
			
			// aapt resource value: 0x7f0d0071
			public const int mtrl_calendar_month = 2131558513;
			
			// aapt resource value: 0x7f0d0072
			public const int mtrl_calendar_month_labeled = 2131558514;
			
			// aapt resource value: 0x7f0d0073
			public const int mtrl_calendar_month_navigation = 2131558515;
			
			// aapt resource value: 0x7f0d0074
			public const int mtrl_calendar_months = 2131558516;
			
			// aapt resource value: 0x7f0d0075
			public const int mtrl_calendar_vertical = 2131558517;
			
			// aapt resource value: 0x7f0d0076
			public const int mtrl_calendar_year = 2131558518;
			
			// aapt resource value: 0x7f0d0077
			public const int mtrl_layout_snackbar = 2131558519;
			
			// aapt resource value: 0x7f0d0078
			public const int mtrl_layout_snackbar_include = 2131558520;
			
			// aapt resource value: 0x7f0d0079
			public const int mtrl_navigation_rail_item = 2131558521;
			
			// aapt resource value: 0x7f0d007a
			public const int mtrl_picker_actions = 2131558522;
			
			// aapt resource value: 0x7f0d007b
			public const int mtrl_picker_dialog = 2131558523;
			
			// aapt resource value: 0x7f0d007c
			public const int mtrl_picker_fullscreen = 2131558524;
			
			// aapt resource value: 0x7f0d007d
			public const int mtrl_picker_header_dialog = 2131558525;
			
			// aapt resource value: 0x7f0d007e
			public const int mtrl_picker_header_fullscreen = 2131558526;
			
			// aapt resource value: 0x7f0d007f
			public const int mtrl_picker_header_selection_text = 2131558527;
			
			// aapt resource value: 0x7f0d0080
			public const int mtrl_picker_header_title_text = 2131558528;
			
			// aapt resource value: 0x7f0d0081
			public const int mtrl_picker_header_toggle = 2131558529;
			
			// aapt resource value: 0x7f0d0082
			public const int mtrl_picker_text_input_date = 2131558530;
			
			// aapt resource value: 0x7f0d0083
			public const int mtrl_picker_text_input_date_range = 2131558531;
			
			// aapt resource value: 0x7f0d0084
			public const int nav_header = 2131558532;
			
			// aapt resource value: 0x7f0d0085
			public const int notification_action = 2131558533;
			
			// aapt resource value: 0x7f0d0086
			public const int notification_action_tombstone = 2131558534;
			
			// aapt resource value: 0x7f0d0087
			public const int notification_item_view = 2131558535;
			
			// aapt resource value: 0x7f0d0088
			public const int notification_media_action = 2131558536;
			
			// aapt resource value: 0x7f0d0089
			public const int notification_media_cancel_action = 2131558537;
			
			// aapt resource value: 0x7f0d008a
			public const int notification_template_big_media = 2131558538;
			
			// aapt resource value: 0x7f0d008b
			public const int notification_template_big_media_custom = 2131558539;
			
			// aapt resource value: 0x7f0d008c
			public const int notification_template_big_media_narrow = 2131558540;
			
			// aapt resource value: 0x7f0d008d
			public const int notification_template_big_media_narrow_custom = 2131558541;
			
			// aapt resource value: 0x7f0d008e
			public const int notification_template_custom_big = 2131558542;
			
			// aapt resource value: 0x7f0d008f
			public const int notification_template_icon_group = 2131558543;
			
			// aapt resource value: 0x7f0d0090
			public const int notification_template_lines_media = 2131558544;
			
			// aapt resource value: 0x7f0d0091
			public const int notification_template_media = 2131558545;
			
			// aapt resource value: 0x7f0d0092
			public const int notification_template_media_custom = 2131558546;
			
			// aapt resource value: 0x7f0d0093
			public const int notification_template_part_chronometer = 2131558547;
			
			// aapt resource value: 0x7f0d0094
			public const int notification_template_part_time = 2131558548;
			
			// aapt resource value: 0x7f0d0095
			public const int notification_test = 2131558549;
			
			// aapt resource value: 0x7f0d0096
			public const int peek_container_fragment_gone = 2131558550;
			
			// aapt resource value: 0x7f0d0097
			public const int peek_container_fragment_visible = 2131558551;
			
			// aapt resource value: 0x7f0d0098
			public const int peek_edit_fragment = 2131558552;
			
			// aapt resource value: 0x7f0d0099
			public const int peek_fragment = 2131558553;
			
			// aapt resource value: 0x7f0d009a
			public const int peek_sort_fragment = 2131558554;
			
			// aapt resource value: 0x7f0d009b
			public const int photo_card_view = 2131558555;
			
			// aapt resource value: 0x7f0d009c
			public const int photoview = 2131558556;
			
			// aapt resource value: 0x7f0d009d
			public const int place_autocomplete_fragment = 2131558557;
			
			// aapt resource value: 0x7f0d009e
			public const int place_autocomplete_item_powered_by_google = 2131558558;
			
			// aapt resource value: 0x7f0d009f
			public const int place_autocomplete_item_prediction = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int place_autocomplete_progress = 2131558560;
			
			// aapt resource value: 0x7f0d00a1
			public const int property_tracker = 2131558561;
			
			// aapt resource value: 0x7f0d00a2
			public const int property_tracker_login_fragment = 2131558562;
			
			// aapt resource value: 0x7f0d00a3
			public const int property_tracker_password_reset_fragment = 2131558563;
			
			// aapt resource value: 0x7f0d00a4
			public const int property_tracker_profile = 2131558564;
			
			// aapt resource value: 0x7f0d00a5
			public const int property_tracker_signup_fragment = 2131558565;
			
			// aapt resource value: 0x7f0d00a6
			public const int saved_search_item_view = 2131558566;
			
			// aapt resource value: 0x7f0d00a7
			public const int saved_searches = 2131558567;
			
			// aapt resource value: 0x7f0d00a8
			public const int search_suggestion_fragment = 2131558568;
			
			// aapt resource value: 0x7f0d00a9
			public const int select_dialog_item_material = 2131558569;
			
			// aapt resource value: 0x7f0d00aa
			public const int select_dialog_multichoice_material = 2131558570;
			
			// aapt resource value: 0x7f0d00ab
			public const int select_dialog_singlechoice_material = 2131558571;
			
			// aapt resource value: 0x7f0d00ac
			public const int settings = 2131558572;
			
			// aapt resource value: 0x7f0d00ad
			public const int sort_peek_fragment = 2131558573;
			
			// aapt resource value: 0x7f0d00ae
			public const int startup_setup = 2131558574;
			
			// aapt resource value: 0x7f0d00af
			public const int support_simple_spinner_dropdown_item = 2131558575;
			
			// aapt resource value: 0x7f0d00b0
			public const int test_action_chip = 2131558576;
			
			// aapt resource value: 0x7f0d00b1
			public const int test_chip_zero_corner_radius = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int test_design_checkbox = 2131558578;
			
			// aapt resource value: 0x7f0d00b3
			public const int test_design_radiobutton = 2131558579;
			
			// aapt resource value: 0x7f0d00b4
			public const int test_exposed_dropdown_menu = 2131558580;
			
			// aapt resource value: 0x7f0d00b5
			public const int test_fragment = 2131558581;
			
			// aapt resource value: 0x7f0d00b6
			public const int test_navigation_bar_item_layout = 2131558582;
			
			// aapt resource value: 0x7f0d00b7
			public const int test_reflow_chipgroup = 2131558583;
			
			// aapt resource value: 0x7f0d00b8
			public const int test_toolbar = 2131558584;
			
			// aapt resource value: 0x7f0d00b9
			public const int test_toolbar_custom_background = 2131558585;
			
			// aapt resource value: 0x7f0d00ba
			public const int test_toolbar_elevation = 2131558586;
			
			// aapt resource value: 0x7f0d00bb
			public const int test_toolbar_surface = 2131558587;
			
			// aapt resource value: 0x7f0d00bc
			public const int text_view_with_line_height_from_appearance = 2131558588;
			
			// aapt resource value: 0x7f0d00bd
			public const int text_view_with_line_height_from_layout = 2131558589;
			
			// aapt resource value: 0x7f0d00be
			public const int text_view_with_line_height_from_style = 2131558590;
			
			// aapt resource value: 0x7f0d00bf
			public const int text_view_with_theme_line_height = 2131558591;
			
			// aapt resource value: 0x7f0d00c0
			public const int text_view_without_line_height = 2131558592;
			
			// aapt resource value: 0x7f0d00c1
			public const int virtual_open_house = 2131558593;
			
			// aapt resource value: 0x7f0d00c2
			public const int virtual_open_house_agent_peek = 2131558594;
			
			// aapt resource value: 0x7f0d00c3
			public const int xamarin_forms_activity = 2131558595;
			
			// aapt resource value: 0x7f0d00c4
			public const int activity_notification_test = 2131558596;
			
			// aapt resource value: 0x7f0d00c5
			public const int fragment_favorite_listings = 2131558597;
			
			// aapt resource value: 0x7f0d00c6
			public const int item_notification = 2131558598;
			
			// aapt resource value: 0x7f0d00c7
			public const int notification_history = 2131558599;
			
			// aapt resource value: 0x7f0d00c8
			public const int persistent_search = 2131558600;
			
			// aapt resource value: 0x7f0d00c9
			public const int saved_searches_container = 2131558601;
			
			// aapt resource value: 0x7f0d00ca
			public const int notification_history_list = 2131558602;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			
			// aapt resource value: 0x7f0e0000
			public const int drawer_view = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int listingdetail_toolbar_menu = 2131623937;
			
			// aapt resource value: 0x7f0e0002
			public const int savedsearch_toolbar_menu = 2131623938;
			
			// aapt resource value: 0x7f0e0003
			public const int searchpreferences_toolbar_menu = 2131623939;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class Mipmap
		{
			
			// aapt resource value: 0x7f0f0000
			public const int appicon = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int appicon_background = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int appicon_foreground = 2131689474;
			
			// aapt resource value: 0x7f0f0003
			public const int appicon_round = 2131689475;
			
			// aapt resource value: 0x7f0f0004
			public const int ic_launcher = 2131689476;
			
			// aapt resource value: 0x7f0f0005
			public const int ic_launcher_foreground = 2131689477;
			
			// aapt resource value: 0x7f0f0006
			public const int ic_launcher_round = 2131689478;
			
			// aapt resource value: 0x7f0f0007
			public const int Icon = 2131689479;
			
			// aapt resource value: 0x7f0f0008
			public const int placeholder_agent = 2131689480;
			
			// aapt resource value: 0x7f0f0009
			public const int placeholder_property = 2131689481;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public class Plurals
		{
			
			// aapt resource value: 0x7f100000
			public const int mtrl_badge_content_description = 2131755008;
			
			static Plurals()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals()
			{
			}
		}
		
		public class Raw
		{
			
			// aapt resource value: 0x7f110000
			public const int firebase_common_keep = 2131820544;
			
			// aapt resource value: 0x7f110001
			public const int mapstyle_grayscale = 2131820545;
			
			// aapt resource value: 0x7f110002
			public const int mapstyle_night = 2131820546;
			
			// aapt resource value: 0x7f110003
			public const int mapstyle_retro = 2131820547;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public partial class String
		{
			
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
			
			// aapt resource value: 0x7f120161
			public const int permission_access_fine_location_denied = 2131886433;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f130000
			public const int AlertDialogTheme = 2131951616;
			
			// aapt resource value: 0x7f130001
			public const int AppTheme = 2131951617;
			
			// aapt resource value: 0x7f130002
			public const int AppTheme_AlertDialog = 2131951618;
			
			// aapt resource value: 0x7f130003
			public const int AppTheme_AlertDialogStyle = 2131951619;
			
			// aapt resource value: 0x7f130004
			public const int AppTheme_Light = 2131951620;
			
			// aapt resource value: 0x7f130005
			public const int AppTheme_NoActionBar = 2131951621;
			
			// aapt resource value: 0x7f130006
			public const int AppTheme_NoActionBar_Light = 2131951622;
			
			// aapt resource value: 0x7f130007
			public const int AppThemeDark = 2131951623;
			
			// aapt resource value: 0x7f130008
			public const int CustomAlertDialog = 2131951624;
			
			// aapt resource value: 0x7f130009
			public const int DarkDialog = 2131951625;
			
			// aapt resource value: 0x7f13000a
			public const int DialogTheme = 2131951626;
			
			// aapt resource value: 0x7f13000b
			public const int Theme_TORBERO_Splash = 2131951627;
			
			// aapt resource value: 0x7f13000c
			public const int TorberoCommon = 2131951628;
			
			// aapt resource value: 0x7f13000d
			public const int TORBEROTimePicker = 2131951629;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
		
			/// <summary>
			/// The private constructor keeps this generated container from being instantiated; it only
			/// groups constants.
			/// </summary>
			private Styleable ()
			{
			}
		
		}
	
		public class Xml
		{
		
			// aapt resource value: 0x7f150000
			public const int image_share_filepaths = 2132082688;
		
			// aapt resource value: 0x7f150001
			public const int microsoft_maui_essentials_fileprovider_file_paths = 2132082689;
		
			// aapt resource value: 0x7f150002
			public const int shortcuts = 2132082690;
		
			// aapt resource value: 0x7f150003
			public const int standalone_badge = 2132082691;
		
			// aapt resource value: 0x7f150004
			public const int standalone_badge_gravity_bottom_end = 2132082692;
		
			// aapt resource value: 0x7f150005
			public const int standalone_badge_gravity_bottom_start = 2132082693;
		
			// aapt resource value: 0x7f150006
			public const int standalone_badge_gravity_top_start = 2132082694;
		
			// aapt resource value: 0x7f150007
			public const int standalone_badge_offset = 2132082695;
		
			/// <summary>
			/// The static constructor runs before any constant here is read through the type, so
			/// runtime resource ids are applied first.
			/// </summary>
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		
			/// <summary>
			/// Private so the class serves only as a holder of ids.
			/// </summary>
			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
