// Jobs J7-J11: the main page's account tab, creating accounts, the hamburger menu and the tabs, as a player uses them on the device.
using System.Linq;
using VirtualTradeServer;
using Xunit;

namespace VirtualTrade.Tests {
    /// <summary>
    /// Each test logs in and works the main page's tabs and hamburger menu, checking the WebView
    /// URLs shown on screen against the members' accounts, keys and gold in Server.State.
    /// </summary>
    public class MainPageJobsTests : DeviceTest {
        /// <summary>
        /// Builds the screen line a WebView prints for a page under the server: Url(page) gives
        /// "WebView url " + BaseUrl + page + a newline, and that trailing newline makes accountId=1
        /// match only the whole value, not accountId=10 or 20.
        /// </summary>
        string Url(string page) => "WebView url " + Server.BaseUrl + page + "\n";

        /// <summary>
        /// The account tab's first visit shows a two-image guide; each tap on fLeadingImage moves
        /// past one image.
        /// </summary>
        void CloseAccountGuide() {
            Phone.Tap("fLeadingImage");
            Phone.Tap("fLeadingImage");
        }

        [Fact]
        public void J7_AccountTabShowsFirstAccountOrCreateView() {
            LogIn();
            // Single() also checks that this login issued exactly one access token.
            string token = Server.State.AccessTokens.Keys.Single();
            // The first account page is loaded through the access-token login handler, which
            // carries the token and redirects to Account.aspx for account 1.
            Assert.Contains(Url("datasite/Ashx/AccessTokenLogin/AccessTokenLogin.ashx?action=login&accesstoken=" + token
                + "&redirect=" + Server.BaseUrl + "MobileVT/Account.aspx?accountId=1"), Phone.Screen());
            Assert.Contains("fAccountTypeText \"股票\"", Phone.Screen());
            Assert.Contains("fAccountName \"股票帳戶1\"", Phone.Screen());
            Assert.DoesNotContain("CreateAccountView", Phone.Screen());

            LogIn("player3"); // no account yet
            CloseAccountGuide();
            Assert.Contains("fGeneralTitle \"我的帳戶\"", Phone.Screen());
            Assert.Contains("CreateAccountView", Phone.Screen());
            Assert.Contains("Button \"創建帳戶\"", Phone.Screen());
            Server.State.FindMember("player3").Accounts.Add(new InvestAccount { Id = 20, Name = "股票帳戶1" }); // opened on another phone meanwhile
            Phone.Tap("創建帳戶");
            Phone.Tap("確定"); // the new account, the list's last, is shown
            Phone.Tap("排行榜");
            Phone.Tap("帳戶"); // back by its tab: the menu's first account, the one it marks
            // The tab shows the first account in the list, the one with Id 20 added on the server,
            // not the one the tap just created.
            Assert.Contains(Url("MobileVT/Account.aspx?accountId=20"), Phone.Screen());
            Assert.Contains("fAccountName \"股票帳戶1\"", Phone.Screen());
        }

        [Fact]
        public void J8_CreateAccount() {
            LogIn("player3");
            CloseAccountGuide();
            // Picking the 期權 type makes the new account an FO account, as IsFoAccount checks
            // below.
            Phone.Tap("期權");
            Phone.Tap("創建帳戶");
            Assert.Contains("\"創建成功\"", Phone.Screen());
            Phone.Tap("確定");
            // Single(): player3 had no account before, so exactly one was created.
            var created = Server.State.FindMember("player3").Accounts.Single();
            Assert.True(created.IsFoAccount);
            Assert.Contains(Url("MobileVT/Account.aspx?accountId=" + created.Id), Phone.Screen());
            Assert.Contains("fAccountTypeText \"期權\"", Phone.Screen());
            Assert.Contains("fAccountName \"期權帳戶1\"", Phone.Screen());
            Assert.DoesNotContain("CreateAccountView", Phone.Screen());

            LogIn("player4"); // five accounts: the limit, though keys are left
            Phone.Tap("btn_list");
            Phone.Tap("MyInvestmentAccountView > btn_add");
            Phone.Tap("使用開戶金鑰匙");
            Phone.Tap("創建帳戶");
            Assert.Contains("\"投資帳戶已達上限\"", Phone.Screen());
            Phone.Tap("確定");
            var player4 = Server.State.FindMember("player4");
            // The refused create leaves five accounts and both keys unused.
            Assert.Equal((5, 2), (player4.Accounts.Count, player4.Keys));

            player4.Accounts.RemoveAt(4); // a free place, but the last key is used up on another phone meanwhile
            Phone.Tap("MyInvestmentAccountView > btn_add");
            Phone.Tap("使用開戶金鑰匙");
            // Keys drop to zero after the use-key view is open but before confirming, so the
            // create call meets a server with no key left.
            player4.Keys = 0;
            Phone.Tap("創建帳戶");
            Assert.Contains("\"沒有開戶金鑰或取得開戶金鑰異常\"", Phone.Screen());
            // The failed create adds nothing: the count stays at the four left after RemoveAt.
            Assert.Equal(4, player4.Accounts.Count);
        }

