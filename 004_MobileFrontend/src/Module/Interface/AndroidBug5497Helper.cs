/*
 * Forwards keyboard layout-resize settings to a platform implementation obtained through
 * DependencyService. The instance is looked up on first use and kept in a static field, so later
 * calls skip the lookup.
 */
using Xamarin.Forms;

namespace MobileFrontend.Module.Interface {
	public static class AndroidBug5497Helper {
		#region private props
		private static IAndroidBug5497Helper fDependencyInstance;
		#endregion

		#region public methods
		public static void CanResizeLayoutWhenKeyboardShow(bool canResize) {
			checkDependencyService();
			fDependencyInstance.CanResizeLayoutWhenKeyboardShow(canResize);
		}

		public static void SetAdditionalUsableHeight(float height) {
			checkDependencyService();
			fDependencyInstance.SetAdditionalUsableHeight(height);
		}
		#endregion

		#region private methods
		/// <summary>
		/// 使用依賴注入
		/// </summary>
		private static void checkDependencyService() {
			// While the lookup keeps yielding null, it is repeated on every call instead of being
			// cached.
			if (fDependencyInstance == null) {
				fDependencyInstance = DependencyService.Get<IAndroidBug5497Helper>();
			}
		}
		#endregion
	}
}
