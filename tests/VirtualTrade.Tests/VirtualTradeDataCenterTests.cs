// VirtualTradeDataCenter (accounts, keys, forum lists) through the app's own calls against the server stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MobileFrontend.BaseComponent;
using MobileFrontend.Module;
using MobileFrontend.Screen.Login;
using VirtualTrade.Module;
using VirtualTrade.Module.VariableClass;
using VirtualTrade.Screen.Main.CreateAccount;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace VirtualTrade.Tests {
    /// <summary>
    /// Each test logs in as one of the server's players, calls a VirtualTradeDataCenter method on
    /// the main thread and checks both the client lists and the member's state on the server.
    /// </summary>
    public class VirtualTradeDataCenterTests : ServerTest {
        /// <summary>
        /// Host layout passed to every data-center call; any dialog or view a call shows is added
        /// here, so an empty Children means nothing was shown.
        /// </summary>
        readonly RelativeLayout fLayout = new RelativeLayout();

        /// <summary>
        /// Resets the main thread and sets a new Application, then points the cached server URL at
        /// this test's server before login and the data center are initialised.
        /// </summary>
        public VirtualTradeDataCenterTests() {
            Platform.Reset();
            PropertiesController.Application = new Application();
            UserCacheData.ServerUrl = Server.BaseUrl;
            LoginMethod.InitialData(AppId.VirtualTrade, fLayout, null, null);
            VirtualTradeDataCenter.InitHamburgerData();
            VirtualTradeDataCenter.InitForumData();
        }

        /// <summary>
        /// Logging in again with another account switches the user within one test; every player
        /// uses the same password.
        /// </summary>
        void Login(string account) => Run(() => LoginMethod.Login(account, "abc123", false));

        /// <summary>
        /// Reads the server's record of the logged-in account, so asserts see what the server
        /// stored rather than the client's copy.
        /// </summary>
        VirtualTradeServer.Member Me => Server.State.FindMember(UserDefault.GetInstance().Account);

        // The texts of the labels under e, in tree order (a confirm dialog: its title, then its message).
        static IEnumerable<string> Texts(Element e) =>
            (e is Label l ? new[] { l.Text } : new string[0]).Concat(e.LogicalChildren.SelectMany(Texts));

        [Fact]
        public void AccountListComesFromTheServerAndFillsTheFreeSlots() {
            Login("player3");
            // player3 has no accounts, so the list is empty yet the refresh still succeeds and
            // free slots remain.
            Assert.True(Run(() => VirtualTradeDataCenter.RefreshAccountList(fLayout)));
            Assert.Empty(VirtualTradeDataCenter.AccountList);
            Assert.True(VirtualTradeDataCenter.IsAccountHasFree());

            Login("player2");
            Assert.True(Run(() => VirtualTradeDataCenter.RefreshAccountList(fLayout)));
            // Names and order come from the server; the second entry is the option account with id
            // 3.
            Assert.Equal(new[] { "股票帳戶1", "期權帳戶2", "股票帳戶3" }, VirtualTradeDataCenter.AccountList.Select(a => a.Name));
            Assert.Equal(InvestmentAccountType.Option, VirtualTradeDataCenter.AccountList[1].AccountType);
            Assert.EndsWith("accountId=3", VirtualTradeDataCenter.AccountList[1].AccountUrl);
            Assert.False(VirtualTradeDataCenter.IsAccountHasFree());
            // A successful refresh adds no view to the layout.
            Assert.Empty(fLayout.Children);

            Login("player3"); // cancelled in flight, as the main page does when it goes: the answer is dropped
            // The token is cancelled after the request has started but before it is awaited; the
            // refresh returns false and the list keeps player2's three accounts.
            Assert.False(Run(() => {
                Task<bool> refresh = VirtualTradeDataCenter.RefreshAccountList(fLayout);
                VirtualTradeDataCenter.CancelTokenSource();
                return refresh;
            }));
            Assert.Equal(3, VirtualTradeDataCenter.AccountList.Count);
        }

        [Fact]
        public void KeysCountIsThePlayersKeys() {
            Login("player4");
            Assert.True(Run(() => VirtualTradeDataCenter.RefreshKeysCount(fLayout)));
            Assert.Equal(2, VirtualTradeDataCenter.KeysCount);
        }

        [Fact]
        public void BuyKeyCardSpendsGoldOrShowsTheNoGoldView() {
            Login("player3"); // 500 gold, 1 key; a key costs 300
            // 500 − 300 leaves 200 gold and the keys go from 1 to 2, with no view shown.
            Assert.True(Run(() => VirtualTradeDataCenter.BuyKeyCard(fLayout)));
            Assert.Equal((200, 2), (Me.Bonus, Me.Keys));
            Assert.Empty(fLayout.Children);

            // 200 gold is below the 300 price, so nothing changes on the server and exactly one
            // no-gold view is added.
            Assert.False(Run(() => VirtualTradeDataCenter.BuyKeyCard(fLayout)));
            Assert.Equal((200, 2), (Me.Bonus, Me.Keys));
            Assert.IsType<CreateAccountNoGoldView>(Assert.Single(fLayout.Children));
        }

        [Fact]
        public void CreateAccountConfirmsOrSaysTheLimitIsReached() {
            Login("player3");
            // Success shows one confirm dialog, whose title and message are read in tree order by
            // Texts.
            Assert.True(Run(() => VirtualTradeDataCenter.CreateAccount(fLayout, InvestmentAccountType.Option)));
            Assert.Equal(new[] { "創建成功", "已成功創建一個投資帳戶!" }, Texts(Assert.Single(fLayout.Children)));
            var account = Assert.Single(Me.Accounts);
            Assert.True(account.IsFoAccount);
            Assert.Equal(1, Me.Keys); // a free slot spends no key

            // Cleared so the next Assert.Single sees only the dialog from the second call.
            fLayout.Children.Clear();
            Login("player4"); // 5 accounts, the most there can be
            // At the limit the call returns false, shows an error dialog and the server still
            // holds five accounts.
            Assert.False(Run(() => VirtualTradeDataCenter.CreateAccount(fLayout, InvestmentAccountType.Stock)));
            Assert.Equal(new[] { "錯誤訊息", "投資帳戶已達上限" }, Texts(Assert.Single(fLayout.Children)));
            Assert.Equal(5, Me.Accounts.Count);
        }

        [Fact]
        public void PopularListKeepsOnlySingleStockArticles() {
            Login("player1");
            Assert.True(Run(() => VirtualTradeDataCenter.RefreshPopularArticleList(fLayout, ForumPopularArticleType.Popular, null, 0, 20)));
            // Article 3 has two stocks, article 4 none; replies (13, 14) are not in the list.
            Assert.Equal(new long[] { 12, 11, 10, 9, 8, 7, 6, 5, 2, 1 }, VirtualTradeDataCenter.PopularArticleList.Select(a => a.ArticleId));
        }

        [Fact]
        public void StockArticlesGetTheAskedStock() {
            Login("player1");
            // The stock id is the key into CommKey2ArticleList.
            Assert.True(Run(() => VirtualTradeDataCenter.RefreshStockArticleList(fLayout, "2454", "聯發科", 0, 20)));
            var articles = VirtualTradeDataCenter.CommKey2ArticleList["2454"];
            // Article 3 is tagged 2330 first; the list of 2454 still names 2454.
            Assert.Equal(new long[] { 11, 5, 3 }, articles.Select(a => a.ArticleId));
            Assert.All(articles, a => Assert.Equal(("2454", "聯發科"), (a.StockId, a.StockName)));
        }
    }
}
