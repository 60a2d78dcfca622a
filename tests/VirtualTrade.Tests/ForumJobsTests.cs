// Jobs J12-J17: the forum tab (popular list, my inventory, ask bar, likes, replies, individual stock page), as a player uses it on the device.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using VirtualTradeServer;
using Xunit;

namespace VirtualTrade.Tests {
    /// <summary>
    /// xUnit makes a new instance for each test, so each one starts from a fresh device and server
    /// (through DeviceTest); changes a test makes to Server.State or to article likes stay within
    /// that test.
    /// </summary>
    public class ForumJobsTests : DeviceTest {
        /// <summary>
        /// Post finds the entry by this text, so a change to the app's placeholder has to be made
        /// here as well.
        /// </summary>
        const string Input = "不會操盤，至少可以說點話～"; // the input view's placeholder

        /// <summary>
        /// Logs in, taps fLeadingImage twice, then taps the forum tab by its label text.
        /// </summary>
        void OpenForum() {
            LogIn();
            Phone.Tap("fLeadingImage");
            Phone.Tap("fLeadingImage");
            Phone.Tap("討論區");
        }

        /// <summary>
        /// Types into the entry found by its placeholder and taps the send image; the tests then
        /// read what was sent as the last row of Server.State.Articles.
        /// </summary>
        void Post(string text) {
            Phone.Type(Input, text);
            Phone.Tap("fSendImage");
        }

        /// <summary>
        /// Single throws when no article, or more than one, has the id.
        /// </summary>
        Article Find(long id) => Server.State.Articles.Single(a => a.ArticleId == id);

        /// <summary>
        /// Counts places in the screen dump where a label showing count is followed, past
        /// whitespace only, by the liked icon; for example, Liked(2) is 1 when exactly one article
        /// shows "2" next to btn_like_org.
        /// </summary>
        int Liked(int count) => Regex.Matches(Phone.Screen(), $"Label \"{count}\"\\s+Image source btn_like_org").Count; // a count, then the liked icon

        [Fact]
        public void J12_PopularListShowsSingleStockArticlesAndOlderOnScroll() {
            // Creation times are set relative to now, in seconds, so the relative-time labels can
            // be checked: 300 s gives 5分鐘前 and 7200 s gives 2小時前.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Server.State.Articles.Add(new Article { ArticleId = 20, MemberPk = 4, Stocks = { "2317" }, Content = "鴻海兩小時前", CreateTime = now - 7200 });
            Server.State.Articles.Add(new Article { ArticleId = 21, MemberPk = 3, Stocks = { "2454" }, Content = "聯發科五分鐘前", CreateTime = now - 300 });
            Server.State.Articles.Add(new Article { ArticleId = 22, MemberPk = 2, Stocks = { "2330" }, Content = "台積電剛剛", CreateTime = now - 5 });
            OpenForum();
            string screen = Phone.Screen();
            Assert.Contains("CachedImage source " + Server.BaseUrl + "Images/Head/default.png", screen);
            Assert.Contains("ExtendedLabel \"台積電\"", screen);
            Assert.Contains("Label \"韭菜阿華\"", screen);
            // Only the suffix is checked, because article 22 is 5 s old when added and the seconds
            // shown depend on how long login and loading take.
            Assert.Contains("秒鐘前\"", screen);
            Assert.Contains("Label \"5分鐘前\"", screen);
            Assert.Contains("Label \"2小時前\"", screen);
            Assert.Contains("天前\"", screen);
            Assert.Contains("Label \"台積電剛剛\"", screen);
            Assert.DoesNotContain("鴻海電動車題材再度發酵。", screen); // older: not fetched yet

            Phone.Scroll("fPopularList > fScrollView");
            Phone.Scroll("fPopularList > fScrollView"); // on to the older ones
            screen = Phone.Screen();
            Assert.Contains("鴻海電動車題材再度發酵。", screen);
            Assert.Equal(1, Liked(2)); // 0050's two likes, one of them the player's
            Assert.DoesNotContain("大盤今天量縮整理。", screen); // no stock
            Assert.DoesNotContain("半導體雙雄今天一起漲。", screen); // two stocks
        }

