/*
 * Holds app-wide constants: key strings for pushed-notification redirect data, display glyphs for
 * missing values and for rises and falls, a base layout size, and the app and device identifiers
 * that the login and register code send to the server.
 */
using Xamarin.Forms;

namespace MobileFrontend.Module {
	public static class CommonConstant {
		#region pushing
		public const string PUSHING_REDIRECTED_TITLE						= "Pushing_Redirected_Title";
		public const string PUSHING_REDIRECTED_MESSAGE						= "Pushing_Redirected_Message";
		public const string PUSHING_REDIRECTED_TARGETTYPE					= "Pushing_Redirected_TagetType";
		public const string PUSHING_REDIRECTED_PARAMETER					= "Pushing_Redirected_Parameter";
		public const string PUSHING_BROADCAST_MAIN							= "BroadcastReceiver.TargetType.Main";

		#endregion

		public static readonly string NODATA_TEMPLATE = "-";
		public static readonly string VALUE_UP_ICON = "▲";
		public static readonly string VALUE_DOWN_ICON = "▼";


		public static readonly int LAYOUT_WIDTH = 320;
		public static readonly int LAYOUT_HEIGHT = 568;

		public static readonly AppId APP_ID = AppId.NightMarketMonitor;
		/// <summary>
		/// The ternary yields only two values, so any platform that is not iOS is treated as
		/// Android.
		/// </summary>
		public static readonly DeviceType DEVICE_ID = Device.RuntimePlatform == Device.iOS ? DeviceType.Ios : DeviceType.Android;

	}
}