        [Fact]
        public void J9_AddAccountFromMenu() {
            LogIn(); // one account: a free place
            CloseAccountGuide();
            Phone.Tap("btn_list");
            Phone.Tap("MyInvestmentAccountView > btn_add");
            Assert.Contains("Button \"創建帳戶\"", Phone.Screen());
            // fCloseBtn dismisses the create view without making an account.
            Phone.Tap("fCloseBtn");
            Assert.DoesNotContain("CreateAccountView", Phone.Screen());

            LogIn("player2"); // three accounts, no key, 100 gold
            Phone.Tap("btn_list");
            Phone.Tap("MyInvestmentAccountView > btn_add");
            // Cancelling the first offer must not lead on to the key-exchange choice.
            Phone.Tap("取消");
            Assert.DoesNotContain("兌換開戶金鑰匙", Phone.Screen());
            Phone.Tap("MyInvestmentAccountView > btn_add");
            Phone.Tap("兌換開戶金鑰匙");
            // With 100 gold the exchange is refused with the not-enough-gold view.
            Assert.Contains("CreateAccountNoGoldView", Phone.Screen());
            Assert.Contains("購物金餘額不足", Phone.Screen());
            Phone.Tap("確定");
            Assert.DoesNotContain("CreateAccountNoGoldView", Phone.Screen());
            var player2 = Server.State.FindMember("player2");
            Assert.Equal((100, 0), (player2.Bonus, player2.Keys));

            // 1000 gold is enough: the exchange below takes Bonus from 1000 to 700 and Keys from 0
            // to 1.
            player2.Bonus = 1000;
            Phone.Tap("MyInvestmentAccountView > btn_add");
            Phone.Tap("兌換開戶金鑰匙"); // buys a key, then offers to use it
            Assert.Equal((700, 1), (player2.Bonus, player2.Keys));
            // Cancelling the offer to use the bought key keeps the key.
            Phone.Tap("取消");
            Assert.DoesNotContain("使用開戶金鑰匙", Phone.Screen());
            Phone.Tap("MyInvestmentAccountView > btn_add"); // a key now: straight to using it
            Phone.Tap("使用開戶金鑰匙");
            Phone.Tap("創建帳戶");
            Assert.Contains("\"創建成功\"", Phone.Screen());
            Phone.Tap("確定");
            // Creating used the key, 1 to 0, without touching the gold, and the new fourth account
            // is the one shown.
            Assert.Equal((4, 0, 700), (player2.Accounts.Count, player2.Keys, player2.Bonus));
            Assert.Contains(Url("MobileVT/Account.aspx?accountId=" + player2.Accounts.Last().Id), Phone.Screen());
            Assert.Contains("fAccountName \"股票帳戶4\"", Phone.Screen());
        }