        [Fact]
        public void J13_MyInventoryListsPicksAndPosts() {
            OpenForum();
            // Switches to the player's inventory view, which opens on 2330 here and lists only
            // that stock's articles.
            Phone.Tap("fMyInventoryBtn");
            Assert.Contains("fStockInfoLabel \"台積電(2330)\"", Phone.Screen());
            Assert.Contains("台積電外資連三買。", Phone.Screen());
            Assert.DoesNotContain("鴻海拉回找買點。", Phone.Screen());

            Phone.Tap("fStockInfoLabel"); // the pull-down
            Assert.Contains("fInventoryNameKey \"鴻海(2317)\"", Phone.Screen());
            // Taps a pull-down item by its text; the view then shows that stock in fStockInfoLabel
            // and only that stock's articles.
            Phone.Tap("鴻海(2317)");
            Assert.Contains("fStockInfoLabel \"鴻海(2317)\"", Phone.Screen());
            Assert.Contains("鴻海拉回找買點。", Phone.Screen());
            Assert.DoesNotContain("台積電外資連三買。", Phone.Screen());

            Post("鴻海明天漲停");
            var posted = Server.State.Articles.Last();
            // The post belongs to member 1, the player logged in by LogIn, and is tagged with the
            // stock chosen in the pull-down, 2317, not the one first shown.
            Assert.Equal(("鴻海明天漲停", 1, "2317"), (posted.Content, posted.MemberPk, posted.Stocks.Single()));
            string screen = Phone.Screen();
            // The new post appears above the older one, so its text comes earlier in the dump.
            Assert.True(screen.IndexOf("鴻海明天漲停") < screen.IndexOf("鴻海拉回找買點。"));
            Assert.Contains("Label \"0秒鐘前\"", screen);

            Server.State.FindMember("player1").Inventory.Clear(); // sold out: the forum shows the "no inventory" view
            // The test switches to the account tab and back before the forum shows the emptied
            // inventory.
            Phone.Tap("帳戶");
            Phone.Tap("討論區");
            Assert.Contains("您目前沒有庫存，先去帳戶買進股票吧！", Phone.Screen());
            // The button in the "no inventory" view leads to the account page, and the forum view
            // is no longer on screen.
            Phone.Tap("新增庫存");
            Assert.Contains("AccountPageView", Phone.Screen());
            Assert.DoesNotContain("ForumPageView", Phone.Screen());
        }

        [Fact]
        public void J14_AskStockTendency() {
            OpenForum();
            Phone.Tap("fMyInventoryBtn");
            // The count for 2330 starts at 12 in the seed data. A tap adds one and changes the
            // button text; a second tap on the same day leaves the count at 13.
            Assert.Contains("fMemberCount \"12人跪求分享本週運勢！\"", Phone.Screen());
            Assert.Contains("fAskBtn \"我也想求\"", Phone.Screen());
            Phone.Tap("fAskBtn");
            Assert.Contains("fMemberCount \"13人跪求分享本週運勢！\"", Phone.Screen());
            Assert.Contains("fAskBtn \"今日已求\"", Phone.Screen());
            Phone.Tap("fAskBtn"); // asked today: nothing more
            Assert.Contains("fMemberCount \"13人跪求分享本週運勢！\"", Phone.Screen());
            // Both the stock's AskCount and the single Ask row for member 1 show that the second
            // tap sent nothing to the server.
            Assert.Equal(13, Server.State.Stocks.Single(s => s.Key == "2330").AskCount);
            Assert.Single(Server.State.Asks, a => a.MemberPk == 1 && a.StockKey == "2330");
        }

