/*
 * Picks one message for a failed server response (a disconnection notice, the server's text or an
 * error code) and shows it in an alert on the main thread.
 */
using MobileFrontend.Module.DataService.VariableClass;
using Xamarin.Forms;

namespace MobileFrontend.BaseComponent {
	public static class ServerResponseController {
		/// <summary>
		/// 於主執行緒以對話框顯示伺服器回應的錯誤訊息
		/// </summary>
		public static void DisplayResponseError(ServerResponseBase response) {
			string message;
			if (response.IsInternetDisconnected()) {
				message = "網路連線已中斷";
			} else if (!string.IsNullOrEmpty(response.ResponseMessage)) {
				message = response.ResponseMessage;
			} else {
				// A zero ResponseCode falls back to Error.Code.
				message = $"錯誤碼：{ (response.ResponseCode != 0 ? response.ResponseCode : response.Error.Code) }";
			}

			Device.BeginInvokeOnMainThread(() => {
				Application.Current?.MainPage?.DisplayAlert("錯誤訊息", message, "確定");
			});
		}
	}
}
