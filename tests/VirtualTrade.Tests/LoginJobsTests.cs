// Jobs J1-J6 and J24: start, login, remember me, Facebook, register, forgot password and errors, as a player does them on the device.
using System;
using System.IO;
using System.Linq;
using AndroidDevice;
using MobileFrontend.Module;
using Xunit;

namespace VirtualTrade.Tests {
    /// <summary>
    /// Each test drives the app through Phone by tapping, typing and reading the screen text, then
    /// checks the result both on screen and in Server.State.
    /// </summary>
    public class LoginJobsTests : DeviceTest {
        [Fact]
        public void J1_StartShowsLoginPageOrOffersTheStoreOnVersionError() {
            // A minimum app version above the app's own makes start-up stop at the version-error
            // dialog instead of the login page.
            Server.State.MinAppVersion = "99.0.0";
            Phone.Launch();
            Assert.Contains("版本錯誤", Phone.Screen());
            Phone.Tap("確定");
            // Confirming the dialog opens the store; Phone.Output records such outside actions as
            // "open: " lines, so the store link is checked there and not on screen.
            Assert.Contains("open: https://play.google.com/store/apps/details?id=com.jaldefen.virtualtrade", Phone.Output);
            // Lowering the minimum back to 1.0.0 lets the same device start normally on the next
            // Launch.
            Server.State.MinAppVersion = "1.0.0";
            Phone.Launch();
            // Screen() returns an indented tree, so the login page must show up as the navigation
            // page's first child, and no loading spinner may remain once start-up has finished.
            Assert.StartsWith("NavigationPage\n  LoginPage", Phone.Screen());
            Assert.DoesNotContain("ActivityIndicator", Phone.Screen());
            Assert.Equal(Server.BaseUrl, UserCacheData.ServerUrl); // the config's server URL
        }

        [Fact]
        public void J2_LoginWithAccountAndPassword() {
            Phone.Launch();
            Phone.Tap("登入");
            // Tapping the login button with both fields empty must raise the missing-input dialog.
            Assert.Contains("請輸入帳號密碼", Phone.Screen());
            Phone.Tap("確定");
            // Each error below follows the password Type with no tap on the login button, so
            // entering the password is what submits the form here.
            Phone.Type("fEntryAccount", "player1");
            Phone.Type("fEntryPassword", "wrong1");
            Assert.Contains("您輸入的帳號密碼錯誤", Phone.Screen());
            Phone.Tap("確定");
            Phone.Type("fEntryAccount", "newbie@example.com");
            Phone.Type("fEntryPassword", "abc123");
            // An account whose registration is unfinished is refused with its own message, and the
            // loading indicator must be gone while that dialog shows.
            Assert.Contains("帳號註冊流程未完成", Phone.Screen());
            Assert.DoesNotContain("ActivityIndicator", Phone.Screen());
            Phone.Tap("確定");
            Phone.Type("fEntryAccount", "player1");
            Phone.Type("fEntryPassword", "abc123");
            Assert.Contains("MainPage", Phone.Screen());
            // Success is checked on the server too: there must be a session whose MemberPk is
            // player1's.
            Assert.Contains(Server.State.Sessions, s => s.MemberPk == Server.State.FindMember("player1").MemberPk);
        }

        [Fact]
        public void J3_RememberMe() {
            LogIn(); // switch off: only the account is kept
            Assert.Contains("MainPage", Phone.Screen());
            Phone.Launch();
            // After the relaunch the account field holds player1 but the password field has no
            // quoted value, so nothing was saved for it.
            Assert.Contains("fEntryAccount \"player1\"", Phone.Screen());
            Assert.DoesNotContain("fEntryPassword \"", Phone.Screen());
            // Remember me is switched on this time, before the password is typed, so this login
            // keeps both the account and the password.
            Phone.Tap("記住我");
            Phone.Type("fEntryPassword", "abc123");
            Assert.Contains("MainPage", Phone.Screen());
            Phone.Quit();
            var phone = new Device(PropertiesFile); // the next start logs in by itself
            phone.Launch();
            Assert.Contains("MainPage", phone.Screen());
            // Three sessions: the first login, the remembered login, and the automatic one made by
            // the fresh device.
            Assert.Equal(3, Server.State.Sessions.Count);
        }