        [Fact]
        public void J10_HamburgerMenu() {
            LogIn("player2");
            CloseAccountGuide();
            Server.State.Arenas[0].Members.Add(2); // joined an arena since: the menu shows it
            Phone.Tap("btn_list");
            // One screen dump is kept so the menu's header and arena list are checked on the same
            // frame.
            string menu = Phone.Screen();
            Assert.Contains("fHeadIcon source " + Server.BaseUrl + "Images/Head/default.png", menu);
            Assert.Contains("fUserName \"韭菜阿華\"", menu);
            Assert.Contains("\"新手競技場\"", menu);
            // Choosing an account in the menu closes the menu and shows that account; 期權帳戶2 has Id
            // 3.
            Phone.Tap("期權帳戶2");
            Assert.DoesNotContain("HamburgerMenuView", Phone.Screen());
            Assert.Contains(Url("MobileVT/Account.aspx?accountId=3"), Phone.Screen());
            Assert.Contains("fAccountTypeText \"期權\"", Phone.Screen());
            Assert.Contains("fAccountName \"期權帳戶2\"", Phone.Screen());

            Phone.Tap("btn_list");
            Phone.Tap("新手競技場"); // the row's left part: the performance page
            Assert.Contains(Url("MobileVT/GameAccount.aspx?gameId=1"), Phone.Screen());
            // The performance page's guide is closed by its button so the menu button can be
            // reached again.
            Phone.Tap("LeadingView > Button");
            Phone.Tap("btn_list");
            Phone.Tap("ben_more_s"); // its right part: the arena's details
            Assert.Contains(Url("MobileVT/GroupInfo.aspx?gameId=1"), Phone.Screen());

            Phone.Tap("btn_list");
            Phone.Tap("我的投資帳戶"); // the menu's first account
            Assert.Contains("AccountPageView", Phone.Screen());
            // Id 3 again: the menu's first account is the same 期權帳戶2 picked above.
            Assert.Contains(Url("MobileVT/Account.aspx?accountId=3"), Phone.Screen());
            Assert.Contains("fAccountName \"期權帳戶2\"", Phone.Screen());

            Phone.Tap("btn_list");
            // The add button in the arena section opens the arena tab with its game list.
            Phone.Tap("MyArenaView > btn_add");
            Assert.Contains("ArenaPageView", Phone.Screen());
            Assert.Contains(Url("MobileVT/game.aspx"), Phone.Screen());
            Phone.Tap("btn_list");
            Phone.Tap("@300,300"); // the dimmed mask beside the menu
            Assert.DoesNotContain("HamburgerMenuView", Phone.Screen());
        }

        [Fact]
        public void J11_TabsAndFirstVisitGuides() {
            LogIn();
            // The account tab opens with the stock guide image.
            Assert.Contains("fLeadingImage source bg_stock", Phone.Screen());
            CloseAccountGuide();
            Assert.DoesNotContain("LeadingView", Phone.Screen());
            Phone.Tap("競技場");
            Assert.Contains(Url("MobileVT/game.aspx"), Phone.Screen());
            Assert.Contains("fLeadingImage source bg_arean", Phone.Screen());
            // The chosen tab's icon switches to its _org variant while the others keep the plain
            // one; the newline after btn_account checks it is the plain icon and not
            // btn_account_org.
            Assert.Contains("fIcon source btn_arean_org", Phone.Screen());
            Assert.Contains("fIcon source btn_account\n", Phone.Screen());
            Phone.Tap("LeadingView > Button"); // its confirm button
            Phone.Tap("排行榜");
            Assert.Contains(Url("MobileVT/RankingBoard.aspx"), Phone.Screen());
            Assert.Contains("fIcon source btn_rank_org", Phone.Screen());
            Phone.Tap("討論區");
            Assert.Contains("ForumPageView", Phone.Screen());
            Assert.Contains("fIcon source btn_chat_org", Phone.Screen());
            // The forum tab is a native view, so no WebView may be on screen.
            Assert.DoesNotContain("WebView", Phone.Screen());
            Phone.Tap("更多");
            Assert.Contains("MorePageView", Phone.Screen());
            Assert.Contains("fIcon source btn_more_org", Phone.Screen());

            LogIn(); // a restart: the guides closed before stay closed
            Assert.DoesNotContain("LeadingView", Phone.Screen());
            Phone.Tap("競技場");
            Assert.Contains(Url("MobileVT/game.aspx"), Phone.Screen());
            Assert.DoesNotContain("LeadingView", Phone.Screen());
        }
    }
}
