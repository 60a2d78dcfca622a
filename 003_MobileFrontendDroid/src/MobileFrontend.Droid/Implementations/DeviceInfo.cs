using Android.Gms.Ads.Identifier;
using Android.OS;
using MobileFrontend.Module.Interface;

[assembly: Xamarin.Forms.Dependency(typeof(MobileFrontend.Droid.Implementations.DeviceInfo))]

namespace MobileFrontend.Droid.Implementations {
	public class DeviceInfo : IDeviceInfo {
		public string GetModel() {
			return Build.Model;
		}

		public string GetName() {
			return Build.Device;
		}

		public string GetVersion() {
			return Build.VERSION.Release;
		}

		// not called on Android
		public string GetHardwareVersion() {
			throw new System.NotImplementedException();
		}

		// not called on Android
		public void CloseApp() {
			throw new System.NotImplementedException();
		}

		// Google Play services forbid this call on the main thread: the caller runs it in a Task.
		public string GetAdvertisingIdentification() {
			return AdvertisingIdClient.GetAdvertisingIdInfo(Xamarin.Forms.Forms.Context).Id;
		}
	}
}
