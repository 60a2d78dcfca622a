/*
 * Drives sign-in against shared server calls. GetConfig checks the app version, stores the server
 * URL and may auto-login. Login and FBLogin obtain a session Guid, member key and token, store
 * them in UserCacheData and persisted settings, then load the member profile before reporting
 * completion. InitialData must run first, because every path shows messages through the stored
 * confirm callback or alerts on the stored layout.
 */
using System;
using MobileFrontend.Visual;
using MobileFrontend.Module;
using MobileFrontend.Module.DataService.VariableClass;
using MobileFrontend.Module.DataService;
using Xamarin.Forms;
using System.Threading.Tasks;
using MobileFrontend.BaseComponent;
using MobileFrontend.Module.Interface;

namespace MobileFrontend.Screen.Login {
	public static class LoginMethod {
		#region local props
		private static AppId fNowAppId;
		/// <summary>
		/// Set to Normal or Facebook only after a successful login call. IsFbLogin reads it, and
		/// getMemberProfile passes it to the completion callback.
		/// </summary>
		private static LoginType fNowLoginType;
		#endregion
		
		#region parameters
		private static RelativeLayout fMainLayout;
		/// <summary>
		/// Takes a title, a message and an optional action to pass to the shown dialog. It is
		/// always invoked with ?. so it may be left unset.
		/// </summary>
		private static Action<string,string,Action> fCreateConfirmView;
		private static Action<LoginType> fLoginComplete;
		#endregion

		#region public methods
		public static void InitialData(AppId appId,RelativeLayout mainLayout,Action<string,string,Action> createConfirmView,Action<LoginType> loginComplete) {
			fNowAppId = appId;
			fMainLayout = mainLayout;
			fCreateConfirmView = createConfirmView;
			fLoginComplete = loginComplete;
		}

		/// <summary>
		/// Must succeed before the other calls, because they read UserCacheData.ServerUrl, which is
		/// set only here.
		/// </summary>
		public static async Task GetConfig(string iosStoreUrl,string googlePlayUrl) {
			GetConfigResponse response = await Task.Run<GetConfigResponse>(() => {
				return MobileSharedMethod.GetConfig(CommonConstant.DEVICE_ID,fNowAppId,PluginMethod.GetVersion());
			});

			if (response.HasError()) {
				// The dialog action opens the store link for the current platform. Because
				// DEVICE_ID is only Ios or Android, one of the two cases always matches.
				if (response.ResponseCode == 2){ //Version Error
					fCreateConfirmView?.Invoke("版本錯誤", "請上網更新App版本",()=>{
						switch(CommonConstant.DEVICE_ID){
						case DeviceType.Ios:
							Device.OpenUri(new Uri(iosStoreUrl));
							break;
						case DeviceType.Android:
							Device.OpenUri(new Uri(googlePlayUrl));
							break;
						}
					});
				}else{
					ServerResponseController.DisplayResponseError(response);
				}

				return;
			}

			UserCacheData.ServerUrl = response.ServerUrl;
			//autoLogin
			if(UserDefault.GetInstance().AutoLogin){
				string accessToken = UserDefault.GetInstance().FacebookAccessToken;
				if(string.IsNullOrEmpty(accessToken)){
					await Login(UserDefault.GetInstance().Account,UserDefault.GetInstance().Password,true);
				}else{
					await FBLogin(accessToken);
				}
			}
		}

		public static async Task Login(string account, string password,bool isUseAutoLogin) {
			if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password)) {
				fCreateConfirmView?.Invoke("錯誤訊息","請輸入帳號密碼", null);
				return;
			}

			GetLoginGuidResponse response = await Task.Run<GetLoginGuidResponse>(() => {
				return MobileSharedMethod.GetLoginGuid(UserCacheData.ServerUrl, account, password, UserCacheData.PushToken,fNowAppId, CommonConstant.DEVICE_ID, true);
			});

			if (response.HasError()) {
				// A lost connection shows an alert on the layout, and codes 2 and 3 get fixed
				// messages. For other errors, an auth failure also turns auto-login off, so the
				// next GetConfig does not retry these credentials.
				if (response.IsInternetDisconnected()) {
					VisualMethod.AddInternetDisconnectedAlert(fMainLayout);
				} else {
					if (response.ResponseCode == 2) {
						fCreateConfirmView?.Invoke("錯誤訊息", "您輸入的帳號密碼錯誤\n請重新輸入", null);
					} else if (response.ResponseCode == 3) {
						fCreateConfirmView?.Invoke("錯誤訊息", "帳號註冊流程未完成", null);
					} else {
						if (response.IsAuthFailed()) {
							UserDefault.GetInstance().AutoLogin = false;
						}
						ServerResponseController.DisplayResponseError(response);
					}
				}

				return;
			}

			UserDefault.GetInstance().Account = account;
			if(isUseAutoLogin){
				UserDefault.GetInstance().Password = password;
			}else{
				UserDefault.GetInstance().Password = string.Empty;
			}
			UserDefault.GetInstance().AutoLogin = isUseAutoLogin;
			// The Facebook token is cleared so that the next auto-login in GetConfig takes the
			// account and password path.
			UserDefault.GetInstance().FacebookAccessToken = string.Empty;
			UserCacheData.Guid = new Guid(response.Guid);
			UserCacheData.MemberPk = response.MemberPK;
			UserCacheData.AuthToken = response.AuthToken;
			fNowLoginType = LoginType.Normal;

