// Login, config, password reset and registration through MobileFrontend's own code against the server stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MobileFrontend.BaseComponent;
using MobileFrontend.Module;
using MobileFrontend.Module.DataService;
using MobileFrontend.Screen;
using MobileFrontend.Screen.Login;
using MobileFrontend.Screen.Register;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace VirtualTrade.Tests {
    /// <summary>
    /// Calls MobileFrontend's login, register and shared methods directly, without a device,
    /// collecting each confirm dialog in fConfirms and the login outcome in fLoggedIn.
    /// </summary>
    public class MobileFrontendServerTests : ServerTest {
        /// <summary>
        /// Each confirm the code raises is stored with its callback, so a test can read the last
        /// title and message and press OK by invoking Confirm.
        /// </summary>
        readonly List<(string Title, string Message, Action Confirm)> fConfirms = new List<(string, string, Action)>();
        readonly RelativeLayout fLayout = new RelativeLayout();
        /// <summary>
        /// Null until the login callback fires; a refused login leaves it null.
        /// </summary>
        LoginType? fLoggedIn;

        /// <summary>
        /// Platform and Application are reset and ServerUrl pointed at the test server before
        /// InitialData wires the dialog list and login callback into both methods.
        /// </summary>
        public MobileFrontendServerTests() {
            Platform.Reset();
            PropertiesController.Application = new Application();
            UserCacheData.ServerUrl = Server.BaseUrl;
            Action<string, string, Action> confirm = (title, message, action) => fConfirms.Add((title, message, action));
            LoginMethod.InitialData(AppId.VirtualTrade, fLayout, confirm, type => fLoggedIn = type);
            RegisterMethod.InitialData(fLayout, confirm);
        }

        (string, string) LastConfirm() => (fConfirms.Last().Title, fConfirms.Last().Message);

        [Fact]
        public void LoginFillsUserDataOrNamesTheError() {
            Run(() => LoginMethod.Login("", "abc123", true));
            Assert.Equal(("錯誤訊息", "請輸入帳號密碼"), LastConfirm());
            Run(() => LoginMethod.Login("player1", "wrong1", true));
            Assert.Equal(("錯誤訊息", "您輸入的帳號密碼錯誤\n請重新輸入"), LastConfirm());
            Run(() => LoginMethod.Login("newbie@example.com", "abc123", true));
            Assert.Equal(("錯誤訊息", "帳號註冊流程未完成"), LastConfirm());
            Assert.Null(fLoggedIn);
            Assert.Empty(Server.State.Sessions);

            Run(() => LoginMethod.Login("player1", "abc123", true));
            // Three confirms are the three refusals above; the successful login adds none.
            Assert.Equal(3, fConfirms.Count);
            Assert.Equal(LoginType.Normal, fLoggedIn);
            var session = Assert.Single(Server.State.Sessions);
            // UserCacheData now holds the server session's Guid and auth token, and MemberPk 1 for
            // player1.
            Assert.Equal(session.Guid, UserCacheData.Guid.ToString());
            Assert.Equal(session.AuthToken, UserCacheData.AuthToken);
            Assert.Equal(1, UserCacheData.MemberPk);
            UserDefault user = UserDefault.GetInstance();
            // Passing true as the third argument stored AutoLogin along with the account and
            // password.
            Assert.Equal(("player1", "abc123", true), (user.Account, user.Password, user.AutoLogin));
            Assert.Equal(("股神小明", "player1@example.com"), (user.NickName, user.Email));
            Assert.Equal(Server.BaseUrl + "Images/Head/default.png", user.IconUrl);
        }

        [Fact]
        public void GetConfigSetsServerUrlAndAutoLogsInOrOffersTheStore() {
            // ServerUrl is cleared so the test shows that GetConfig fills it from the config
            // answer.
            UserCacheData.ServerUrl = "";
            UserDefault.GetInstance().Account = "player1";
            UserDefault.GetInstance().Password = "abc123";
            UserDefault.GetInstance().AutoLogin = true;
            // With AutoLogin on and an account stored, GetConfig logs in straight away; the second
            // argument is the store link the version-error confirm opens, as the end of this test
            // shows.
            Run(() => LoginMethod.GetConfig("https://apps.example.com/vt", "https://play.example.com/vt"));
            Assert.Equal(Server.BaseUrl, UserCacheData.ServerUrl);
            Assert.Equal(LoginType.Normal, fLoggedIn);
            Assert.Empty(fConfirms);

            Server.State.MinAppVersion = "99.0.0";
            UserCacheData.ServerUrl = "";
            Uri opened = null;
            Platform.OpenUri = uri => opened = uri;
            Run(() => LoginMethod.GetConfig("https://apps.example.com/vt", "https://play.example.com/vt"));
            Assert.Equal(("版本錯誤", "請上網更新App版本"), LastConfirm());
            // A version error leaves ServerUrl unset.
            Assert.Equal("", UserCacheData.ServerUrl);
            // Invoking the stored callback is pressing OK; Platform.OpenUri was replaced above to
            // catch the URI.
            fConfirms.Last().Confirm();
            Assert.Equal(new Uri("https://play.example.com/vt"), opened);
        }

        [Fact]
        public void ForgetPasswordMailsTheResetLinkOrNamesTheError() {
            // An empty address and an unknown one get the same message, and neither sends any
            // mail.
            Run(() => LoginMethod.ForgetPassword("", null));
            Assert.Equal(("錯誤訊息", "您輸入的電子郵件信箱不存在"), LastConfirm());
            Run(() => LoginMethod.ForgetPassword("nobody@example.com", null));
            Assert.Equal(("錯誤訊息", "您輸入的電子郵件信箱不存在"), LastConfirm());
            Assert.Empty(Server.State.Mails);

            bool reset = false;
            Run(() => LoginMethod.ForgetPassword("player1@example.com", () => reset = true));
            Assert.Equal(("確認信箱", "重設密碼的郵件已寄送，請至您的信箱收信，並重新設定密碼。"), LastConfirm());
            Assert.Equal("player1@example.com", Assert.Single(Server.State.Mails).To);
            // The member gets a ResetCode, and pressing OK runs the callback passed to
            // ForgetPassword.
            Assert.NotNull(Server.State.FindMember("player1").ResetCode);
            fConfirms.Last().Confirm();
            Assert.True(reset);
        }

        [Fact]
        public void RegisterCreatesAnUnverifiedMemberOrShowsTheServersMessage() {
            // The callback is optional and left out here.
            Run(() => RegisterMethod.Register("player1@example.com", "abc123"));
            Assert.Equal(("錯誤訊息", "此電子郵件已被註冊"), LastConfirm());

            bool returned = false;
            Run(() => RegisterMethod.Register("new@example.com", "xyz789", () => returned = true));
            Assert.Equal(("信箱確認", "請至您用來註冊的信箱進行Email認證，以完成帳號啟用！"), LastConfirm());
            var member = Server.State.FindMember("new@example.com");
            // The member is stored with the typed password and Verified false until the mail's
            // link is used.
            Assert.Equal(("xyz789", false), (member.Password, member.Verified));
            Assert.Equal("new@example.com", Assert.Single(Server.State.Mails).To);
            fConfirms.Last().Confirm();
            Assert.True(returned);
        }

        [Fact]
        public void ServerDownGivesDisconnectedResponsesAndTheAlert() {
            // With the server down the shared methods still return response objects: the config
            // reports both a disconnection and an error.
            Server.Stop();
            var config = MobileSharedMethod.GetConfig(DeviceType.Android, AppId.VirtualTrade, "1.0.0");
            Assert.True(config.IsInternetDisconnected() && config.HasError());
            // An already-cancelled token gives a response marked as cancelled.
            var cancelled = MobileSharedMethod.GetAccessToken(Server.BaseUrl, "", "", AppId.VirtualTrade, new CancellationToken(true));
            Assert.True(cancelled.IsTaskCanceled());

            // Network loss is not a confirm: LoginMethod adds a MessageBoxView to the layout given
            // to InitialData, with the disconnected text in its first label.
            Run(() => LoginMethod.Login("player1", "abc123", true));
            Assert.Empty(fConfirms);
            var box = Assert.IsType<MessageBoxView>(Assert.Single(fLayout.Children));
            Assert.Equal("網路連線已中斷", ((Label)box.FindByName<StackLayout>("contentStackLayout").Children[0]).Text);
        }
    }
}