        [Fact]
        public void J15_LikeAnArticleAndAReply() {
            Find(6).LikedBy.Remove(1); // the bottom article of the first page: not liked yet
            OpenForum();
            // After the tap, the server records member 1 and the screen shows a count of 2 with
            // the liked icon.
            Phone.Tap("ForumListViewCell > btn_like");
            Assert.Contains(1, Find(6).LikedBy);
            Assert.Equal(1, Liked(2));
            // The like is removed on the server only, so the screen still shows the liked icon for
            // the next tap.
            Find(6).LikedBy.Remove(1);
            Phone.Tap("ForumListViewCell > btn_like_org"); // liked: a second tap sends nothing
            Assert.DoesNotContain(1, Find(6).LikedBy);

            Phone.Scroll("fPopularList > fScrollView");
            Phone.Scroll("fPopularList > fScrollView"); // on to the older ones
            Phone.Tap("btn_messenger_org"); // article 1 and its replies 13 (liked) and 14
            Assert.Equal(1, Liked(1));
            // Liking reply 14 makes a second count of 1 with the liked icon appear next to reply
            // 13's.
            Phone.Tap("ReplyListViewCell > btn_like");
            Assert.Contains(1, Find(14).LikedBy);
            Assert.Equal(2, Liked(1));
            Find(14).LikedBy.Remove(1);
            Phone.Tap("ReplyListViewCell > btn_like_org");
            Assert.DoesNotContain(1, Find(14).LikedBy);
        }

        [Fact]
        public void J16_RepliesOpenPostAndBack() {
            OpenForum();
            Phone.Scroll("fPopularList > fScrollView");
            Phone.Scroll("fPopularList > fScrollView"); // on to the older ones
            Phone.Tap("btn_messenger_org");
            string screen = Phone.Screen();
            Assert.Contains("ForumReplyPage", screen);
            Assert.Contains("台積電法說會後，下半年展望樂觀。", screen);
            // Replies are listed in the order asserted here.
            Assert.True(screen.IndexOf("同意，長線看好。") < screen.IndexOf("短線先觀望。"));

            Post("我也加碼了");
            var reply = Server.State.Articles.Last();
            // A reply is an Article whose ParentId is the opened article's id; the literal is 1L
            // so the tuple compares with the long ParentId.
            Assert.Equal(("我也加碼了", 1L, 1), (reply.Content, reply.ParentId, reply.MemberPk));
            // Unlike posts in the list, a new reply goes below the earlier ones.
            Assert.True(Phone.Screen().IndexOf("短線先觀望。") < Phone.Screen().IndexOf("我也加碼了"));

            Phone.Tap("btn_back");
            Assert.Contains("ForumPageView", Phone.Screen());
            Assert.Contains("台積電法說會後，下半年展望樂觀。", Phone.Screen()); // still scrolled: not reloaded
        }

        [Fact]
        public void J17_IndividualStockPage() {
            OpenForum();
            // Tapping a stock name opens that stock's own page, whose ask count is 0 in the seed
            // data.
            Phone.Tap("中華電");
            string screen = Phone.Screen();
            Assert.Contains("fTitle \"中華電(2412)\"", screen);
            Assert.Contains("fMemberCount \"0人跪求分享本週運勢！\"", screen);
            Assert.Contains("fAskBtn \"我也想求\"", screen);
            Assert.Contains("中華電殖利率穩定，適合存股。", screen);
            Assert.DoesNotContain("台積電外資連三買。", screen);

            Post("中華電穩穩領息");
            var posted = Server.State.Articles.Last();
            // A post made on a stock's page is tagged with that stock without any pull-down
            // choice.
            Assert.Equal(("中華電穩穩領息", "2412"), (posted.Content, posted.Stocks.Single()));
            screen = Phone.Screen();
            Assert.True(screen.IndexOf("中華電穩穩領息") < screen.IndexOf("中華電殖利率穩定，適合存股。"));
        }
    }
}
