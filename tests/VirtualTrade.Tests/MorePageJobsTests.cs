// Jobs J18-J23: the more tab (account info, nickname, web pages, feedback, outside links, log out) as a player uses it on the device.
using System;
using Xamarin.Forms;
using Xunit;

namespace VirtualTrade.Tests {
    /// <summary>
    /// Each test reaches the more tab and checks what the player sees and does there against
    /// Server.State.
    /// </summary>
    public class MorePageJobsTests : DeviceTest {
        // Logs in (or starts logged in), closes the first-visit guide and opens the more tab.
        void OpenMorePage(bool logIn = true) {
            if (logIn) LogIn();
            while (Phone.Screen().Contains("fLeadingImage")) Phone.Tap("fLeadingImage");
            Phone.Tap("更多");
            Assert.Contains("MorePageView", Phone.Screen());
        }

        [Fact]
        public void J18_AccountInfo() {
            OpenMorePage();
            string screen = Phone.Screen();
            Assert.Contains("暱稱：股神小明", screen);
            Assert.Contains("帳號：player1@example.com", screen);
            Assert.Contains("fHeadIcon source " + Server.BaseUrl + "Images/Head/default.png", screen);
            Assert.Contains("購物金：1000", screen);
            Assert.Contains("版本:1.0.7(7)", screen);
            Server.State.FindMember("player1").Bonus = 1234; // fetched again on the next visit
            Phone.Tap("帳戶");
            Phone.Tap("更多");
            Assert.Contains("購物金：1234", Phone.Screen());
            Phone.Tap("帳戶");
            Server.Stop();
            Phone.Tap("更多");
            // With the server stopped the gold falls back to 0 and the disconnected message shows.
            Assert.Contains("購物金：0", Phone.Screen());
            Assert.Contains("網路連線已中斷", Phone.Screen());
        }

        [Fact]
        public void J19_ChangeNickName() {
            OpenMorePage();
            Phone.Tap("btn_pen");
            Assert.Contains("您現在暱稱 股神小明", Phone.Screen());
            Phone.Tap("確定"); // nothing typed: the server refuses
            Assert.Contains("暱稱需為1至12個字", Phone.Screen());
            Phone.Alert("確定");
            Phone.Tap("btn_pen");
            // Fourteen characters are typed and only the first twelve end up saved, matching the 1
            // to 12 limit in the refusal message.
            Phone.Type("輸入新的暱稱", "一二三四五六七八九十壹貳參肆");
            Phone.Tap("確定");
            Assert.Contains("暱稱：一二三四五六七八九十壹貳", Phone.Screen());
            Assert.Equal("一二三四五六七八九十壹貳", Server.State.FindMember("player1").NickName);
            Phone.Tap("帳戶");
            // The new name also reaches the hamburger menu's user name.
            Phone.Tap("btn_list");
            Assert.Contains("fUserName \"一二三四五六七八九十壹貳\"", Phone.Screen());
        }

        [Fact]
        public void J20_WebPages() {
            OpenMorePage();
            Phone.Tap("ben_how");
            Phone.Tap("前往道具屋");
            // Each row is the button to tap, the page title and the URL; the first row has no tap
            // because 前往道具屋 has already opened the shop page.
            var pages = new (string tap, string title, string url)[] {
                (null, "道具屋", Server.BaseUrl + "mobileVT/shop.aspx"),
                ("btn_house2", "道具屋", Server.BaseUrl + "mobileVT/shop.aspx"),
                ("btn_rule2", "遊戲規則", Server.BaseUrl + "mobileVT/Rule.aspx"),
                ("服務條款", "服務條款", "https://www.jaldefen.example/member/tos.aspx"),
                ("隱私權政策", "隱私權政策", "https://www.jaldefen.example/member/privacy.aspx"),
                ("著作權政策", "著作權政策", "https://www.jaldefen.example/member/cr.aspx") };
            foreach (var page in pages) {
                if (page.tap != null) Phone.Tap(page.tap);
                string screen = Phone.Screen();
                Assert.StartsWith("WebPage", screen);
                Assert.Contains("Label \"" + page.title + "\"", screen);
                Assert.Contains("fWebView url " + page.url, screen);
                // Every page must return to the more tab through its back button.
                Phone.Tap("btn_back");
                Assert.Contains("MorePageView", Phone.Screen());
            }
        }

        [Fact]
        public void J21_Feedback() {
            OpenMorePage();
            Phone.Tap("btn_advice2");
            Phone.Tap("確定"); // nothing typed: the server refuses
            Assert.Contains("alert: 錯誤訊息 | 請輸入內容", Phone.Screen());
            Phone.Alert("確定");
            Phone.Tap("btn_advice2");
            Assert.Contains("給我們的建議", Phone.Screen());
            Phone.Type("CustomEntry", "希望多一點競技場");
            Phone.Tap("確定");
            Assert.DoesNotContain("ConfirmView", Phone.Screen());
            var feedback = Assert.Single(Server.State.Feedbacks);
            // Os, AppVersion and Model are what the console device reports; 1.0.7 matches the
            // version shown in the account info.
            Assert.Equal(("希望多一點競技場", "console - 9", "1.0.7", "Console Device"), (feedback.Message, feedback.Os, feedback.AppVersion, feedback.Model));
            Assert.Equal(Server.State.FindMember("player1").MemberPk, feedback.MemberPk);
        }

        [Fact]
        public void J22_Outside() {
            OpenMorePage();
            Phone.Tap("btn_share2");
            // Share and outside links show on screen as "> share:" and "> open:" lines.
            Assert.Contains("> share: https://appurl.io/2tXUJfF1c", Phone.Screen());
            Phone.Tap("btn_score2");
            Assert.Contains("> open: https://play.google.com/store/apps/details?id=com.jaldefen.virtualtrade", Phone.Screen());
            Phone.Tap("btn_fb2");
            Assert.Contains("> open: http://link.example/facebook", Phone.Screen());
            Phone.Tap("btn_line2");
            // The LINE button fails with an error dialog that 確認 closes.
            Assert.Contains("錯誤訊息-追蹤失敗", Phone.Screen());
            Phone.Tap("確認");
            Assert.DoesNotContain("錯誤訊息-追蹤失敗", Phone.Screen());
        }

        [Fact]
        public void J23_LogOut() {
            try {
                Environment.SetEnvironmentVariable("VT_FACEBOOK_USER", "fan@example.com");
                Phone.Launch();
                Phone.Tap("fFacebookButton");
                // false: the Facebook login above has already put the app on the main page.
                OpenMorePage(false);
                Phone.Tap("登出");
                Assert.Contains("您是否要登出帳號", Phone.Screen());
                Phone.Tap("取消");
                Assert.DoesNotContain("您是否要登出帳號", Phone.Screen());
                Assert.Contains("MorePageView", Phone.Screen());
                Phone.Tap("登出");
                Phone.Tap("確認");
                Assert.Contains("LoginPage", Phone.Screen());
                Phone.Launch(); // the next start stays on the login page
                Assert.Contains("LoginPage", Phone.Screen());
                // Logging out turns AutoLogin off and empties the stored Facebook token in the app
                // properties, so the relaunch stays on the login page.
                Assert.False((bool)Application.Current.Properties["AutoLogin"]);
                Assert.Equal("", Application.Current.Properties["FacebookAccessToken"]);
                // Only the Facebook login's session exists; the relaunch made none.
                Assert.Single(Server.State.Sessions);
            } finally { Environment.SetEnvironmentVariable("VT_FACEBOOK_USER", null); }
        }
    }
}
