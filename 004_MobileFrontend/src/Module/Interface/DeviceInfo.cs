/*
 * Keeps screen size and scaling values as mutable statics. They default to a 320 by 568 size and a
 * scale of 1. Device queries and app closing are forwarded to whichever IDeviceInfo implementation
 * DependencyService returns.
 */
using Xamarin.Forms;

namespace MobileFrontend.Module.Interface {
	public static class DeviceInfo {
		public static int ScreenWidth = 320;
		public static int ScreenHeight = 568;
		public static double FontSizeScale = 1;
		public static double ListViewRowHeightScale = 1;
		public static double StackLayoutSpacingScale = 1;

		/// <summary>
		/// Each call does a fresh DependencyService lookup, unlike AndroidBug5497Helper, which
		/// caches its instance.
		/// </summary>
		public static string GetModel(){
			return DependencyService.Get<IDeviceInfo> ().GetModel ();
		}

		public static string GetName(){
			return DependencyService.Get<IDeviceInfo> ().GetName ();
		}

		public static string GetVersion(){
			return DependencyService.Get<IDeviceInfo> ().GetVersion ();
		}
			
		public static string	GetHardwareVersion(){
			return DependencyService.Get<IDeviceInfo> ().GetHardwareVersion ();
		}

		public static void CloseApp(){
			DependencyService.Get<IDeviceInfo> ().CloseApp ();
		}

		public static string GetAdvertisingIdentification() {
			return DependencyService.Get<IDeviceInfo>().GetAdvertisingIdentification();
		}
		
	}
}