			// Completion is reported only if the profile load that follows succeeds.
			await getMemberProfile();
		}

		public static bool IsFbLogin() {
			switch (fNowLoginType) {
			case LoginType.Facebook:
				return true;
			default:
				return false;
			}
		}
		#endregion

		#region private method
		private static async Task getMemberProfile() {
			MemberProfileResponse getMemberProfileResponse = await Task.Run<MemberProfileResponse>(() => {
				return MobileSharedMethod.GetMemberProfile(UserCacheData.ServerUrl, UserCacheData.Guid.ToString());
			});

			// Not awaited, and it runs even when the profile request failed. It reads the Guid
			// that the login just stored.
			setDeviceIdentification();

			if (getMemberProfileResponse.HasError()) {
				if (getMemberProfileResponse.IsAuthFailed()) {
					UserDefault.GetInstance().AutoLogin = false;
					ServerResponseController.DisplayResponseError(getMemberProfileResponse);
				} else {
					string errorMsg = string.IsNullOrEmpty(getMemberProfileResponse.ResponseMessage) ? "取得會員資訊錯誤" : getMemberProfileResponse.ResponseMessage;
					fCreateConfirmView?.Invoke("錯誤訊息", errorMsg, null);
				}

				return;
			}

			UserDefault.GetInstance().NickName = getMemberProfileResponse.NickName;
			UserDefault.GetInstance().IconUrl = getMemberProfileResponse.ImagePath;
			UserDefault.GetInstance().Email = getMemberProfileResponse.Email;

			fLoginComplete?.Invoke(fNowLoginType);
		}

		private static void setDeviceIdentification() {
			// Runs as a background task, so any exception inside is not seen by the login flow.
			// Only the advertising id for the current platform is filled in, and the other stays
			// null.
			Task.Run(()=>{
				string androidAdvertisingId = null;
				string iosAdvertisingId = null;

				switch(CommonConstant.DEVICE_ID){
				case DeviceType.Ios:
					iosAdvertisingId = DeviceInfo.GetAdvertisingIdentification();
					break;
				case DeviceType.Android:
					androidAdvertisingId = DeviceInfo.GetAdvertisingIdentification();
					break;
				}
				MobileSharedMethod.AddDeviceIdentification(UserCacheData.ServerUrl,fNowAppId,UserCacheData.Guid.ToString(),iosAdvertisingId,androidAdvertisingId);
			});
		}
		#endregion

		#region forgetPassword
		public static async Task ForgetPassword(string email, Action resetSuccess) {
			if (string.IsNullOrEmpty(email)) {
				fCreateConfirmView?.Invoke("錯誤訊息", "您輸入的電子郵件信箱不存在", null);
				return;
			}

			ForgetPasswordResponse response = await Task.Run<ForgetPasswordResponse>(() => {
				return MobileSharedMethod.ForgetPassword(UserCacheData.ServerUrl, email);
			});

			if (response.HasError()) {
				if (response.IsInternetDisconnected()) {
					VisualMethod.AddInternetDisconnectedAlert(fMainLayout);
				} else {
					string errorMsg = string.IsNullOrEmpty(response.ResponseMsg) ? "請求失敗" : response.ResponseMsg;
					fCreateConfirmView?.Invoke("錯誤訊息", errorMsg, null);
				}
				return;
			}

			// resetSuccess is handed to the dialog rather than called here, so it runs only
			// through the confirm view.
			fCreateConfirmView?.Invoke("確認信箱", "重設密碼的郵件已寄送，請至您的信箱收信，並重新設定密碼。", resetSuccess);
		}
		#endregion

		#region Facebook
		public static async Task FBLogin(string accessToken) {
			FacebookLoginResponse response = await Task.Run<FacebookLoginResponse>(() => {
				return MobileSharedMethod.FacebookLogin(UserCacheData.ServerUrl,accessToken, UserCacheData.PushToken,fNowAppId, CommonConstant.DEVICE_ID,true);
			});

			// Errors other than a lost connection or an auth failure do not return here. They fall
			// through to the ResponseCode checks below and end in an error message.
			if (response.HasError()) {
				if (response.IsInternetDisconnected()) {
					VisualMethod.AddInternetDisconnectedAlert(fMainLayout);
					return;
				} else {
					if (response.IsAuthFailed()) {
						UserDefault.GetInstance().AutoLogin = false;
						ServerResponseController.DisplayResponseError(response);
						return;
					}
				}
			}

			// Both codes count as success. The token is saved and auto-login is forced on, so the
			// next GetConfig signs in again through FBLogin.
			if(response.ResponseCode == 1 || response.ResponseCode == 2){ //success
				UserDefault.GetInstance().FacebookAccessToken = accessToken;
				UserDefault.GetInstance().AutoLogin = true;
				UserCacheData.Guid = new Guid(response.Guid);
				UserCacheData.MemberPk = response.MemberPK;
				UserCacheData.AuthToken = response.AuthToken;
				fNowLoginType = LoginType.Facebook;

				await getMemberProfile();
			}else{
				if(response.ResponseCode == 5){ //email缺失
					fCreateConfirmView?.Invoke("錯誤訊息", "無法取得您的email", null);
				}else{
					string errorMsg = string.IsNullOrEmpty(response.ResponseMessage)?"登入失敗":response.ResponseMessage;
					fCreateConfirmView?.Invoke("錯誤訊息", errorMsg, null);
				}
			}
		}
		#endregion
	}
}
