namespace MobileFrontend.Droid
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource
    {
        public partial class Drawable
        {
            static Drawable() {
                abc_ab_share_pack_mtrl_alpha = 2130837504;
                abc_action_bar_item_background_material = 2130837505;
                abc_btn_borderless_material = 2130837506;
                abc_btn_check_material = 2130837507;
                abc_btn_check_to_on_mtrl_000 = 2130837508;
                abc_btn_check_to_on_mtrl_015 = 2130837509;
                abc_btn_colored_material = 2130837510;
                abc_btn_default_mtrl_shape = 2130837511;
                abc_btn_radio_material = 2130837512;
                abc_btn_radio_to_on_mtrl_000 = 2130837513;
                abc_btn_radio_to_on_mtrl_015 = 2130837514;
                abc_btn_switch_to_on_mtrl_00001 = 2130837515;
                abc_btn_switch_to_on_mtrl_00012 = 2130837516;
                abc_cab_background_internal_bg = 2130837517;
                abc_cab_background_top_material = 2130837518;
                abc_cab_background_top_mtrl_alpha = 2130837519;
                abc_control_background_material = 2130837520;
                abc_dialog_material_background = 2130837521;
                abc_edit_text_material = 2130837522;
                abc_ic_ab_back_material = 2130837523;
                abc_ic_arrow_drop_right_black_24dp = 2130837524;
                abc_ic_clear_material = 2130837525;
                abc_ic_commit_search_api_mtrl_alpha = 2130837526;
                abc_ic_go_search_api_material = 2130837527;
                abc_ic_menu_copy_mtrl_am_alpha = 2130837528;
                abc_ic_menu_cut_mtrl_alpha = 2130837529;
                abc_ic_menu_overflow_material = 2130837530;
                abc_ic_menu_paste_mtrl_am_alpha = 2130837531;
                abc_ic_menu_selectall_mtrl_alpha = 2130837532;
                abc_ic_menu_share_mtrl_alpha = 2130837533;
                abc_ic_search_api_material = 2130837534;
                abc_ic_star_black_16dp = 2130837535;
                abc_ic_star_black_36dp = 2130837536;
                abc_ic_star_black_48dp = 2130837537;
                abc_ic_star_half_black_16dp = 2130837538;
                abc_ic_star_half_black_36dp = 2130837539;
                abc_ic_star_half_black_48dp = 2130837540;
                abc_ic_voice_search_api_material = 2130837541;
                abc_item_background_holo_dark = 2130837542;
                abc_item_background_holo_light = 2130837543;
                abc_list_divider_mtrl_alpha = 2130837544;
                abc_list_focused_holo = 2130837545;
                abc_list_longpressed_holo = 2130837546;
                abc_list_pressed_holo_dark = 2130837547;
                abc_list_pressed_holo_light = 2130837548;
                abc_list_selector_background_transition_holo_dark = 2130837549;
                abc_list_selector_background_transition_holo_light = 2130837550;
                abc_list_selector_disabled_holo_dark = 2130837551;
                abc_list_selector_disabled_holo_light = 2130837552;
                abc_list_selector_holo_dark = 2130837553;
                abc_list_selector_holo_light = 2130837554;
                abc_menu_hardkey_panel_mtrl_mult = 2130837555;
                abc_popup_background_mtrl_mult = 2130837556;
                abc_ratingbar_indicator_material = 2130837557;
                abc_ratingbar_material = 2130837558;
                abc_ratingbar_small_material = 2130837559;
                abc_scrubber_control_off_mtrl_alpha = 2130837560;
                abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;
                abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;
                abc_scrubber_primary_mtrl_alpha = 2130837563;
                abc_scrubber_track_mtrl_alpha = 2130837564;
                abc_seekbar_thumb_material = 2130837565;
                abc_seekbar_tick_mark_material = 2130837566;
                abc_seekbar_track_material = 2130837567;
                abc_spinner_mtrl_am_alpha = 2130837568;
                abc_spinner_textfield_background_material = 2130837569;
                abc_switch_thumb_material = 2130837570;
                abc_switch_track_mtrl_alpha = 2130837571;
                abc_tab_indicator_material = 2130837572;
                abc_tab_indicator_mtrl_alpha = 2130837573;
                abc_text_cursor_material = 2130837574;
                abc_text_select_handle_left_mtrl_dark = 2130837575;
                abc_text_select_handle_left_mtrl_light = 2130837576;
                abc_text_select_handle_middle_mtrl_dark = 2130837577;
                abc_text_select_handle_middle_mtrl_light = 2130837578;
                abc_text_select_handle_right_mtrl_dark = 2130837579;
                abc_text_select_handle_right_mtrl_light = 2130837580;
                abc_textfield_activated_mtrl_alpha = 2130837581;
                abc_textfield_default_mtrl_alpha = 2130837582;
                abc_textfield_search_activated_mtrl_alpha = 2130837583;
                abc_textfield_search_default_mtrl_alpha = 2130837584;
                abc_textfield_search_material = 2130837585;
                abc_vector_test = 2130837586;
                avd_hide_password = 2130837587;
                avd_hide_password_1 = 2130837868;
                avd_hide_password_2 = 2130837869;
                avd_hide_password_3 = 2130837870;
                avd_show_password = 2130837588;
                avd_show_password_1 = 2130837871;
                avd_show_password_2 = 2130837872;
                avd_show_password_3 = 2130837873;
                bb_bottom_bar_top_shadow = 2130837589;
                blue_rect = 2130837590;
                com_facebook_auth_dialog_background = 2130837591;
                com_facebook_auth_dialog_cancel_background = 2130837592;
                com_facebook_auth_dialog_header_background = 2130837593;
                com_facebook_button_background = 2130837594;
                com_facebook_button_icon = 2130837595;
                com_facebook_button_icon_blue = 2130837596;
                com_facebook_button_icon_white = 2130837597;
                com_facebook_button_like_background = 2130837598;
                com_facebook_button_like_icon_selected = 2130837599;
                com_facebook_button_login_background = 2130837600;
                com_facebook_button_login_logo = 2130837601;
                com_facebook_button_login_silver_background = 2130837602;
                com_facebook_button_send_background = 2130837603;
                com_facebook_button_send_icon_blue = 2130837604;
                com_facebook_button_send_icon_white = 2130837605;
                com_facebook_close = 2130837606;
                com_facebook_favicon_blue = 2130837607;
                com_facebook_profile_picture_blank_portrait = 2130837608;
                com_facebook_profile_picture_blank_square = 2130837609;
                com_facebook_send_button_icon = 2130837610;
                com_facebook_tooltip_black_background = 2130837611;
                com_facebook_tooltip_black_bottomnub = 2130837612;
                com_facebook_tooltip_black_topnub = 2130837613;
                com_facebook_tooltip_black_xout = 2130837614;
                com_facebook_tooltip_blue_background = 2130837615;
                com_facebook_tooltip_blue_bottomnub = 2130837616;
                com_facebook_tooltip_blue_topnub = 2130837617;
                com_facebook_tooltip_blue_xout = 2130837618;
                common_full_open_on_phone = 2130837619;
                common_google_signin_btn_icon_dark = 2130837620;
                common_google_signin_btn_icon_dark_focused = 2130837621;
                common_google_signin_btn_icon_dark_normal = 2130837622;
                common_google_signin_btn_icon_dark_normal_background = 2130837623;
                common_google_signin_btn_icon_disabled = 2130837624;
                common_google_signin_btn_icon_light = 2130837625;
                common_google_signin_btn_icon_light_focused = 2130837626;
                common_google_signin_btn_icon_light_normal = 2130837627;
                common_google_signin_btn_icon_light_normal_background = 2130837628;
                common_google_signin_btn_text_dark = 2130837629;
                common_google_signin_btn_text_dark_focused = 2130837630;
                common_google_signin_btn_text_dark_normal = 2130837631;
                common_google_signin_btn_text_dark_normal_background = 2130837632;
                common_google_signin_btn_text_disabled = 2130837633;
                common_google_signin_btn_text_light = 2130837634;
                common_google_signin_btn_text_light_focused = 2130837635;
                common_google_signin_btn_text_light_normal = 2130837636;
                common_google_signin_btn_text_light_normal_background = 2130837637;
                design_bottom_navigation_item_background = 2130837638;
                design_fab_background = 2130837639;
                design_ic_visibility = 2130837640;
                design_ic_visibility_off = 2130837641;
                design_password_eye = 2130837642;
                design_snackbar_background = 2130837643;
                googleg_disabled_color_18 = 2130837644;
                googleg_standard_color_18 = 2130837645;
                ic_arrow_back = 2130837646;
                ic_audiotrack_dark = 2130837647;
                ic_audiotrack_light = 2130837648;
                ic_dialog_close_dark = 2130837649;
                ic_dialog_close_light = 2130837650;
                ic_group_collapse_00 = 2130837651;
                ic_group_collapse_01 = 2130837652;
                ic_group_collapse_02 = 2130837653;
                ic_group_collapse_03 = 2130837654;
                ic_group_collapse_04 = 2130837655;
                ic_group_collapse_05 = 2130837656;
                ic_group_collapse_06 = 2130837657;
                ic_group_collapse_07 = 2130837658;
                ic_group_collapse_08 = 2130837659;
                ic_group_collapse_09 = 2130837660;
                ic_group_collapse_10 = 2130837661;
                ic_group_collapse_11 = 2130837662;
                ic_group_collapse_12 = 2130837663;
                ic_group_collapse_13 = 2130837664;
                ic_group_collapse_14 = 2130837665;
                ic_group_collapse_15 = 2130837666;
                ic_group_expand_00 = 2130837667;
                ic_group_expand_01 = 2130837668;
                ic_group_expand_02 = 2130837669;
                ic_group_expand_03 = 2130837670;
                ic_group_expand_04 = 2130837671;
                ic_group_expand_05 = 2130837672;
                ic_group_expand_06 = 2130837673;
                ic_group_expand_07 = 2130837674;
                ic_group_expand_08 = 2130837675;
                ic_group_expand_09 = 2130837676;
                ic_group_expand_10 = 2130837677;
                ic_group_expand_11 = 2130837678;
                ic_group_expand_12 = 2130837679;
                ic_group_expand_13 = 2130837680;
                ic_group_expand_14 = 2130837681;
                ic_group_expand_15 = 2130837682;
                ic_media_pause_dark = 2130837683;
                ic_media_pause_light = 2130837684;
                ic_media_play_dark = 2130837685;
                ic_media_play_light = 2130837686;
                ic_media_stop_dark = 2130837687;
                ic_media_stop_light = 2130837688;
                ic_mr_button_connected_00_dark = 2130837689;
                ic_mr_button_connected_00_light = 2130837690;
                ic_mr_button_connected_01_dark = 2130837691;
                ic_mr_button_connected_01_light = 2130837692;
                ic_mr_button_connected_02_dark = 2130837693;
                ic_mr_button_connected_02_light = 2130837694;
                ic_mr_button_connected_03_dark = 2130837695;
                ic_mr_button_connected_03_light = 2130837696;
                ic_mr_button_connected_04_dark = 2130837697;
                ic_mr_button_connected_04_light = 2130837698;
                ic_mr_button_connected_05_dark = 2130837699;
                ic_mr_button_connected_05_light = 2130837700;
                ic_mr_button_connected_06_dark = 2130837701;
                ic_mr_button_connected_06_light = 2130837702;
                ic_mr_button_connected_07_dark = 2130837703;
                ic_mr_button_connected_07_light = 2130837704;
                ic_mr_button_connected_08_dark = 2130837705;
                ic_mr_button_connected_08_light = 2130837706;
                ic_mr_button_connected_09_dark = 2130837707;
                ic_mr_button_connected_09_light = 2130837708;
                ic_mr_button_connected_10_dark = 2130837709;
                ic_mr_button_connected_10_light = 2130837710;
                ic_mr_button_connected_11_dark = 2130837711;
                ic_mr_button_connected_11_light = 2130837712;
                ic_mr_button_connected_12_dark = 2130837713;
                ic_mr_button_connected_12_light = 2130837714;
                ic_mr_button_connected_13_dark = 2130837715;
                ic_mr_button_connected_13_light = 2130837716;
                ic_mr_button_connected_14_dark = 2130837717;
                ic_mr_button_connected_14_light = 2130837718;
                ic_mr_button_connected_15_dark = 2130837719;
                ic_mr_button_connected_15_light = 2130837720;
                ic_mr_button_connected_16_dark = 2130837721;
                ic_mr_button_connected_16_light = 2130837722;
                ic_mr_button_connected_17_dark = 2130837723;
                ic_mr_button_connected_17_light = 2130837724;
                ic_mr_button_connected_18_dark = 2130837725;
                ic_mr_button_connected_18_light = 2130837726;
                ic_mr_button_connected_19_dark = 2130837727;
                ic_mr_button_connected_19_light = 2130837728;
                ic_mr_button_connected_20_dark = 2130837729;
                ic_mr_button_connected_20_light = 2130837730;
                ic_mr_button_connected_21_dark = 2130837731;
                ic_mr_button_connected_21_light = 2130837732;
                ic_mr_button_connected_22_dark = 2130837733;
                ic_mr_button_connected_22_light = 2130837734;
                ic_mr_button_connected_23_dark = 2130837735;
                ic_mr_button_connected_23_light = 2130837736;
                ic_mr_button_connected_24_dark = 2130837737;
                ic_mr_button_connected_24_light = 2130837738;
                ic_mr_button_connected_25_dark = 2130837739;
                ic_mr_button_connected_25_light = 2130837740;
                ic_mr_button_connected_26_dark = 2130837741;
                ic_mr_button_connected_26_light = 2130837742;
                ic_mr_button_connected_27_dark = 2130837743;
                ic_mr_button_connected_27_light = 2130837744;
                ic_mr_button_connected_28_dark = 2130837745;
                ic_mr_button_connected_28_light = 2130837746;
                ic_mr_button_connected_29_dark = 2130837747;
                ic_mr_button_connected_29_light = 2130837748;
                ic_mr_button_connected_30_dark = 2130837749;
                ic_mr_button_connected_30_light = 2130837750;
                ic_mr_button_connecting_00_dark = 2130837751;
                ic_mr_button_connecting_00_light = 2130837752;
                ic_mr_button_connecting_01_dark = 2130837753;
                ic_mr_button_connecting_01_light = 2130837754;
                ic_mr_button_connecting_02_dark = 2130837755;
                ic_mr_button_connecting_02_light = 2130837756;
                ic_mr_button_connecting_03_dark = 2130837757;
                ic_mr_button_connecting_03_light = 2130837758;
                ic_mr_button_connecting_04_dark = 2130837759;
                ic_mr_button_connecting_04_light = 2130837760;
                ic_mr_button_connecting_05_dark = 2130837761;
                ic_mr_button_connecting_05_light = 2130837762;
                ic_mr_button_connecting_06_dark = 2130837763;
                ic_mr_button_connecting_06_light = 2130837764;
                ic_mr_button_connecting_07_dark = 2130837765;
                ic_mr_button_connecting_07_light = 2130837766;
                ic_mr_button_connecting_08_dark = 2130837767;
                ic_mr_button_connecting_08_light = 2130837768;
                ic_mr_button_connecting_09_dark = 2130837769;
                ic_mr_button_connecting_09_light = 2130837770;
                ic_mr_button_connecting_10_dark = 2130837771;
                ic_mr_button_connecting_10_light = 2130837772;
                ic_mr_button_connecting_11_dark = 2130837773;
                ic_mr_button_connecting_11_light = 2130837774;
                ic_mr_button_connecting_12_dark = 2130837775;
                ic_mr_button_connecting_12_light = 2130837776;
                ic_mr_button_connecting_13_dark = 2130837777;
                ic_mr_button_connecting_13_light = 2130837778;
                ic_mr_button_connecting_14_dark = 2130837779;
                ic_mr_button_connecting_14_light = 2130837780;
                ic_mr_button_connecting_15_dark = 2130837781;
                ic_mr_button_connecting_15_light = 2130837782;
                ic_mr_button_connecting_16_dark = 2130837783;
                ic_mr_button_connecting_16_light = 2130837784;
                ic_mr_button_connecting_17_dark = 2130837785;
                ic_mr_button_connecting_17_light = 2130837786;
                ic_mr_button_connecting_18_dark = 2130837787;
                ic_mr_button_connecting_18_light = 2130837788;
                ic_mr_button_connecting_19_dark = 2130837789;
                ic_mr_button_connecting_19_light = 2130837790;
                ic_mr_button_connecting_20_dark = 2130837791;
                ic_mr_button_connecting_20_light = 2130837792;
                ic_mr_button_connecting_21_dark = 2130837793;
                ic_mr_button_connecting_21_light = 2130837794;
                ic_mr_button_connecting_22_dark = 2130837795;
                ic_mr_button_connecting_22_light = 2130837796;
                ic_mr_button_connecting_23_dark = 2130837797;
                ic_mr_button_connecting_23_light = 2130837798;
                ic_mr_button_connecting_24_dark = 2130837799;
                ic_mr_button_connecting_24_light = 2130837800;
                ic_mr_button_connecting_25_dark = 2130837801;
                ic_mr_button_connecting_25_light = 2130837802;
                ic_mr_button_connecting_26_dark = 2130837803;
                ic_mr_button_connecting_26_light = 2130837804;
                ic_mr_button_connecting_27_dark = 2130837805;
                ic_mr_button_connecting_27_light = 2130837806;
                ic_mr_button_connecting_28_dark = 2130837807;
                ic_mr_button_connecting_28_light = 2130837808;
                ic_mr_button_connecting_29_dark = 2130837809;
                ic_mr_button_connecting_29_light = 2130837810;
                ic_mr_button_connecting_30_dark = 2130837811;
                ic_mr_button_connecting_30_light = 2130837812;
                ic_mr_button_disabled_dark = 2130837813;
                ic_mr_button_disabled_light = 2130837814;
                ic_mr_button_disconnected_dark = 2130837815;
                ic_mr_button_disconnected_light = 2130837816;
                ic_mr_button_grey = 2130837817;
                ic_vol_type_speaker_dark = 2130837818;
                ic_vol_type_speaker_group_dark = 2130837819;
                ic_vol_type_speaker_group_light = 2130837820;
                ic_vol_type_speaker_light = 2130837821;
                ic_vol_type_tv_dark = 2130837822;
                ic_vol_type_tv_light = 2130837823;
                messenger_bubble_large_blue = 2130837824;
                messenger_bubble_large_white = 2130837825;
                messenger_bubble_small_blue = 2130837826;
                messenger_bubble_small_white = 2130837827;
                messenger_button_blue_bg_round = 2130837828;
                messenger_button_blue_bg_selector = 2130837829;
                messenger_button_send_round_shadow = 2130837830;
                messenger_button_white_bg_round = 2130837831;
                messenger_button_white_bg_selector = 2130837832;
                mr_button_connected_dark = 2130837833;
                mr_button_connected_light = 2130837834;
                mr_button_connecting_dark = 2130837835;
                mr_button_connecting_light = 2130837836;
                mr_button_dark = 2130837837;
                mr_button_light = 2130837838;
                mr_dialog_close_dark = 2130837839;
                mr_dialog_close_light = 2130837840;
                mr_dialog_material_background_dark = 2130837841;
                mr_dialog_material_background_light = 2130837842;
                mr_group_collapse = 2130837843;
                mr_group_expand = 2130837844;
                mr_media_pause_dark = 2130837845;
                mr_media_pause_light = 2130837846;
                mr_media_play_dark = 2130837847;
                mr_media_play_light = 2130837848;
                mr_media_stop_dark = 2130837849;
                mr_media_stop_light = 2130837850;
                mr_vol_type_audiotrack_dark = 2130837851;
                mr_vol_type_audiotrack_light = 2130837852;
                navigation_empty_icon = 2130837853;
                notification_action_background = 2130837854;
                notification_bg = 2130837855;
                notification_bg_low = 2130837856;
                notification_bg_low_normal = 2130837857;
                notification_bg_low_pressed = 2130837858;
                notification_bg_normal = 2130837859;
                notification_bg_normal_pressed = 2130837860;
                notification_icon_background = 2130837861;
                notification_template_icon_bg = 2130837866;
                notification_template_icon_low_bg = 2130837867;
                notification_tile_bg = 2130837862;
                notify_panel_notification_icon_bg = 2130837863;
                tooltip_frame_dark = 2130837864;
                tooltip_frame_light = 2130837865;
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Id
        {
            public static int ALT;
            
            public static int CTRL;
            
            public static int FUNCTION;
            
            public static int META;
            
            public static int SHIFT;
            
            public static int SYM;
            
            public static int action0;
            
            public static int action_bar;
            
            public static int action_bar_activity_content;
            
            public static int action_bar_container;
            
            public static int action_bar_root;
            
            public static int action_bar_spinner;
            
            public static int action_bar_subtitle;
            
            public static int action_bar_title;
            
            public static int action_container;
            
            public static int action_context_bar;
            
            public static int action_divider;
            
            public static int action_image;
            
            public static int action_menu_divider;
            
            public static int action_menu_presenter;
            
            public static int action_mode_bar;
            
            public static int action_mode_bar_stub;
            
            public static int action_mode_close_button;
            
            public static int action_text;
            
            public static int actions;
            
            public static int activity_chooser_view_content;
            
            public static int @add;
            
            public static int adjust_height;
            
            public static int adjust_width;
            
            public static int alertTitle;
            
            public static int all;
            
            public static int always;
            
            public static int @async;
            
            public static int auto;
            
            public static int automatic;
            
            public static int bb_bottom_bar_background_overlay;
            
            public static int bb_bottom_bar_background_view;
            
            public static int bb_bottom_bar_icon;
            
            public static int bb_bottom_bar_item_container;
            
            public static int bb_bottom_bar_outer_container;
            
            public static int bb_bottom_bar_shadow;
            
            public static int bb_bottom_bar_title;
            
            public static int bb_tablet_right_border;
            
            public static int bb_user_content_container;
            
            public static int beginning;
            
            public static int blocking;
            
            public static int bottom;
            
            public static int box_count;
            
            public static int button;
            
            public static int buttonPanel;
            
            public static int cancel_action;
            
            public static int cancel_button;
            
            public static int center;
            
            public static int center_horizontal;
            
            public static int center_vertical;
            
            public static int checkbox;
            
            public static int chronometer;
            
            public static int clip_horizontal;
            
            public static int clip_vertical;
            
            public static int collapseActionView;
            
            public static int com_facebook_body_frame;
            
            public static int com_facebook_button_xout;
            
            public static int com_facebook_device_auth_instructions;
            
            public static int com_facebook_fragment_container;
            
            public static int com_facebook_login_activity_progress_bar;
            
            public static int com_facebook_smart_instructions_0;
            
            public static int com_facebook_smart_instructions_or;
            
            public static int com_facebook_tooltip_bubble_view_bottom_pointer;
            
            public static int com_facebook_tooltip_bubble_view_text_body;
            
            public static int com_facebook_tooltip_bubble_view_top_pointer;
            
            public static int confirmation_code;
            
            public static int container;
            
            public static int contentPanel;
            
            public static int coordinator;
            
            public static int custom;
            
            public static int customPanel;
            
            public static int dark;
            
            public static int decor_content_parent;
            
            public static int default_activity_button;
            
            public static int design_bottom_sheet;
            
            public static int design_menu_item_action_area;
            
            public static int design_menu_item_action_area_stub;
            
            public static int design_menu_item_text;
            
            public static int design_navigation_view;
            
            public static int disableHome;
            
            public static int display_always;
            
            public static int edit_query;
            
            public static int end;
            
            public static int end_padder;
            
            public static int enterAlways;
            
            public static int enterAlwaysCollapsed;
            
            public static int exitUntilCollapsed;
            
            public static int expand_activities_button;
            
            public static int expanded_menu;
            
            public static int fill;
            
            public static int fill_horizontal;
            
            public static int fill_vertical;
            
            public static int @fixed;
            
            public static int forever;
            
            public static int ghost_view;
            
            public static int home;
            
            public static int homeAsUp;
            
            public static int icon;
            
            public static int icon_group;
            
            public static int icon_only;
            
            public static int ifRoom;
            
            public static int image;
            
            public static int info;
            
            public static int inline;
            
            public static int italic;
            
            public static int item_touch_helper_previous_elevation;
            
            public static int large;
            
            public static int largeLabel;
            
            public static int left;
            
            public static int light;
            
            public static int line1;
            
            public static int line3;
            
            public static int listMode;
            
            public static int list_item;
            
            public static int masked;
            
            public static int media_actions;
            
            public static int message;
            
            public static int messenger_send_button;
            
            public static int middle;
            
            public static int mini;
            
            public static int mr_art;
            
            public static int mr_chooser_list;
            
            public static int mr_chooser_route_desc;
            
            public static int mr_chooser_route_icon;
            
            public static int mr_chooser_route_name;
            
            public static int mr_chooser_title;
            
            public static int mr_close;
            
            public static int mr_control_divider;
            
            public static int mr_control_playback_ctrl;
            
            public static int mr_control_subtitle;
            
            public static int mr_control_title;
            
            public static int mr_control_title_container;
            
            public static int mr_custom_control;
            
            public static int mr_default_control;
            
            public static int mr_dialog_area;
            
            public static int mr_expandable_area;
            
            public static int mr_group_expand_collapse;
            
            public static int mr_media_main_control;
            
            public static int mr_name;
            
            public static int mr_playback_control;
            
            public static int mr_title_bar;
            
            public static int mr_volume_control;
            
            public static int mr_volume_group_list;
            
            public static int mr_volume_item_icon;
            
            public static int mr_volume_slider;
            
            public static int multiply;
            
            public static int navigation_header_container;
            
            public static int never;
            
            public static int never_display;
            
            public static int none;
            
            public static int normal;
            
            public static int notification_background;
            
            public static int notification_main_column;
            
            public static int notification_main_column_container;
            
            public static int open_graph;
            
            public static int page;
            
            public static int parallax;
            
            public static int parentPanel;
            
            public static int parent_matrix;
            
            public static int pin;
            
            public static int progress_bar;
            
            public static int progress_circular;
            
            public static int progress_horizontal;
            
            public static int radio;
            
            public static int right;
            
            public static int right_icon;
            
            public static int right_side;
            
            public static int save_image_matrix;
            
            public static int save_non_transition_alpha;
            
            public static int save_scale_type;
            
            public static int screen;
            
            public static int scroll;
            
            public static int scrollIndicatorDown;
            
            public static int scrollIndicatorUp;
            
            public static int scrollView;
            
            public static int scrollable;
            
            public static int search_badge;
            
            public static int search_bar;
            
            public static int search_button;
            
            public static int search_close_btn;
            
            public static int search_edit_frame;
            
            public static int search_go_btn;
            
            public static int search_mag_icon;
            
            public static int search_plate;
            
            public static int search_src_text;
            
            public static int search_voice_btn;
            
            public static int select_dialog_listview;
            
            public static int shortcut;
            
            public static int showCustom;
            
            public static int showHome;
            
            public static int showTitle;
            
            public static int small;
            
            public static int smallLabel;
            
            public static int snackbar_action;
            
            public static int snackbar_text;
            
            public static int snap;
            
            public static int spacer;
            
            public static int split_action_bar;
            
            public static int src_atop;
            
            public static int src_in;
            
            public static int src_over;
            
            public static int standard;
            
            public static int start;
            
            public static int status_bar_latest_event_content;
            
            public static int submenuarrow;
            
            public static int submit_area;
            
            public static int tabMode;
            
            public static int text;
            
            public static int text2;
            
            public static int textSpacerNoButtons;
            
            public static int textSpacerNoTitle;
            
            public static int text_input_password_toggle;
            
            public static int textinput_counter;
            
            public static int textinput_error;
            
            public static int time;
            
            public static int title;
            
            public static int titleDividerNoCustom;
            
            public static int title_template;
            
            public static int top;
            
            public static int topPanel;
            
            public static int touch_outside;
            
            public static int transition_current_scene;
            
            public static int transition_layout_save;
            
            public static int transition_position;
            
            public static int transition_scene_layoutid_cache;
            
            public static int transition_transform;
            
            public static int uniform;
            
            public static int unknown;
            
            public static int up;
            
            public static int useLogo;
            
            public static int view_offset_helper;
            
            public static int visible;
            
            public static int volume_item_container;
            
            public static int webview;
            
            public static int wide;
            
            public static int withText;
            
            public static int wrap_content;
        }
    }
}
