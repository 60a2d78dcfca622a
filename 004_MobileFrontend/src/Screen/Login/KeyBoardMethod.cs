/*
 * Shifts a login layout upward when the iOS keyboard appears and back when it hides. InitialData
 * must run first to store the layout and, on iOS only, fetch the keyboard notification service.
 * SetKeyboardNotification then attaches or detaches the handlers, and SetMovingHeight sets how
 * much keyboard height the layout tolerates before moving. On other platforms nothing is
 * subscribed.
 */
using Xamarin.Forms;
using MobileFrontend.Visual;
using MobileFrontend.Module.Interface;
using MobileFrontend.Module;

namespace MobileFrontend.Screen.Login {
	public static class KeyBoardMethod {
		#region parameters
		private static IKeyboardNotifications fKeyboardNotification;
		private static RelativeLayout fMainLayout;
		#endregion

		#region local props
		private static double fMovingHeight;
		#endregion

		#region public methods
		public static void InitialData(RelativeLayout mainLayout) {
			fMainLayout = mainLayout;

			if (CommonConstant.DEVICE_ID == DeviceType.Ios) {
				fKeyboardNotification = DependencyService.Get<IKeyboardNotifications>();
			}
		}

		public static void SetMovingHeight(double movingHeight) {
			fMovingHeight = movingHeight;
		}

		public static void SetKeyboardNotification(bool isListen) {
			if (CommonConstant.DEVICE_ID != DeviceType.Ios) {
				return;
			}

			if (isListen) {
				fKeyboardNotification.OnKeyboardWillShow += onKeyboardWillShow;
				fKeyboardNotification.OnKeyboardWillHide += onKeyboardWillHide;
				fKeyboardNotification.StartListening();
			}else{
				fKeyboardNotification.OnKeyboardWillShow -= onKeyboardWillShow;
				fKeyboardNotification.OnKeyboardWillHide -= onKeyboardWillHide;
				fKeyboardNotification.StopListening();
			}
		}
		#endregion

		#region private method
		private static void onKeyboardWillShow(double height) {
			// For example, with a moving height of 200 and a 300-point keyboard, the layout moves
			// to y = -100. A keyboard of 200 or less leaves the layout in place.
			if (fMovingHeight < height) {
				fMainLayout.TranslateTo(0, fMovingHeight - height,200);
			}
		}

		private static void onKeyboardWillHide() {
			fMainLayout.TranslateTo(0, 0,200);
		}
		#endregion
	}
}
