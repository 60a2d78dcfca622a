/*
 * A modal sign-up screen checks an email, a password and its confirmation, then calls
 * RegisterMethod.Register. On success it logs an analytics event and closes itself. Facebook login
 * results are not handled here but broadcast through MessagingCenter as "FacebookRegister". Shared
 * registration code reports back through createConfirmView, which puts a one-button dialog on this
 * page's layout. The terms and privacy labels open WebPage modals.
 */
namespace VirtualTrade.Screen.Register {
    using Flurry;
    using MobileFrontend.Module;
    using MobileFrontend.Screen.ConfirmView;
    using MobileFrontend.Screen.Register;
    using MobileFrontend.Visual;
    using MobileFrontend.Visual.Element;
    using System;
    using VirtualTrade.Module;
    using VirtualTrade.Screen.Login;
    using VirtualTrade.Screen.SharingView;
    using VirtualTrade.Screen.Web;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : ContentPage {
        public RegisterPage() {
            this.InitializeComponent();
            App.SetIPhoneXSafeArea(this);
            // Passing createConfirmView lets the shared RegisterMethod code show its result and
            // error dialogs inside fMainLayout without knowing about this page.
            RegisterMethod.InitialData(fMainLayout, this.createConfirmView);
            VirtualTradeMethod.AddBackBtnActionBar(fMainLayout, "註冊", this.onBackClick);
            this.fFacebookButton.OnLogin += (sender, args) => {
                // The sender is a new object, so subscribers can only match on the message name
                // and the login args.
                MessagingCenter.Send(new object(), "FacebookRegister", args);
            };
        }
        
        private void onBackClick(object sender, EventArgs e) {
            Navigation.PopModalAsync();
        }
        
        /// <summary>
        /// Pressing enter on the account field moves focus to the password field, which in turn
        /// moves it to the confirmation field.
        /// </summary>
        private void onAccountCompleted(object sender, EventArgs e) {
            fEntryPassword.Focus();
        }
        
        private void onPasswordCompleted(object sender, EventArgs e) {
            fEntryRecheckPassword.Focus();
        }
        
        /// <summary>
        /// All three checks run before any decision, so every bad field shows its error at once.
        /// For example, a valid email with an empty password and an empty confirmation shows both
        /// password errors, and Register is not called.
        /// </summary>
        private async void onRegisterClicked(object sender, EventArgs e) {
            string account = fEntryAccount.Text;
            bool isValidAccount = MobileTool.IsEmailValid(account);
            fAccountError.IsVisible = !isValidAccount;
            string pass = fEntryPassword.Text;
            bool correctPass = MobileTool.IsPasswordValid(pass);
            if (!correctPass) {
                fPasswordError.Text = string.IsNullOrEmpty(pass) ? "請輸入密碼" : "密碼格式錯誤";
            }
            fPasswordError.IsVisible = !correctPass;
            string recheckPass = fEntryRecheckPassword.Text;
            bool correctRecheck = false;
            if (string.IsNullOrEmpty(recheckPass)) {
                fRecheckPasswordError.Text = "請再次確認密碼";
            }
            else if (pass != recheckPass) {
                fRecheckPasswordError.Text = "與密碼不符";
            }
            else {
                correctRecheck = true;
            }
            fRecheckPasswordError.IsVisible = !correctRecheck;
            if (isValidAccount && correctPass && correctRecheck) {
                await RegisterMethod.Register(account, pass, () => {
                    FlurryManager.Instance.LogEvent("註冊成功");
                    Navigation.PopModalAsync();
                });
            }
        }
        
        private void onServiceLabelTapped(object sender, EventArgs e) {
            Navigation.PushModalAsync(new WebPage("服務條款", "https://www.finance-portal.example/member/tos.aspx"));
        }
        
        private void onPrivacyLabelTapped(object sender, EventArgs e) {
            Navigation.PushModalAsync(new WebPage("隱私權政策", "https://www.finance-portal.example/member/privacy.aspx"));
        }
        
        /// <summary>
        /// If onClickConfirm is null, tapping confirm runs no extra action.
        /// </summary>
        private void createConfirmView(string title, string subTitle, Action onClickConfirm = null) {
            ConfirmView confirmView = ConfirmViewGenerator.GetOnlyConfirmWindow(title, subTitle, (sender, e) => {
                if (onClickConfirm != null) {
                    onClickConfirm();
                }
            });
            // The dialog is added on the main thread, so a call that arrives from async
            // registration work still changes the layout on the UI thread.
            VirtualTradeMethod.InvokeOnMainThread(() => {
                VisualMethod.AddChildren(fMainLayout, confirmView);
            });
        }
    }
}
