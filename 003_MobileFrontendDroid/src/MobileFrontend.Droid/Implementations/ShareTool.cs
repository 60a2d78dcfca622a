using Android.Content;
using MobileFrontend.Module.Interface;

[assembly: Xamarin.Forms.Dependency(typeof(MobileFrontend.Droid.Implementations.ShareTool))]

namespace MobileFrontend.Droid.Implementations {
	/// <summary>
	/// The assembly attribute above registers this class with DependencyService. On Android,
	/// DependencyService.Get&lt;IShareTool&gt;() returns it.
	/// </summary>
	public class ShareTool : IShareTool {
		// not called on Android
		public bool ShareUrlToFacebook(string url) {
			throw new System.NotImplementedException();
		}

		// not called on Android
		public bool ShareUriToLine(string url) {
			throw new System.NotImplementedException();
		}

		// false when the device has no app for LINE's intent
		public bool AddLineFriend(string lineID) {
			try {
				Xamarin.Forms.Forms.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("line://ti/p/" + lineID)));
				return true;
			}
			catch (ActivityNotFoundException) {
				return false;
			}
		}
	}
}