        [Fact]
        public void J4_FacebookLogin() {
            // The Facebook user the device signs in as comes from VT_FACEBOOK_USER; the finally
            // block clears it so later tests do not inherit it.
            try {
                Environment.SetEnvironmentVariable("VT_FACEBOOK_USER", ""); // the player cancels
                Phone.Launch();
                Phone.Tap("fFacebookButton");
                Assert.Contains("Facebook登入失敗", Phone.Screen());
                Phone.Tap("確定");
                Environment.SetEnvironmentVariable("VT_FACEBOOK_USER", "fan@example.com");
                Phone.Tap("fFacebookButton");
                Assert.Contains("MainPage", Phone.Screen());
                Assert.Contains(Server.State.Sessions, s => s.MemberPk == Server.State.FindMember("fan@example.com").MemberPk);
                Phone.Quit();
                // Deleting the properties file drops the stored Facebook login, so the next Launch
                // stays on the login page.
                File.Delete(PropertiesFile);
                Phone.Launch();
                Phone.Tap("註冊");
                Environment.SetEnvironmentVariable("VT_FACEBOOK_USER", "newfan@example.com");
                Phone.Tap("fFacebookButton"); // the register page's: the "FacebookRegister" message
                Assert.StartsWith("MainPage", Phone.Screen());
                Assert.Equal("newfan@example.com", Server.State.FindMember("newfan@example.com").FacebookUser);
                // Two taps close the two images of the first-visit guide.
                Phone.Tap("fLeadingImage");
                Phone.Tap("fLeadingImage");
                Server.State.ExpireToken("newfan@example.com"); // back on the login page, then in with an account, remembered
                Phone.Tap("更多");
                // Phone.Alert answers the expired-login alert that the more tab's calls bring up,
                // as J24 checks.
                Phone.Alert("確定");
                Phone.Tap("記住我");
                Phone.Type("fEntryAccount", "player1");
                Phone.Type("fEntryPassword", "abc123");
                Phone.Quit();
                new Device(PropertiesFile).Launch(); // the next start logs in with that account, not Facebook
                // Last() is the newest session, so it must belong to player1 and not to the
                // Facebook member.
                Assert.Equal(Server.State.FindMember("player1").MemberPk, Server.State.Sessions.Last().MemberPk);
            } finally { Environment.SetEnvironmentVariable("VT_FACEBOOK_USER", null); }
        }

