#pragma warning disable 1591

namespace MobileFrontend.Droid {
	public partial class Resource {
		
		public partial class Id {
			
			static Id() {
				ALT = 2131492937;
				CTRL = 2131492938;
				FUNCTION = 2131492939;
				META = 2131492940;
				SHIFT = 2131492941;
				SYM = 2131492942;
				action0 = 2131493087;
				action_bar = 2131493005;
				action_bar_activity_content = 2131492865;
				action_bar_container = 2131493004;
				action_bar_root = 2131493000;
				action_bar_spinner = 2131492866;
				action_bar_subtitle = 2131492972;
				action_bar_title = 2131492971;
				action_container = 2131493084;
				action_context_bar = 2131493006;
				action_divider = 2131493091;
				action_image = 2131493085;
				action_menu_divider = 2131492867;
				action_menu_presenter = 2131492868;
				action_mode_bar = 2131493002;
				action_mode_bar_stub = 2131493001;
				action_mode_close_button = 2131492973;
				action_text = 2131493086;
				actions = 2131493100;
				activity_chooser_view_content = 2131492974;
				@add = 2131492931;
				adjust_height = 2131492892;
				adjust_width = 2131492893;
				alertTitle = 2131492993;
				all = 2131492963;
				always = 2131492943;
				@async = 2131492967;
				auto = 2131492898;
				automatic = 2131492912;
				bb_bottom_bar_background_overlay = 2131493025;
				bb_bottom_bar_background_view = 2131493024;
				bb_bottom_bar_icon = 2131493028;
				bb_bottom_bar_item_container = 2131493026;
				bb_bottom_bar_outer_container = 2131493022;
				bb_bottom_bar_shadow = 2131493023;
				bb_bottom_bar_title = 2131493029;
				bb_tablet_right_border = 2131493027;
				bb_user_content_container = 2131493021;
				beginning = 2131492934;
				blocking = 2131492968;
				bottom = 2131492906;
				box_count = 2131492904;
				button = 2131492905;
				buttonPanel = 2131492980;
				cancel_action = 2131493088;
				cancel_button = 2131493034;
				center = 2131492909;
				center_horizontal = 2131492953;
				center_vertical = 2131492954;
				checkbox = 2131492996;
				chronometer = 2131493096;
				clip_horizontal = 2131492959;
				clip_vertical = 2131492960;
				collapseActionView = 2131492944;
				com_facebook_body_frame = 2131493038;
				com_facebook_button_xout = 2131493040;
				com_facebook_device_auth_instructions = 2131493033;
				com_facebook_fragment_container = 2131493030;
				com_facebook_login_activity_progress_bar = 2131493035;
				com_facebook_smart_instructions_0 = 2131493036;
				com_facebook_smart_instructions_or = 2131493037;
				com_facebook_tooltip_bubble_view_bottom_pointer = 2131493042;
				com_facebook_tooltip_bubble_view_text_body = 2131493041;
				com_facebook_tooltip_bubble_view_top_pointer = 2131493039;
				confirmation_code = 2131493031;
				container = 2131493045;
				contentPanel = 2131492983;
				coordinator = 2131493046;
				custom = 2131492990;
				customPanel = 2131492989;
				dark = 2131492899;
				decor_content_parent = 2131493003;
				default_activity_button = 2131492977;
				design_bottom_sheet = 2131493048;
				design_menu_item_action_area = 2131493055;
				design_menu_item_action_area_stub = 2131493054;
				design_menu_item_text = 2131493053;
				design_navigation_view = 2131493052;
				disableHome = 2131492920;
				display_always = 2131492913;
				edit_query = 2131493007;
				end = 2131492935;
				end_padder = 2131493102;
				enterAlways = 2131492948;
				enterAlwaysCollapsed = 2131492949;
				exitUntilCollapsed = 2131492950;
				expand_activities_button = 2131492975;
				expanded_menu = 2131492995;
				fill = 2131492961;
				fill_horizontal = 2131492962;
				fill_vertical = 2131492955;
				@fixed = 2131492965;
				forever = 2131492969;
				ghost_view = 2131492874;
				home = 2131492869;
				homeAsUp = 2131492921;
				icon = 2131492979;
				icon_group = 2131493101;
				icon_only = 2131492895;
				ifRoom = 2131492945;
				image = 2131492976;
				info = 2131493097;
				inline = 2131492907;
				italic = 2131492970;
				item_touch_helper_previous_elevation = 2131492864;
				large = 2131492915;
				largeLabel = 2131493044;
				left = 2131492910;
				light = 2131492900;
				line1 = 2131492887;
				line3 = 2131492888;
				listMode = 2131492918;
				list_item = 2131492978;
				masked = 2131493105;
				media_actions = 2131493090;
				message = 2131493103;
				messenger_send_button = 2131493057;
				middle = 2131492936;
				mini = 2131492964;
				mr_art = 2131493070;
				mr_chooser_list = 2131493059;
				mr_chooser_route_desc = 2131493062;
				mr_chooser_route_icon = 2131493060;
				mr_chooser_route_name = 2131493061;
				mr_chooser_title = 2131493058;
				mr_close = 2131493067;
				mr_control_divider = 2131493073;
				mr_control_playback_ctrl = 2131493079;
				mr_control_subtitle = 2131493082;
				mr_control_title = 2131493081;
				mr_control_title_container = 2131493080;
				mr_custom_control = 2131493068;
				mr_default_control = 2131493069;
				mr_dialog_area = 2131493064;
				mr_expandable_area = 2131493063;
				mr_group_expand_collapse = 2131493083;
				mr_media_main_control = 2131493071;
				mr_name = 2131493066;
				mr_playback_control = 2131493072;
				mr_title_bar = 2131493065;
				mr_volume_control = 2131493074;
				mr_volume_group_list = 2131493075;
				mr_volume_item_icon = 2131493077;
				mr_volume_slider = 2131493078;
				multiply = 2131492926;
				navigation_header_container = 2131493051;
				never = 2131492946;
				never_display = 2131492914;
				none = 2131492894;
				normal = 2131492916;
				notification_background = 2131493099;
				notification_main_column = 2131493093;
				notification_main_column_container = 2131493092;
				open_graph = 2131492901;
				page = 2131492902;
				parallax = 2131492957;
				parentPanel = 2131492982;
				parent_matrix = 2131492875;
				pin = 2131492958;
				progress_bar = 2131493032;
				progress_circular = 2131492870;
				progress_horizontal = 2131492871;
				radio = 2131492998;
				right = 2131492911;
				right_icon = 2131493098;
				right_side = 2131493094;
				save_image_matrix = 2131492876;
				save_non_transition_alpha = 2131492877;
				save_scale_type = 2131492878;
				screen = 2131492927;
				scroll = 2131492951;
				scrollIndicatorDown = 2131492988;
				scrollIndicatorUp = 2131492984;
				scrollView = 2131492985;
				scrollable = 2131492966;
				search_badge = 2131493009;
				search_bar = 2131493008;
				search_button = 2131493010;
				search_close_btn = 2131493015;
				search_edit_frame = 2131493011;
				search_go_btn = 2131493017;
				search_mag_icon = 2131493012;
				search_plate = 2131493013;
				search_src_text = 2131493014;
				search_voice_btn = 2131493018;
				select_dialog_listview = 2131493019;
				shortcut = 2131492997;
				showCustom = 2131492922;
				showHome = 2131492923;
				showTitle = 2131492924;
				small = 2131492917;
				smallLabel = 2131493043;
				snackbar_action = 2131493050;
				snackbar_text = 2131493049;
				snap = 2131492952;
				spacer = 2131492981;
				split_action_bar = 2131492872;
				src_atop = 2131492928;
				src_in = 2131492929;
				src_over = 2131492930;
				standard = 2131492896;
				start = 2131492956;
				status_bar_latest_event_content = 2131493089;
				submenuarrow = 2131492999;
				submit_area = 2131493016;
				tabMode = 2131492919;
				text = 2131492889;
				text2 = 2131492890;
				textSpacerNoButtons = 2131492987;
				textSpacerNoTitle = 2131492986;
				text_input_password_toggle = 2131493056;
				textinput_counter = 2131492884;
				textinput_error = 2131492885;
				time = 2131493095;
				title = 2131492891;
				titleDividerNoCustom = 2131492994;
				title_template = 2131492992;
				top = 2131492908;
				topPanel = 2131492991;
				touch_outside = 2131493047;
				transition_current_scene = 2131492879;
				transition_layout_save = 2131492880;
				transition_position = 2131492881;
				transition_scene_layoutid_cache = 2131492882;
				transition_transform = 2131492883;
				uniform = 2131492932;
				unknown = 2131492903;
				up = 2131492873;
				useLogo = 2131492925;
				view_offset_helper = 2131492886;
				visible = 2131493104;
				volume_item_container = 2131493076;
				webview = 2131493020;
				wide = 2131492897;
				withText = 2131492947;
				wrap_content = 2131492933;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f080004
			public static int abc_config_activityDefaultDur = 2131230724;
			
			// aapt resource value: 0x7f080005
			public static int abc_config_activityShortDur = 2131230725;
			
			// aapt resource value: 0x7f080009
			public static int app_bar_elevation_anim_duration = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public static int bottom_sheet_slide_duration = 2131230730;
			
			// aapt resource value: 0x7f080006
			public static int cancel_button_image_alpha = 2131230726;
			
			// aapt resource value: 0x7f080007
			public static int config_tooltipAnimTime = 2131230727;
			
			// aapt resource value: 0x7f080008
			public static int design_snackbar_text_max_lines = 2131230728;
			
			// aapt resource value: 0x7f080000
			public static int google_play_services_version = 2131230720;
			
			// aapt resource value: 0x7f08000b
			public static int hide_password_duration = 2131230731;
			
			// aapt resource value: 0x7f080001
			public static int mr_controller_volume_group_list_animation_duration_ms = 2131230721;
			
			// aapt resource value: 0x7f080002
			public static int mr_controller_volume_group_list_fade_in_duration_ms = 2131230722;
			
			// aapt resource value: 0x7f080003
			public static int mr_controller_volume_group_list_fade_out_duration_ms = 2131230723;
			
			// aapt resource value: 0x7f08000c
			public static int show_password_duration = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public static int status_bar_notification_info_maxnum = 2131230733;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Interpolator {
			
			// aapt resource value: 0x7f060000
			public static int mr_fast_out_slow_in = 2131099648;
			
			// aapt resource value: 0x7f060001
			public static int mr_linear_out_slow_in = 2131099649;
			
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public static int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public static int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public static int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public static int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public static int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public static int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public static int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public static int abc_activity_chooser_view_list_item = 2130903048;
			
			// aapt resource value: 0x7f030009
			public static int abc_alert_dialog_button_bar_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public static int abc_alert_dialog_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public static int abc_alert_dialog_title_material = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public static int abc_dialog_title_material = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public static int abc_expanded_menu_layout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public static int abc_list_menu_item_checkbox = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public static int abc_list_menu_item_icon = 2130903055;
			
			// aapt resource value: 0x7f030010
			public static int abc_list_menu_item_layout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public static int abc_list_menu_item_radio = 2130903057;
			
			// aapt resource value: 0x7f030012
			public static int abc_popup_menu_header_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public static int abc_popup_menu_item_layout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public static int abc_screen_content_include = 2130903060;
			
			// aapt resource value: 0x7f030015
			public static int abc_screen_simple = 2130903061;
			
			// aapt resource value: 0x7f030016
			public static int abc_screen_simple_overlay_action_mode = 2130903062;
			
			// aapt resource value: 0x7f030017
			public static int abc_screen_toolbar = 2130903063;
			
			// aapt resource value: 0x7f030018
			public static int abc_search_dropdown_item_icons_2line = 2130903064;
			
			// aapt resource value: 0x7f030019
			public static int abc_search_view = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public static int abc_select_dialog_material = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public static int activity_webview = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public static int bb_bottom_bar_item_container = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public static int bb_bottom_bar_item_container_tablet = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public static int bb_bottom_bar_item_fixed = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public static int bb_bottom_bar_item_fixed_tablet = 2130903071;
			
			// aapt resource value: 0x7f030020
			public static int bb_bottom_bar_item_shifting = 2130903072;
			
			// aapt resource value: 0x7f030021
			public static int com_facebook_activity_layout = 2130903073;
			
			// aapt resource value: 0x7f030022
			public static int com_facebook_device_auth_dialog_fragment = 2130903074;
			
			// aapt resource value: 0x7f030023
			public static int com_facebook_login_fragment = 2130903075;
			
			// aapt resource value: 0x7f030024
			public static int com_facebook_smart_device_dialog_fragment = 2130903076;
			
			// aapt resource value: 0x7f030025
			public static int com_facebook_tooltip_bubble = 2130903077;
			
			// aapt resource value: 0x7f030026
			public static int design_bottom_navigation_item = 2130903078;
			
			// aapt resource value: 0x7f030027
			public static int design_bottom_sheet_dialog = 2130903079;
			
			// aapt resource value: 0x7f030028
			public static int design_layout_snackbar = 2130903080;
			
			// aapt resource value: 0x7f030029
			public static int design_layout_snackbar_include = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public static int design_layout_tab_icon = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public static int design_layout_tab_text = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public static int design_menu_item_action_area = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public static int design_navigation_item = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public static int design_navigation_item_header = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public static int design_navigation_item_separator = 2130903087;
			
			// aapt resource value: 0x7f030030
			public static int design_navigation_item_subheader = 2130903088;
			
			// aapt resource value: 0x7f030031
			public static int design_navigation_menu = 2130903089;
			
			// aapt resource value: 0x7f030032
			public static int design_navigation_menu_item = 2130903090;
			
			// aapt resource value: 0x7f030033
			public static int design_text_input_password_icon = 2130903091;
			
			// aapt resource value: 0x7f030034
			public static int messenger_button_send_blue_large = 2130903092;
			
			// aapt resource value: 0x7f030035
			public static int messenger_button_send_blue_round = 2130903093;
			
			// aapt resource value: 0x7f030036
			public static int messenger_button_send_blue_small = 2130903094;
			
			// aapt resource value: 0x7f030037
			public static int messenger_button_send_white_large = 2130903095;
			
			// aapt resource value: 0x7f030038
			public static int messenger_button_send_white_round = 2130903096;
			
			// aapt resource value: 0x7f030039
			public static int messenger_button_send_white_small = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public static int mr_chooser_dialog = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public static int mr_chooser_list_item = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public static int mr_controller_material_dialog_b = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public static int mr_controller_volume_item = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public static int mr_playback_control = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public static int mr_volume_control = 2130903103;
			
			// aapt resource value: 0x7f030040
			public static int notification_action = 2130903104;
			
			// aapt resource value: 0x7f030041
			public static int notification_action_tombstone = 2130903105;
			
			// aapt resource value: 0x7f030042
			public static int notification_media_action = 2130903106;
			
			// aapt resource value: 0x7f030043
			public static int notification_media_cancel_action = 2130903107;
			
			// aapt resource value: 0x7f030044
			public static int notification_template_big_media = 2130903108;
			
			// aapt resource value: 0x7f030045
			public static int notification_template_big_media_custom = 2130903109;
			
			// aapt resource value: 0x7f030046
			public static int notification_template_big_media_narrow = 2130903110;
			
			// aapt resource value: 0x7f030047
			public static int notification_template_big_media_narrow_custom = 2130903111;
			
			// aapt resource value: 0x7f030048
			public static int notification_template_custom_big = 2130903112;
			
			// aapt resource value: 0x7f030049
			public static int notification_template_icon_group = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public static int notification_template_lines_media = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public static int notification_template_media = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public static int notification_template_media_custom = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public static int notification_template_part_chronometer = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public static int notification_template_part_time = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public static int select_dialog_item_material = 2130903119;
			
			// aapt resource value: 0x7f030050
			public static int select_dialog_multichoice_material = 2130903120;
			
			// aapt resource value: 0x7f030051
			public static int select_dialog_singlechoice_material = 2130903121;
			
			// aapt resource value: 0x7f030052
			public static int support_simple_spinner_dropdown_item = 2130903122;
			
			// aapt resource value: 0x7f030053
			public static int tooltip = 2130903123;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f070046
			public static int abc_action_bar_home_description = 2131165254;
			
			// aapt resource value: 0x7f070047
			public static int abc_action_bar_home_description_format = 2131165255;
			
			// aapt resource value: 0x7f070048
			public static int abc_action_bar_home_subtitle_description_format = 2131165256;
			
			// aapt resource value: 0x7f070049
			public static int abc_action_bar_up_description = 2131165257;
			
			// aapt resource value: 0x7f07004a
			public static int abc_action_menu_overflow_description = 2131165258;
			
			// aapt resource value: 0x7f07004b
			public static int abc_action_mode_done = 2131165259;
			
			// aapt resource value: 0x7f07004c
			public static int abc_activity_chooser_view_see_all = 2131165260;
			
			// aapt resource value: 0x7f07004d
			public static int abc_activitychooserview_choose_application = 2131165261;
			
			// aapt resource value: 0x7f07004e
			public static int abc_capital_off = 2131165262;
			
			// aapt resource value: 0x7f07004f
			public static int abc_capital_on = 2131165263;
			
			// aapt resource value: 0x7f07005b
			public static int abc_font_family_body_1_material = 2131165275;
			
			// aapt resource value: 0x7f07005c
			public static int abc_font_family_body_2_material = 2131165276;
			
			// aapt resource value: 0x7f07005d
			public static int abc_font_family_button_material = 2131165277;
			
			// aapt resource value: 0x7f07005e
			public static int abc_font_family_caption_material = 2131165278;
			
			// aapt resource value: 0x7f07005f
			public static int abc_font_family_display_1_material = 2131165279;
			
			// aapt resource value: 0x7f070060
			public static int abc_font_family_display_2_material = 2131165280;
			
			// aapt resource value: 0x7f070061
			public static int abc_font_family_display_3_material = 2131165281;
			
			// aapt resource value: 0x7f070062
			public static int abc_font_family_display_4_material = 2131165282;
			
			// aapt resource value: 0x7f070063
			public static int abc_font_family_headline_material = 2131165283;
			
			// aapt resource value: 0x7f070064
			public static int abc_font_family_menu_material = 2131165284;
			
			// aapt resource value: 0x7f070065
			public static int abc_font_family_subhead_material = 2131165285;
			
			// aapt resource value: 0x7f070066
			public static int abc_font_family_title_material = 2131165286;
			
			// aapt resource value: 0x7f070050
			public static int abc_search_hint = 2131165264;
			
			// aapt resource value: 0x7f070051
			public static int abc_searchview_description_clear = 2131165265;
			
			// aapt resource value: 0x7f070052
			public static int abc_searchview_description_query = 2131165266;
			
			// aapt resource value: 0x7f070053
			public static int abc_searchview_description_search = 2131165267;
			
			// aapt resource value: 0x7f070054
			public static int abc_searchview_description_submit = 2131165268;
			
			// aapt resource value: 0x7f070055
			public static int abc_searchview_description_voice = 2131165269;
			
			// aapt resource value: 0x7f070056
			public static int abc_shareactionprovider_share_with = 2131165270;
			
			// aapt resource value: 0x7f070057
			public static int abc_shareactionprovider_share_with_application = 2131165271;
			
			// aapt resource value: 0x7f070058
			public static int abc_toolbar_collapse_description = 2131165272;
			
			// aapt resource value: 0x7f07006f
			public static int app_name = 2131165295;
			
			// aapt resource value: 0x7f070067
			public static int appbar_scrolling_view_behavior = 2131165287;
			
			// aapt resource value: 0x7f070068
			public static int bottom_sheet_behavior = 2131165288;
			
			// aapt resource value: 0x7f070069
			public static int character_counter_pattern = 2131165289;
			
			// aapt resource value: 0x7f070018
			public static int com_facebook_device_auth_instructions = 2131165208;
			
			// aapt resource value: 0x7f070019
			public static int com_facebook_image_download_unknown_error = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public static int com_facebook_internet_permission_error_message = 2131165210;
			
			// aapt resource value: 0x7f07001b
			public static int com_facebook_internet_permission_error_title = 2131165211;
			
			// aapt resource value: 0x7f07001c
			public static int com_facebook_like_button_liked = 2131165212;
			
			// aapt resource value: 0x7f07001d
			public static int com_facebook_like_button_not_liked = 2131165213;
			
			// aapt resource value: 0x7f07001e
			public static int com_facebook_loading = 2131165214;
			
			// aapt resource value: 0x7f07001f
			public static int com_facebook_loginview_cancel_action = 2131165215;
			
			// aapt resource value: 0x7f070020
			public static int com_facebook_loginview_log_in_button = 2131165216;
			
			// aapt resource value: 0x7f070021
			public static int com_facebook_loginview_log_in_button_continue = 2131165217;
			
			// aapt resource value: 0x7f070022
			public static int com_facebook_loginview_log_in_button_long = 2131165218;
			
			// aapt resource value: 0x7f070023
			public static int com_facebook_loginview_log_out_action = 2131165219;
			
			// aapt resource value: 0x7f070024
			public static int com_facebook_loginview_log_out_button = 2131165220;
			
			// aapt resource value: 0x7f070025
			public static int com_facebook_loginview_logged_in_as = 2131165221;
			
			// aapt resource value: 0x7f070026
			public static int com_facebook_loginview_logged_in_using_facebook = 2131165222;
			
			// aapt resource value: 0x7f070027
			public static int com_facebook_send_button_text = 2131165223;
			
			// aapt resource value: 0x7f070028
			public static int com_facebook_share_button_text = 2131165224;
			
			// aapt resource value: 0x7f070029
			public static int com_facebook_smart_device_instructions = 2131165225;
			
			// aapt resource value: 0x7f07002a
			public static int com_facebook_smart_device_instructions_or = 2131165226;
			
			// aapt resource value: 0x7f07002b
			public static int com_facebook_smart_login_confirmation_cancel = 2131165227;
			
			// aapt resource value: 0x7f07002c
			public static int com_facebook_smart_login_confirmation_continue_as = 2131165228;
			
			// aapt resource value: 0x7f07002d
			public static int com_facebook_smart_login_confirmation_title = 2131165229;
			
			// aapt resource value: 0x7f07002e
			public static int com_facebook_tooltip_default = 2131165230;
			
			// aapt resource value: 0x7f070002
			public static int common_google_play_services_enable_button = 2131165186;
			
			// aapt resource value: 0x7f070003
			public static int common_google_play_services_enable_text = 2131165187;
			
			// aapt resource value: 0x7f070004
			public static int common_google_play_services_enable_title = 2131165188;
			
			// aapt resource value: 0x7f070005
			public static int common_google_play_services_install_button = 2131165189;
			
			// aapt resource value: 0x7f070006
			public static int common_google_play_services_install_text = 2131165190;
			
			// aapt resource value: 0x7f070007
			public static int common_google_play_services_install_title = 2131165191;
			
			// aapt resource value: 0x7f070008
			public static int common_google_play_services_notification_ticker = 2131165192;
			
			// aapt resource value: 0x7f070001
			public static int common_google_play_services_unknown_issue = 2131165185;
			
			// aapt resource value: 0x7f070009
			public static int common_google_play_services_unsupported_text = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public static int common_google_play_services_update_button = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public static int common_google_play_services_update_text = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public static int common_google_play_services_update_title = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public static int common_google_play_services_updating_text = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public static int common_google_play_services_wear_update_text = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public static int common_open_on_phone = 2131165199;
			
			// aapt resource value: 0x7f070010
			public static int common_signin_button_text = 2131165200;
			
			// aapt resource value: 0x7f070011
			public static int common_signin_button_text_long = 2131165201;
			
			// aapt resource value: 0x7f070000
			public static int gcm_fallback_notification_channel_label = 2131165184;
			
			// aapt resource value: 0x7f070070
			public static int library_name = 2131165296;
			
			// aapt resource value: 0x7f07002f
			public static int messenger_send_button_text = 2131165231;
			
			// aapt resource value: 0x7f070031
			public static int mr_button_content_description = 2131165233;
			
			// aapt resource value: 0x7f070032
			public static int mr_cast_button_connected = 2131165234;
			
			// aapt resource value: 0x7f070033
			public static int mr_cast_button_connecting = 2131165235;
			
			// aapt resource value: 0x7f070034
			public static int mr_cast_button_disconnected = 2131165236;
			
			// aapt resource value: 0x7f070035
			public static int mr_chooser_searching = 2131165237;
			
			// aapt resource value: 0x7f070036
			public static int mr_chooser_title = 2131165238;
			
			// aapt resource value: 0x7f070037
			public static int mr_controller_album_art = 2131165239;
			
			// aapt resource value: 0x7f070038
			public static int mr_controller_casting_screen = 2131165240;
			
			// aapt resource value: 0x7f070039
			public static int mr_controller_close_description = 2131165241;
			
			// aapt resource value: 0x7f07003a
			public static int mr_controller_collapse_group = 2131165242;
			
			// aapt resource value: 0x7f07003b
			public static int mr_controller_disconnect = 2131165243;
			
			// aapt resource value: 0x7f07003c
			public static int mr_controller_expand_group = 2131165244;
			
			// aapt resource value: 0x7f07003d
			public static int mr_controller_no_info_available = 2131165245;
			
			// aapt resource value: 0x7f07003e
			public static int mr_controller_no_media_selected = 2131165246;
			
			// aapt resource value: 0x7f07003f
			public static int mr_controller_pause = 2131165247;
			
			// aapt resource value: 0x7f070040
			public static int mr_controller_play = 2131165248;
			
			// aapt resource value: 0x7f070041
			public static int mr_controller_stop = 2131165249;
			
			// aapt resource value: 0x7f070042
			public static int mr_controller_stop_casting = 2131165250;
			
			// aapt resource value: 0x7f070043
			public static int mr_controller_volume_slider = 2131165251;
			
			// aapt resource value: 0x7f070044
			public static int mr_system_route_name = 2131165252;
			
			// aapt resource value: 0x7f070045
			public static int mr_user_route_category_name = 2131165253;
			
			// aapt resource value: 0x7f07006a
			public static int password_toggle_content_description = 2131165290;
			
			// aapt resource value: 0x7f07006b
			public static int path_password_eye = 2131165291;
			
			// aapt resource value: 0x7f07006c
			public static int path_password_eye_mask_strike_through = 2131165292;
			
			// aapt resource value: 0x7f07006d
			public static int path_password_eye_mask_visible = 2131165293;
			
			// aapt resource value: 0x7f07006e
			public static int path_password_strike_through = 2131165294;
			
			// aapt resource value: 0x7f070012
			public static int s1 = 2131165202;
			
			// aapt resource value: 0x7f070013
			public static int s2 = 2131165203;
			
			// aapt resource value: 0x7f070014
			public static int s3 = 2131165204;
			
			// aapt resource value: 0x7f070015
			public static int s4 = 2131165205;
			
			// aapt resource value: 0x7f070016
			public static int s5 = 2131165206;
			
			// aapt resource value: 0x7f070017
			public static int s6 = 2131165207;
			
			// aapt resource value: 0x7f070059
			public static int search_menu_title = 2131165273;
			
			// aapt resource value: 0x7f07005a
			public static int status_bar_notification_info_overflow = 2131165274;
			
			// aapt resource value: 0x7f070030
			public static int title_activity_webview = 2131165232;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
