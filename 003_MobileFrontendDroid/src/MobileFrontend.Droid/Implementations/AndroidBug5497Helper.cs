using MobileFrontend.Module.Interface;

[assembly: Xamarin.Forms.Dependency(typeof(MobileFrontend.Droid.Implementations.AndroidBug5497Helper))]

namespace MobileFrontend.Droid.Implementations {
	// Android bug 5497: a full-screen activity does not resize for the soft keyboard. The console device has no soft keyboard, so there is nothing to resize.
	public class AndroidBug5497Helper : IAndroidBug5497Helper {
		public void CanResizeLayoutWhenKeyboardShow(bool canResize) {
		}

		public void SetAdditionalUsableHeight(float height) {
		}
	}
}
