/*
 * Gathers app-wide settings in one static class: SDK and analytics identifiers, contact and store
 * links, the tab bar height, the AppId this app reports, and the text shown for missing data and
 * for rising or falling values. Every member is static, so callers read it without creating
 * anything first.
 */
using MobileFrontend.Module;

namespace VirtualTrade.Module
{
    public static class Constant
    {
        #region SDK
        public const string FACEBOOK_APP_ID = /*FACEBOOK_APP_ID*/"YOUR_FACEBOOK_APP_ID";
        public const string FACEBOOK_APP_NAME = "VirtualTrade";
        public const string GCM_PROJECT_ID = "";
        #endregion SDK

        #region 分析工具 Key 
        public const string ANDROID_FLURRY_KEY = /*FLURRY_KEY_ANDROID*/"YOUR_ANDROID_FLURRY_KEY";
        public const string IOS_FLURRY_KEY = /*FLURRY_KEY_IOS*/"YOUR_IOS_FLURRY_KEY";
        #endregion

        #region 連絡
        public const string FACEBOOK_GROUP_URL = "http://group.example/community";
        public const string LINE_GROUP_ID = "@example_line";
        #endregion

        public const float TAB_BAR_HEIGHT = 55F;

        public static readonly AppId APP_ID = AppId.VirtualTrade;
        /// <summary>
        /// Permissions asked for at Facebook login: the basic public profile and the email address.
        /// </summary>
        public static string[] FACEBOOK_PERMISSION =  new string[]
        {
            "public_profile",
            "email",
        };

        public readonly static string GOOGLE_PLAY_URL = @"https://play.google.com/store/apps/details?id=com.jaldefen.virtualtrade";
        public readonly static string IOS_STORE_URL = @"itms-apps://itunes.apple.com/app/id1407093082";

        /// <summary>
        /// Text shown in place of a value when there is no data to display.
        /// </summary>
        public static string NO_DATA_TEMPLATE = "-";
        public static string VALUE_UP_ICON = "▲";
        public static string VALUE_DOWN_ICON = "▼";
    }
}
