/*
 * Login screen that fills in saved credentials, runs normal or Facebook login through the shared
 * LoginMethod helper, and opens a chosen page once login succeeds. The constructor hands
 * LoginMethod this page's layout plus two callbacks, createConfirmView for error dialogs and
 * loginComplete for success, so results of later login calls come back through them. OnAppearing
 * keeps the loading indicator on until the config fetch finishes, and each login trigger wraps the
 * awaited Login call in the same indicator. Entry focus handlers move the layout on Android, or
 * set a moving height on iOS, so the password row stays clear of the keyboard.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using MobileFrontend.Module;
using MobileFrontend.Module.Interface;
using MobileFrontend.Screen.ConfirmView;
using MobileFrontend.Screen.Login;
using MobileFrontend.Visual;
using MobileFrontend.Visual.Element;
using VirtualTrade.Module;
using VirtualTrade.Screen.Register;
using VirtualTrade.Screen.SharingView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// Page opened by loginComplete after a successful login; it defaults to PageIndex.Account.
        /// </summary>
        private PageIndex fIndex;
        private Indicator fIndicator;
        
        public LoginPage(PageIndex index = PageIndex.Account)
        {
            InitializeComponent();

            // The two callbacks passed here are how login errors and login success reach this
            // page.
            LoginMethod.InitialData(AppId.VirtualTrade, fMainLayout, createConfirmView, loginComplete);
            KeyBoardMethod.InitialData(fMainLayout);
            fIndicator = new Indicator(fMainLayout);

            // Fill in the account and password
            fEntryAccount.Text = UserDefault.GetInstance().Account;
            var password = UserDefault.GetInstance().Password;
            fEntryPassword.Text = password;
            // The switch is turned on only when a non-empty password was stored; its state is
            // passed as the third argument of every Login call.
            if (!string.IsNullOrEmpty(password))
            {
                fSwitch.IsTrigger = true;
            }

            // Facebook Action

            fFacebookButton.OnLogin += (sender, args) =>
            {
                // Both the user id and the access token must be non-empty, but only the token is
                // passed on to FBLogin.
                if (!string.IsNullOrEmpty(args.UserId) && !string.IsNullOrEmpty(args.AccessToken))
                {
                    LoginMethod.FBLogin(args.AccessToken);
                }
                else
                {
                    createConfirmView("錯誤訊息", "Facebook登入失敗");
                }
            };
            // Facebook registration results arrive by message under "FacebookRegister"; failure
            // here shows a system alert instead of the overlay dialog.
            MessagingCenter.Subscribe<object, FacebookEventArgs>(this, "FacebookRegister", (sender, args) =>
            {
                if (!string.IsNullOrEmpty(args.UserId) && !string.IsNullOrEmpty(args.AccessToken))
                {
                    LoginMethod.FBLogin(args.AccessToken);
                }
                else
                {
                    DisplayAlert("錯誤訊息", "Facebook註冊失敗", "確定");
                }
            });

            fIndex = index;
        }

        protected override void OnAppearing()
        {
            // Fixed Android bug
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);
            }

            // Switched off only inside the GetConfig continuation below.
            fIndicator.IsLoading(true);

            base.OnAppearing();
            KeyBoardMethod.SetKeyboardNotification(true);
            // OnCompleted registers a continuation without awaiting, so OnAppearing returns at
            // once and the indicator stays on until the task finishes, whether or not it
            // succeeded.
            LoginMethod.GetConfig(Constant.IOS_STORE_URL, Constant.GOOGLE_PLAY_URL).GetAwaiter().OnCompleted(() =>
            {
                // Set textbox place holder
                if (!UserCacheData.ServerUrl.Contains("www") && !fEntryPassword.Placeholder.EndsWith("..."))
                {
                    fEntryPassword.Placeholder += "...";
                }

                fIndicator.IsLoading(false);
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                // Calls the unfocus handler with null arguments to move the Android layout back to
                // zero before leaving.
                Handle_Unfocused(null, null);
            }
            else if (CommonConstant.DEVICE_ID == DeviceType.Ios)
            {
                KeyBoardMethod.SetKeyboardNotification(false);
            }
        }

        private void onAccountCompleted(object sender, EventArgs e)
        {
            // An empty account keeps focus on the account entry; otherwise Return moves focus to
            // the password.
            if(string.IsNullOrEmpty(fEntryAccount.Text))
            {
                return;
            }
            fEntryPassword.Focus();
        }

        /// <summary>
        /// Pressing Return in the password entry submits exactly as the login button does.
        /// </summary>
        private async void onPasswordCompleted(object sender, EventArgs e)
        {
            fIndicator.IsLoading(true);

            await LoginMethod.Login(fEntryAccount.Text, fEntryPassword.Text, fSwitch.IsTrigger);

            fIndicator.IsLoading(false);
        }

        private void onRegisterBtnClicked(object sender, EventArgs e)
        {
            VirtualTradeMethod.PushModalAsyncBlockDoubleClick(this, new RegisterPage());
        }

        private async void onLoginBtnClicked(object sender, EventArgs e)
        {
            fIndicator.IsLoading(true);

            await LoginMethod.Login(fEntryAccount.Text, fEntryPassword.Text, fSwitch.IsTrigger);

            fIndicator.IsLoading(false);
        }

        private void onForgetPasswordClicked(object sender, EventArgs e)
        {
            var subtitle = "請輸入您用來註冊CMoney帳號的電子郵件帳號，我們會發送一封電郵給您，讓您重新設定密碼。";
            var account = new CustomEntry();
            // The entry is created beforehand and passed into the dialog so the confirm callback
            // can read its Text.
            ConfirmView confirmView = ConfirmViewGenerator.GetGeneralConfirmWindowWithEntry("忘記密碼", subtitle, "輸入完整的電子郵件帳號", async (sender2, e2) =>
            {
                await LoginMethod.ForgetPassword(account.Text, () =>
                {
                    FlurryManager.Instance.LogEvent("忘記密碼");
                });
            },
                account, TextAlignment.Start);

            VirtualTradeMethod.InvokeOnMainThread(() =>
            {
                VisualMethod.AddChildren(fMainLayout, confirmView);
            });
        }

        private void onSwitchClicked(object sender, EventArgs e)
        {
            fSwitch.IsTrigger = !fSwitch.IsTrigger;
        }

        private void onEntryFocused(object sender, FocusEventArgs e)
        {
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                // The offset is the password row's bottom minus the screen height; for example Y
                // 500 plus Height 60 on an 800 high screen gives -240, moving the layout up 240
                // over 200 ms.
                fMainLayout.TranslateTo(0, fPasswordLayout.Y + fPasswordLayout.Height - DeviceInfo.ScreenHeight, 200);
            }
            else if (CommonConstant.DEVICE_ID == DeviceType.Ios)
            {
                // iOS gets the gap below the password row instead; with the same numbers that is
                // 800 - 500 - 60 = 240.
                KeyBoardMethod.SetMovingHeight(DeviceInfo.ScreenHeight - fPasswordLayout.Y - fPasswordLayout.Height);
            }
        }

        private void Handle_Unfocused(object sender, FocusEventArgs e)
        {
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                fMainLayout.TranslateTo(0, 0, 200);
            }
        }

        private void createConfirmView(string title, string subTitle, Action onClickConfirm = null)
        {
            var confirmView = ConfirmViewGenerator.GetOnlyConfirmWindow(title, subTitle, (sender, e) =>
            {
                // The confirm action is optional, so a dialog without one just closes.
                onClickConfirm?.Invoke();
            });
            VirtualTradeMethod.InvokeOnMainThread(() =>
            {
                VisualMethod.AddChildren(fMainLayout, confirmView);
            });
        }

        private void loginComplete(LoginType loginType)
        {
            // Only Facebook and Normal log an analytics event; any other login type skips logging
            // but still navigates.
            switch (loginType)
            {
                case LoginType.Facebook:
                    FlurryManager.Instance.LogEvent("FB登入成功");
                    break;

                case LoginType.Normal:
                    FlurryManager.Instance.LogEvent("一般登入成功");
                    break;
            }

            VirtualTradeMethod.SetAppPage(fIndex);
        }
    }
}
