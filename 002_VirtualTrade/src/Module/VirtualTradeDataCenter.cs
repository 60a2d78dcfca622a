/*
 * Keeps app-wide cached state for the virtual-trade side menu and the stock forum, and wraps each
 * server request that fills or changes it. Every public async method follows one path: it stores a
 * fresh CancellationTokenSource under its own key in a shared dictionary, runs the blocking
 * request on the thread pool, and drops the result if that source was cancelled. Failures become
 * dialogs added to the caller's layout; otherwise the result is written into a static property or
 * returned. InitHamburgerData and InitForumData must run before their methods, because they create
 * both the caches and the dictionary keys; CancelTokenSource cancels every pending call at once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MobileFrontend.Module;
using MobileFrontend.Module.DataService;
using MobileFrontend.Module.DataService.VariableClass;
using MobileFrontend.Screen.ConfirmView;
using MobileFrontend.Screen.Login;
using MobileFrontend.Visual;
using VirtualTrade.Module.VariableClass;
using VirtualTrade.Screen.Main.CreateAccount;
using VirtualTrade.Screen.SharingView;
using Xamarin.Forms;

namespace VirtualTrade.Module
{
  public static class VirtualTradeDataCenter
  {
    /// <summary>
    /// Passed as the application id in every request this class makes.
    /// </summary>
    private static readonly AppId fNowAppId = AppId.VirtualTrade;

    /// <summary>
    /// Limit used by IsAccountHasFree: a user with fewer accounts than this still has a free slot.
    /// </summary>
    public const int FREE_ACCOUNT_COUNT = 3;

    public const string MY_ARENA_URL = "MobileVT/game.aspx";

    public const string ADD_MY_ARENA_URL = "";

    /// <summary>
    /// Contains a {0} format placeholder, so it has to be formatted before use, unlike
    /// MY_ARENA_URL, which has none.
    /// </summary>
    public const string LEADERBOARD_URL = "{0}MobileVT/RankingBoard.aspx";

    /// <summary>
    /// Maps each request method's name to the token source of its latest call. Keys are added only
    /// by the two Init methods. The indexer read at the top of each request throws
    /// KeyNotFoundException if the matching Init has not run. Every method reads and replaces its
    /// entry before its first await.
    /// </summary>
    private static Dictionary<string, CancellationTokenSource> fMethod2Token = new Dictionary<string, CancellationTokenSource>();
    #region 漢堡選單

    public static int ShoppingGold { get; private set; }

    public static int KeysCount { get; private set; }

    public static List<AccountData> AccountList { get; private set; }

    public static List<GameData> GameList { get; private set; }

    /// <summary>
    /// Returns false when the list was never initialized; otherwise compares the count with
    /// FREE_ACCOUNT_COUNT. With 2 accounts, 2 &lt; 3 gives true; with 3 it gives false.
    /// </summary>
    public static bool IsAccountHasFree()
    {
      if(AccountList == null)
      {
        return false;
      }

      return AccountList.Count < FREE_ACCOUNT_COUNT;
    }

    /// <summary>
    /// Resets the menu caches to zero and empty lists and registers a token source for each of the
    /// seven menu requests. Calling it again replaces the stored sources without cancelling the old
    /// ones, so calls already pending can no longer be reached by CancelTokenSource.
    /// </summary>
    public static void InitHamburgerData()
    {
      ShoppingGold = 0;
      KeysCount = 0;
      AccountList = new List<AccountData>();
      GameList = new List<GameData>();

      fMethod2Token["GetLoginUrl"] = new CancellationTokenSource();
      fMethod2Token["RefreshAccountList"] = new CancellationTokenSource();
      fMethod2Token["RefreshGameList"] = new CancellationTokenSource();
      fMethod2Token["RefreshKeysCount"] = new CancellationTokenSource();
      fMethod2Token["RefreshShoppingGold"] = new CancellationTokenSource();
      fMethod2Token["BuyKeyCard"] = new CancellationTokenSource();
      fMethod2Token["CreateAccount"] = new CancellationTokenSource();
    }

    /// <summary>
    /// Cancels the latest source of every registered request, menu and forum alike. When an awaited
    /// request returns, its method sees IsCancellationRequested and returns false, empty or null
    /// without updating caches or showing dialogs. The sources stay in the dictionary until each
    /// request replaces its own on the next call.
    /// </summary>
    public static void CancelTokenSource()
    {
      foreach(KeyValuePair<string, CancellationTokenSource> o in fMethod2Token)
      {
        o.Value.Cancel();
      }
    }

    /// <summary>
    /// Fetches an access token for this app, then builds the virtual-trade login URL from it and
    /// the redirect target. Returns string.Empty on cancel or failure, so callers must check for
    /// empty before navigating.
    /// </summary>
    public static async Task<string> GetLoginUrl(RelativeLayout mainLayout, string redirect)
    {
      CancellationTokenSource tokenSource = fMethod2Token["GetLoginUrl"];
      // Storing the new source before the request starts lets CancelTokenSource reach this call
      // while it is pending. The lambda captures this local, so a later call replacing the entry
      // does not change this call's token.
      fMethod2Token["GetLoginUrl"] = tokenSource = new CancellationTokenSource();

      GetAccessTokenResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.GetAccessToken(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          fNowAppId, tokenSource.Token);
      });
      // Checked after the await, so a cancel that arrives while the request runs still suppresses
      // both the result and any error dialog.
      if(tokenSource.IsCancellationRequested)
      {
        return string.Empty;
      }

      // Failures go to the shared handler, which may send the user back to login or show a dialog.
      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return string.Empty;
      }

      return VirtualTradeRequestMethod.GetVTLoginUrl(UserCacheData.ServerUrl, response.AccessToken, redirect);
    }

    /// <summary>
    /// Replaces AccountList with the server's list and returns true. On cancel or error, the
    /// previous list is kept and false is returned.
    /// </summary>
    public static async Task<bool> RefreshAccountList(RelativeLayout mainLayout)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshAccountList"];
      fMethod2Token["RefreshAccountList"] = tokenSource = new CancellationTokenSource();

      GetAccountListResponse response = await Task.Run(() =>
      {
        return VirtualTradeRequestMethod.GetAccountList(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          fNowAppId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        // Response code 2 gets its own message saying the account list could not be fetched. Other
        // codes fall through to responseErrorProcess, which shows the raw code.
        if(response.ResponseCode == 2)
        {
          createConfirmView(mainLayout, "錯誤訊息", "無法取得投資帳戶列表");
        }
        else
        {
          responseErrorProcess(mainLayout, response);
        }
        return false;
      }

      // Assigned as received. If this is null, IsAccountHasFree reports no free slot.
      AccountList = response.AccountList;

      return true;
    }

    /// <summary>
    /// Same flow as RefreshAccountList but fills GameList; code 2 shows a message about the arena
    /// list.
    /// </summary>
    public static async Task<bool> RefreshGameList(RelativeLayout mainLayout)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshGameList"];
      fMethod2Token["RefreshGameList"] = tokenSource = new CancellationTokenSource();

      GetGameListResponse response = await Task.Run(() =>
      {
        return VirtualTradeRequestMethod.GetGameList(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), UserCacheData.AuthToken, 
          fNowAppId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        if(response.ResponseCode == 2)
        {
          createConfirmView(mainLayout, "錯誤訊息", "無法取得競技場列表");
        }
        else
        {
          responseErrorProcess(mainLayout, response);
        }
        return false;
      }

      GameList = response.GameList;

      return true;
    }

    /// <summary>
    /// Same flow, storing the key count in KeysCount; code 2 shows its own message.
    /// </summary>
    public static async Task<bool> RefreshKeysCount(RelativeLayout mainLayout)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshKeysCount"];
      fMethod2Token["RefreshKeysCount"] = tokenSource = new CancellationTokenSource();

      GetKeysCountResponse response = await Task.Run(() =>
      {
        return VirtualTradeRequestMethod.GetKeysCount(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          fNowAppId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        if(response.ResponseCode == 2)
        {
          createConfirmView(mainLayout, "錯誤訊息", "無法開戶金鑰匙數量");
        }
        else
        {
          responseErrorProcess(mainLayout, response);
        }
        return false;
      }

      // A negative count is rejected without any dialog. KeysCount keeps its old value, and the
      // caller gets false, just as for a failed request.
      if(response.Count < 0)
      {
        return false;
      }

      KeysCount = response.Count;

      return true;
    }

    /// <summary>
    /// Fetches the member bonus and stores it as ShoppingGold; the previous value is kept on cancel
    /// or error.
    /// </summary>
    public static async Task<bool> RefreshShoppingGold(RelativeLayout mainLayout)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshShoppingGold"];
      fMethod2Token["RefreshShoppingGold"] = tokenSource = new CancellationTokenSource();

      GetMemberBonusResponse response = await Task.Run(() =>
      {
        // When LoginMethod.IsFbLogin() is true, the stored email is sent as the account; otherwise
        // the stored account name is sent. This is resolved inside the background task.
        string account = LoginMethod.IsFbLogin() ? UserDefault.GetInstance().Email : UserDefault.GetInstance().Account;
        return MobileSharedMethod.GetMemberBonus(UserCacheData.ServerUrl, account, fNowAppId,
          UserCacheData.Guid.ToString(), UserCacheData.AuthToken, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return false;
      }

      ShoppingGold = response.Bonus;

      return true;
    }

    /// <summary>
    /// Returns true on success but updates neither KeysCount nor ShoppingGold, so a caller showing
    /// them has to refresh them itself.
    /// </summary>
    public static async Task<bool> BuyKeyCard(RelativeLayout mainLayout)
    {
      CancellationTokenSource tokenSource = fMethod2Token["BuyKeyCard"];
      fMethod2Token["BuyKeyCard"] = tokenSource = new CancellationTokenSource();

      BuyKeyCardResponse response = await Task.Run(() =>
      {
        return VirtualTradeRequestMethod.BuyKeyCard(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          fNowAppId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        if(response.ResponseCode == 2)
        {
          createConfirmView(mainLayout, "錯誤訊息", "道具發生錯誤");
        }
        else if(response.ResponseCode == 3)
        {
          // Code 3 adds CreateAccountNoGoldView instead of a text dialog. As with every layout
          // change here, the change goes through InvokeOnMainThread.
          VirtualTradeMethod.InvokeOnMainThread(() =>
          {
            mainLayout.AddChildren(new CreateAccountNoGoldView());
          });
        }
        else
        {
          responseErrorProcess(mainLayout, response);
        }
        return false;
      }

      return true;
    }

    /// <summary>
    /// Creates an investment account of the given type. On success it shows a confirmation dialog
    /// and returns true; AccountList and KeysCount are not refreshed here.
    /// </summary>
    public static async Task<bool> CreateAccount(RelativeLayout mainLayout, InvestmentAccountType investmentAccountType)
    {
      CancellationTokenSource tokenSource = fMethod2Token["CreateAccount"];
      fMethod2Token["CreateAccount"] = tokenSource = new CancellationTokenSource();

      CreateAccountResponse response = await Task.Run(() => 
      {
        return VirtualTradeRequestMethod.CreateAccount(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          fNowAppId, investmentAccountType, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        // Codes 2 and 3 each get a specific message (account limit reached; no account key, or the
        // key lookup failed). Other codes go to the shared handler.
        if(response.ResponseCode == 2)
        {
          createConfirmView(mainLayout, "錯誤訊息", "投資帳戶已達上限");
        }
        else if(response.ResponseCode == 3)
        {
          createConfirmView(mainLayout, "錯誤訊息", "沒有開戶金鑰或取得開戶金鑰異常");
        }
        else
        {
          responseErrorProcess(mainLayout, response);
        }
        return false;
      }

      createConfirmView(mainLayout, "創建成功", "已成功創建一個投資帳戶!");

      return true;
    }

    /// <summary>
    /// Shared handler for failed responses, checked in this order: an auth failure hands off to
    /// AuthFailedReturnLogin, a cancelled task shows nothing, and a lost connection shows one
    /// message. Otherwise it can add up to two dialogs, one for a non-zero ResponseCode and one for
    /// a non-zero Error.Code. For example, ResponseCode 5 with Error.Code 0 shows a single dialog
    /// with code 5. If both are zero, nothing is shown.
    /// </summary>
    private static void responseErrorProcess(RelativeLayout mainLayout, ServerResponseBase response)
    {
      if(response.IsAuthFailed())
      {
        VirtualTradeMethod.AuthFailedReturnLogin(response);
        return;
      }
      else if(response.IsTaskCanceled())
      {
        return;
      }
      else if(response.IsInternetDisconnected())
      {
        createConfirmView(mainLayout, "錯誤訊息", "網路連線已中斷。");
        return;
      }

      if(response.ResponseCode != 0)
      {
        createConfirmView(mainLayout, "錯誤訊息", $"錯誤碼：{ response.ResponseCode }");
      }

      // Not an else: both checks run, so a response with both codes set stacks two dialogs on the
      // layout.
      if(response.Error.Code != 0)
      {
        createConfirmView(mainLayout, "錯誤訊息", $"錯誤碼：{ response.Error.Code}");
      }
    }

    /// <summary>
    /// Builds a single-button confirm window whose button runs the optional onClickConfirm, then
    /// adds it to mainLayout. The window is created on the calling thread; only the layout change
    /// is marshalled to the main thread. No caller here passes onClickConfirm.
    /// </summary>
    private static void createConfirmView(RelativeLayout mainLayout, string title, string subTitle, Action onClickConfirm = null)
    {
      ConfirmView confirmView = ConfirmViewGenerator.GetOnlyConfirmWindow(title, subTitle, (sender, e) =>
      {
        onClickConfirm?.Invoke();
      });

      VirtualTradeMethod.InvokeOnMainThread(() =>
      {
        mainLayout.AddChildren(confirmView);
      });
    }
    #endregion

    #region 股市論壇

    /// <summary>
    /// Latest articles filtered to those tagged with exactly one stock; each successful refresh
    /// replaces the whole list.
    /// </summary>
    public static List<ArticleData> PopularArticleList { get; private set; }

    /// <summary>
    /// Article lists keyed by stock id; each RefreshStockArticleList call overwrites the entry for
    /// its id.
    /// </summary>
    public static Dictionary<string, List<ArticleData>> CommKey2ArticleList { get; private set; }

    /// <summary>
    /// Reply lists keyed by the parent article's id.
    /// </summary>
    public static Dictionary<long, List<ArticleData>> ArticleId2ReplyList { get; private set; }

    /// <summary>
    /// Ask-tendency amount per stock id, filled by RefreshAskStockTendencyAmount.
    /// </summary>
    public static Dictionary<string, int> CommKey2StockTendency { get; private set; }

    public static bool CanRefreshForumData = true;

    public static List<InventoryData> InventoryList { get; private set; }

    /// <summary>
    /// Resets the forum caches and registers token sources for the ten forum requests. It must run
    /// before any of them, separately from InitHamburgerData.
    /// </summary>
    public static void InitForumData()
    {
      PopularArticleList = new List<ArticleData>();
      CommKey2ArticleList = new Dictionary<string, List<ArticleData>>();
      ArticleId2ReplyList = new Dictionary<long, List<ArticleData>>();
      CommKey2StockTendency = new Dictionary<string, int>();
      InventoryList = new List<InventoryData>();

      fMethod2Token["RefreshPopularArticleList"] = new CancellationTokenSource();
      fMethod2Token["RefreshStockArticleList"] = new CancellationTokenSource();
      fMethod2Token["RefreshReplyArticleList"] = new CancellationTokenSource();
      fMethod2Token["CreateArticle"] = new CancellationTokenSource();
      fMethod2Token["ReplyArticle"] = new CancellationTokenSource();
      fMethod2Token["LikeArticle"] = new CancellationTokenSource();
      fMethod2Token["RefreshAskStockTendencyAmount"] = new CancellationTokenSource();
      fMethod2Token["IsTodayAskedStockTendency"] = new CancellationTokenSource();
      fMethod2Token["AddAskStockTendnecyLog"] = new CancellationTokenSource();
      fMethod2Token["RefreshInventorys"] = new CancellationTokenSource();
    }

    /// <summary>
    /// Requests the latest articles, passing articleId and fetchSize, and rebuilds
    /// PopularArticleList from the response.
    /// </summary>
    public static async Task<bool> RefreshPopularArticleList(RelativeLayout mainLayout, ForumPopularArticleType type, string tagName,
      long articleId, int fetchSize)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshPopularArticleList"];
      fMethod2Token["RefreshPopularArticleList"] = tokenSource = new CancellationTokenSource();

      // Read on the calling thread before the task starts, so the request uses the server URL
      // current at call time.
      string serverUrl = UserCacheData.ServerUrl;

      GetLatestArticleResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.GetLatestArticleList(serverUrl, fNowAppId,
          UserCacheData.Guid.ToString(), UserCacheData.AuthToken, articleId, fetchSize, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return false;
      }

      // Rebuilt only after a successful response, so a cancel or failure keeps the previous
      // articles.
      PopularArticleList = new List<ArticleData>();

      foreach(ForumArticleData articleData in response.Articles)
      {
        // An article is kept only if StockInfo has exactly one entry. For example, articles with
        // counts 1, 0 and 3 leave only the first in the list.
        int tagCount = articleData.StockInfo.Count;

        if(tagCount == 0 || tagCount >= 2)
        {
          continue;
        }

        PopularArticleList.Add(articleData);
      }

      return true;
    }

    public static async Task<bool> RefreshStockArticleList(RelativeLayout mainLayout, string stockId, string stockName,
      long articleId, int fetchsize)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshStockArticleList"];
      fMethod2Token["RefreshStockArticleList"] = tokenSource = new CancellationTokenSource();

      string serverUrl = UserCacheData.ServerUrl;

      GetStockArticleListResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.GetStockArticleList(serverUrl, fNowAppId, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          stockId, articleId, fetchsize, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return false;
      }

      // Each returned article object is stamped with the caller's stockId and stockName before it
      // is cached.
      List<ArticleData> articleList = response.Articles;
      foreach(ArticleData articleData in articleList)
      {
        articleData.StockId = stockId;
        articleData.StockName = stockName;
      }

      // Any call for the same stockId replaces the whole cached list, whatever articleId it used.
      CommKey2ArticleList[stockId] = articleList;

      return true;
    }

    /// <summary>
    /// Caches the replies of articleId, overwriting any earlier list for that id.
    /// </summary>
    public static async Task<bool> RefreshReplyArticleList(RelativeLayout mainLayout, long articleId)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshReplyArticleList"];
      fMethod2Token["RefreshReplyArticleList"] = tokenSource = new CancellationTokenSource();

      GetReplyArticleListResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.GetReplyArticleList(UserCacheData.ServerUrl, fNowAppId, UserCacheData.Guid.ToString(), 
          UserCacheData.AuthToken, articleId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return false;
      }

      ArticleId2ReplyList[articleId] = response.Articles;

      return true;
    }

    /// <summary>
    /// Returns the server response on success and null on cancel or error, so the caller must check
    /// for null. No forum cache is updated, so the lists change only through their Refresh methods.
    /// </summary>
    public static async Task<CreateArticleByStockResponse> CreateArticle(RelativeLayout mainLayout, string stockId, string content)
    {
      CancellationTokenSource tokenSource = fMethod2Token["CreateArticle"];
      fMethod2Token["CreateArticle"] = tokenSource = new CancellationTokenSource();

      CreateArticleByStockResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.CreateArticleByStock(UserCacheData.ServerUrl, fNowAppId, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          stockId, content, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return null;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return null;
      }

      return response;
    }

    /// <summary>
    /// Same null-or-response contract as CreateArticle; cached reply lists are not touched.
    /// </summary>
    public static async Task<ReplyArticleResponse> ReplyArticle(RelativeLayout mainLayout, string stockId, long articleId, string content)
    {
      CancellationTokenSource tokenSource = fMethod2Token["ReplyArticle"];
      fMethod2Token["ReplyArticle"] = tokenSource = new CancellationTokenSource();

      ReplyArticleResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.ReplyArticle(UserCacheData.ServerUrl, fNowAppId, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          stockId, articleId, content, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return null;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return null;
      }

      return response;
    }

    /// <summary>
    /// Same null-or-response contract; like counts inside cached article lists are left unchanged.
    /// </summary>
    public static async Task<LikeArticleResponse> LikeArticle(RelativeLayout mainLayout, long articleId)
    {
      CancellationTokenSource tokenSource = fMethod2Token["LikeArticle"];
      fMethod2Token["LikeArticle"] = tokenSource = new CancellationTokenSource();

      LikeArticleResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.LikeArticle(UserCacheData.ServerUrl, fNowAppId, UserCacheData.Guid.ToString(), UserCacheData.AuthToken,
          articleId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return null;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return null;
      }

      return response;
    }

    /// <summary>
    /// Stores the amount under stockId on success. On failure, any earlier amount for that stock
    /// stays.
    /// </summary>
    public static async Task<bool> RefreshAskStockTendencyAmount(RelativeLayout mainLayout, string stockId)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshAskStockTendencyAmount"];
      fMethod2Token["RefreshAskStockTendencyAmount"] = tokenSource = new CancellationTokenSource();

      GetAskStockTendencyAmountResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.GetAskStockTendencyAmount(UserCacheData.ServerUrl, fNowAppId, UserCacheData.Guid.ToString(), 
          UserCacheData.AuthToken, stockId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return false;
      }

      CommKey2StockTendency[stockId] = response.Amount;

      return true;
    }

    /// <summary>
    /// Returns the response or null; the answer is not cached.
    /// </summary>
    public static async Task<IsTodayAskedStockTendencyResponse> IsTodayAskedStockTendency(RelativeLayout mainLayout, string stockId)
    {
      CancellationTokenSource tokenSource = fMethod2Token["IsTodayAskedStockTendency"];
      fMethod2Token["IsTodayAskedStockTendency"] = tokenSource = new CancellationTokenSource();

      IsTodayAskedStockTendencyResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.IsTodayAskedStockTendency(UserCacheData.ServerUrl, fNowAppId, UserCacheData.Guid.ToString(), 
          UserCacheData.AuthToken, stockId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return null;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return null;
      }

      return response;
    }

    /// <summary>
    /// Returns the response or null. CommKey2StockTendency is not updated, so
    /// RefreshAskStockTendencyAmount has to be called to see a new amount.
    /// </summary>
    public static async Task<AddAskStockTendnecyLogResponse> AddAskStockTendnecyLog(RelativeLayout mainLayout, string stockId)
    {
      CancellationTokenSource tokenSource = fMethod2Token["AddAskStockTendnecyLog"];
      fMethod2Token["AddAskStockTendnecyLog"] = tokenSource = new CancellationTokenSource();

      AddAskStockTendnecyLogResponse response = await Task.Run(() =>
      {
        return MobileSharedMethod.AddAskStockTendnecyLog(UserCacheData.ServerUrl, fNowAppId, UserCacheData.Guid.ToString(), 
          UserCacheData.AuthToken, stockId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return null;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return null;
      }

      return response;
    }

    /// <summary>
    /// Replaces InventoryList with the server's inventory on success; on cancel or error the
    /// previous list is kept.
    /// </summary>
    public static async Task<bool> RefreshInventorys(RelativeLayout mainLayout)
    {
      CancellationTokenSource tokenSource = fMethod2Token["RefreshInventorys"];
      fMethod2Token["RefreshInventorys"] = tokenSource = new CancellationTokenSource();

      GetInventorysResponse response = await Task.Run(() =>
      {
        return VirtualTradeRequestMethod.GetInventorys(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), UserCacheData.AuthToken, 
          fNowAppId, tokenSource.Token);
      });
      if(tokenSource.IsCancellationRequested)
      {
        return false;
      }

      if(response.HasError())
      {
        responseErrorProcess(mainLayout, response);
        return false;
      }

      InventoryList = response.Inventory;

      return true;
    }
    #endregion
  }
}
