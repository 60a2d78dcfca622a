/*
 * Sends a registration request on a background task and reports the result through the layout and
 * confirm callback that InitialData stored. UserCacheData.ServerUrl must already be set, as
 * GetConfig does.
 */
using System;
using MobileFrontend.Visual;
using Xamarin.Forms;
using MobileFrontend.Module;
using MobileFrontend.Module.DataService;
using MobileFrontend.Module.DataService.VariableClass;
using System.Threading.Tasks;

namespace MobileFrontend.Screen.Register {
	public class RegisterMethod {
		private static RelativeLayout fMainLayout;
		private static Action<string,string,Action> fCreateConfirmView;

		public static void InitialData(RelativeLayout mainLayout, Action<string,string,Action> createConfirmView) {
			fMainLayout = mainLayout;
			fCreateConfirmView = createConfirmView;
		}

		public static async Task Register(string email, string password,Action successReturn = null) {
			RegisterAccountResponse response = await Task.Run<RegisterAccountResponse>(() => {
				return MobileSharedMethod.RegisterAccount(UserCacheData.ServerUrl, email, password, CommonConstant.DEVICE_ID);
			});

			if (response.HasError()) {
				if (response.IsInternetDisconnected()) {
					VisualMethod.AddInternetDisconnectedAlert(fMainLayout);
				} else {
					// Any error other than a lost connection shows the server's message as it is,
					// with no fallback text.
					fCreateConfirmView?.Invoke("錯誤訊息",response.ResponseMsg, null);
				}
				return;
			}

			// successReturn runs only when the dialog triggers its action, not when Register
			// returns.
			fCreateConfirmView?.Invoke("信箱確認","請至您用來註冊的信箱進行Email認證，以完成帳號啟用！",() => {
				successReturn?.Invoke();
			});
		}
	}
}