        [Fact]
        public void J5_Register() {
            Phone.Launch();
            Phone.Tap("註冊");
            Phone.Tap("服務條款");
            // The terms page opens in a WebPage; the privacy page is recognised by its page name
            // in the URL.
            Assert.Contains("WebPage", Phone.Screen());
            Phone.Tap("btn_back");
            Phone.Tap("隱私權政策");
            Assert.Contains("privacy.aspx", Phone.Screen());
            Phone.Tap("btn_back");
            // Submitting with every field empty gives one inline error per field rather than a
            // dialog.
            Phone.Tap("註冊");
            Assert.Contains("fAccountError \"電子郵件格式錯誤\"", Phone.Screen());
            Assert.Contains("fPasswordError \"請輸入密碼\"", Phone.Screen());
            Assert.Contains("fRecheckPasswordError \"請再次確認密碼\"", Phone.Screen());
            Phone.Type("fEntryAccount", "player1@example.com");
            // abcdef is all letters, so it fails the password rule (MobileToolTests lists it as
            // invalid), and it also differs from the recheck field.
            Phone.Type("fEntryPassword", "abcdef");
            Phone.Type("fEntryRecheckPassword", "abc123");
            Phone.Tap("註冊");
            Assert.Contains("fPasswordError \"密碼格式錯誤\"", Phone.Screen());
            Assert.Contains("fRecheckPasswordError \"與密碼不符\"", Phone.Screen());
            // With the password corrected both fields pass, so the next refusal comes from the
            // server: that address is already a member.
            Phone.Type("fEntryPassword", "abc123");
            Phone.Tap("註冊");
            Assert.Contains("此電子郵件已被註冊", Phone.Screen());
            Phone.Tap("確定");
            Phone.Type("fEntryAccount", "new1@example.com");
            Phone.Tap("註冊");
            Assert.Contains("信箱確認", Phone.Screen());
            Phone.Tap("確定");
            Assert.StartsWith("NavigationPage\n  LoginPage", Phone.Screen());
            // The new member exists but stays unverified until the code from the mail is used.
            Assert.False(Server.State.FindMember("new1@example.com").Verified);
            // The code is the part of the mailed link after "code="; Verify must accept it before
            // the login below can succeed, since unverified accounts are refused as in J2.
            Assert.True(Server.State.Verify(Server.State.Mails.Single(m => m.To == "new1@example.com").Link.Split("code=")[1])); // the mail's link
            LogIn("new1@example.com", "abc123");
            Assert.Contains("MainPage", Phone.Screen());
        }

        [Fact]
        public void J6_ForgotPassword() {
            Phone.Launch();
            Phone.Tap("忘記密碼");
            // Confirming with the address box empty is answered as an unknown address.
            Phone.Tap("確定");
            Assert.Contains("您輸入的電子郵件信箱不存在", Phone.Screen());
            Phone.Tap("確定");
            Phone.Tap("忘記密碼");
            // The entry is found by its placeholder text.
            Phone.Type("輸入完整的電子郵件帳號", "nobody@example.com");
            Phone.Tap("確定");
            Assert.Contains("您輸入的電子郵件信箱不存在", Phone.Screen());
            Phone.Tap("確定");
            Phone.Tap("忘記密碼");
            Phone.Type("輸入完整的電子郵件帳號", "player1@example.com");
            Phone.Tap("確定");
            Assert.Contains("確認信箱", Phone.Screen());
            // A mail carrying a ResetPassword link must have been sent to that address.
            Assert.Contains(Server.State.Mails, m => m.To == "player1@example.com" && m.Link.Contains("ResetPassword"));
        }

        [Fact]
        public void J24_Errors() {
            Phone.Launch();
            // Remember me is switched on, which would otherwise make the next start log in by
            // itself.
            Phone.Tap("記住我");
            Phone.Type("fEntryAccount", "player1");
            Phone.Type("fEntryPassword", "abc123");
            Phone.Tap("fLeadingImage"); // the guide's two images
            Phone.Tap("fLeadingImage");
            Server.State.ExpireToken("player1");
            Phone.Tap("更多"); // its calls answer "authentication failed"
            // The app answers the failed authentication by returning to the login page with the
            // expired-credentials alert.
            Assert.Contains("LoginPage", Phone.Screen());
            Assert.Contains("alert: 錯誤訊息 | 登入憑證失效，請重新登入", Phone.Screen());
            Phone.Alert("確定");
            Phone.Launch(); // auto-login is off
            Assert.Contains("LoginPage", Phone.Screen());
            // The list is empty here, so the earlier session is gone and the relaunch made none.
            Assert.Empty(Server.State.Sessions);
            // With the server stopped, a login attempt must show the disconnected message and no
            // "exception" line may reach Output.
            Server.Stop();
            Phone.Tap("登入");
            Assert.Contains("網路連線已中斷", Phone.Screen());
            Assert.DoesNotContain(Phone.Output, line => line.StartsWith("exception"));
        }
    }
}
