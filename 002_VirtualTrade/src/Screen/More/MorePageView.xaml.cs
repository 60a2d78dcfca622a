/*
 * A settings-style "more" screen for the app: it sets up its header, version label and
 * server-relative page URLs when built, and turns each menu tap into an analytics event plus an
 * action. Actions either raise OnNeedOpenWebPage for the host to show a page, open an external
 * link or store page, or add a confirm dialog on top of fMainLayout. The nickname and feedback
 * dialogs pass typed text to async methods that call the server on a background task and then
 * either update local state or route the error. Appear refreshes the shopping-gold balance each
 * time the view is shown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MobileFrontend.BaseComponent;
using MobileFrontend.Module;
using MobileFrontend.Module.DataService;
using MobileFrontend.Module.DataService.VariableClass;
using MobileFrontend.Module.Interface;
using MobileFrontend.Screen;
using MobileFrontend.Screen.ConfirmView;
using MobileFrontend.Visual;
using MobileFrontend.Visual.Element;
using VirtualTrade.Module;
using VirtualTrade.Screen.SharingView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.More
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MorePageView : CustomContentView
    {
        private const string GAME_RULE_URL = "{0}mobileVT/Rule.aspx";

        private const string SHOP_URL = "{0}mobileVT/shop.aspx";

        /// <summary>
        /// A new source is made each time the nickname dialog is confirmed; setNickName reads its
        /// token to decide whether to drop a late response.
        /// </summary>
        private CancellationTokenSource fSetNickNameTokenSource;

        private string fGameRuleUrl;

        private string fShopUrl;

        /// <summary>
        /// Raised with a page title and a URL. Because every call uses ?.Invoke, the links do
        /// nothing until a host subscribes and opens the page.
        /// </summary>
        public event Action<string, string> OnNeedOpenWebPage;

        public MorePageView()
        {
            InitializeComponent();
            VirtualTradeMethod.AddActionBar(this.fMainLayout, "更多功能");
            this.fVersion.Text = string.Format("版本:{0}({1})", PluginMethod.GetVersion(), PluginMethod.GetBuild());
            // Both URLs are built once here, so a later change to ServerUrl is not picked up until
            // a new view is created.
            this.fGameRuleUrl = string.Format(MorePageView.GAME_RULE_URL, UserCacheData.ServerUrl);
            this.fShopUrl = string.Format(MorePageView.SHOP_URL, UserCacheData.ServerUrl);
        }

        public override void Appear()
        {
            base.Appear();
            // The balance is refreshed on every appearance, not just once, so it reflects
            // purchases made in the shop page.
            Task<bool> task = VirtualTradeDataCenter.RefreshShoppingGold(this.fMainLayout);
            // The continuation runs only after the task completes, so reading Result here does not
            // block. A failed refresh shows 0 rather than keeping the old value.
            task.GetAwaiter().OnCompleted(() => {
                if (task.Result)
                    this.fAccountInfo.ShoppingGold = VirtualTradeDataCenter.ShoppingGold;
                else
                    this.fAccountInfo.ShoppingGold = 0;
            });
            // On Android this page turns off the keyboard-driven layout resize.
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);
        }

        public override void Disappear()
        {
            VirtualTradeDataCenter.CancelTokenSource();
            base.Disappear();
        }

        private void onSetNickNameClicked()
        {
            // The prompt shows the nickname currently stored in UserDefault, which setNickName
            // overwrites on success.
            string content = string.Format("您現在暱稱 {0}\n請輸入新的暱稱", UserDefault.GetInstance().NickName);
            var inputEntry = new CustomEntry();
            ConfirmView confirm = ConfirmViewGenerator.GetGeneralConfirmWindowWithEntry(
                "更改暱稱",
                content,
                "輸入新的暱稱",
                12,
                delegate {
                    // The source is created before setNickName runs, because setNickName reads its
                    // Token on its first line.
                    this.fSetNickNameTokenSource = new CancellationTokenSource();
                    this.setNickName(inputEntry.Text);
                },
                inputEntry,
                TextAlignment.Center);
            // Dialogs are overlays added as children of fMainLayout rather than separate pages.
            VisualMethod.AddChildren(this.fMainLayout, confirm);
        }

        private void onShoppingGoldTipClicked()
        {
            FlurryManager.Instance.LogEvent("購物金說明");
            string content = "此購物金是理財寶推出的一種虛擬貨幣，每日登入理財寶即可獲得購物金，可用於購買道具新增投資帳戶或是新建競技場";
            // This leads to the same shop URL as onShopClicked, but it logs a different "from"
            // value so the two entry points can be told apart.
            EventHandler handler = (sender, e) => {
                FlurryManager.Instance.LogEvent("前往道具屋的途徑", "from", "從購物金說明彈窗前往道具屋");
                this.OnNeedOpenWebPage?.Invoke("道具屋", this.fShopUrl);
            };
            ConfirmView confirm = ConfirmViewGenerator.GetGeneralConfirmWindow(
                "說明",
                content,
                ("前往道具屋", handler),
                ("取消", null),
                TextAlignment.Start);
            VisualMethod.AddChildren(this.fMainLayout, confirm);
        }

        private void onLogOutClicked()
        {
            // Confirming clears the stored social token and turns off auto-login before switching
            // to the login page, so the app will not sign in again on its own.
            ConfirmView confirm = ConfirmViewGenerator.GetGeneralConfirmWindow("帳戶登出", "您是否要登出帳號", delegate
            {
                UserDefault.GetInstance().FacebookAccessToken = string.Empty;
                UserDefault.GetInstance().AutoLogin = false;
                FlurryManager.Instance.LogEvent("登出成功");
                VirtualTradeMethod.SetMainPageToLogin(PageIndex.Account);
            }, TextAlignment.Center);
            VisualMethod.AddChildren(this.fMainLayout, confirm);
        }

        private void onGameRuleClicked()
        {
            FlurryManager.Instance.LogEvent("遊戲規則");
            this.OnNeedOpenWebPage?.Invoke("遊戲規則", this.fGameRuleUrl);
        }

        private void onFacebookClicked()
        {
            FlurryManager.Instance.LogEvent("FB分享");
            Device.OpenUri(new Uri("http://link.example/facebook"));
        }

        private void onLineClicked()
        {
            FlurryManager.Instance.LogEvent("Line分享");
            // A false return from the share tool shows an error box that removes itself when
            // confirmed.
            if (!DependencyService.Get<IShareTool>().AddLineFriend("@vtofficial"))
            {
                MessageBoxView messageView = VisualMethod.CreateConfirmMessageBox("錯誤訊息-追蹤失敗", "請確認是否已安裝LINE和連線狀況!");
                VisualMethod.SetClickConfirmToRemoveSelf(fMainLayout, messageView);
                VisualMethod.AddChildren(fMainLayout, messageView);
            }
        }

        private void onShopClicked()
        {
            FlurryManager.Instance.LogEvent("前往道具屋的途徑", "from", "從更多頁面前往道具屋");
            this.OnNeedOpenWebPage?.Invoke("道具屋", this.fShopUrl);
        }

        private void onSharingClicked()
        {
            FlurryManager.Instance.LogEvent("分享給好友");
            PluginMethod.Share("https://appurl.io/2tXUJfF1c");
        }

        private void onGiveScoreClicked()
        {
            FlurryManager.Instance.LogEvent("app評分");
            // Device types other than iOS and Android fall through and open nothing.
            switch (CommonConstant.DEVICE_ID)
            {
                case DeviceType.Ios:
                    Device.OpenUri(new Uri(Constant.IOS_STORE_URL));
                    break;
                case DeviceType.Android:
                    Device.OpenUri(new Uri(Constant.GOOGLE_PLAY_URL));
                    break;
            }
        }

        private void onGiveFeedbackClicked()
        {
            var inputEntry = new CustomEntry();
            // This uses an empty placeholder and, unlike the nickname dialog, passes no length
            // argument. The typed text is read only when the user confirms.
            ConfirmView confirm = ConfirmViewGenerator.GetGeneralConfirmWindowWithEntry(
                "給我們的建議",
                "輸入給我們的建議",
                string.Empty,
                delegate {
                    this.giveFeedback(inputEntry.Text);
                },
                inputEntry,
                TextAlignment.Center);
            VisualMethod.AddChildren(this.fMainLayout, confirm);
        }

        private void onTermOfServiceTapped(object sender, EventArgs e)
        {
            this.OnNeedOpenWebPage?.Invoke("服務條款", "https://www.jaldefen.example/member/tos.aspx");
        }

        private void onPrivacyPolicyTapped(object sender, EventArgs e)
        {
            this.OnNeedOpenWebPage?.Invoke("隱私權政策", "https://www.jaldefen.example/member/privacy.aspx");
        }

        private void onCopyrightPolicyTapped(object sender, EventArgs e)
        {
            this.OnNeedOpenWebPage?.Invoke("著作權政策", "https://www.jaldefen.example/member/cr.aspx");
        }

        private async void setNickName(string newNickName)
        {
            // The token is captured before the await. If the source is cancelled while the request
            // is running, the response is ignored, so neither the UI nor the stored nickname
            // changes.
            CancellationToken cancelToken = this.fSetNickNameTokenSource.Token;
            ChangeNickNameResponse response = await Task.Run(() => MobileSharedMethod.ChangeNickName(UserCacheData.ServerUrl, newNickName, Constant.APP_ID, UserCacheData.Guid.ToString(), UserCacheData.AuthToken, cancelToken));
            if (cancelToken.IsCancellationRequested)
                return;

            // Errors are routed in a fixed order: an auth failure returns to login, a lost
            // connection shows an alert on this layout, and anything else goes to the generic
            // error display. giveFeedback uses the same chain.
            if (response.HasError())
            {
                if (response.IsAuthFailed())
                    VirtualTradeMethod.AuthFailedReturnLogin(response);
                else if (response.IsInternetDisconnected())
                    VisualMethod.AddInternetDisconnectedAlert(this.fMainLayout);
                else
                    ServerResponseController.DisplayResponseError(response);
            }
            else
            {
                // The nickname saved is the one the server returns, not the raw input. It is
                // written both to persistent UserDefault and to the visible account info.
                string nickName = response.NickName;
                UserDefault.GetInstance().NickName = nickName;
                this.fAccountInfo.NickName = nickName;
                FlurryManager.Instance.LogEvent("修改暱稱");
            }
        }

        private async void giveFeedback(string message)
        {
            // Sends the message together with the device name and OS version, app version and
            // model. No cancellation token is passed, so the response is handled even if the page
            // has been left.
            CeateArticleResponse response = await Task.Run(() => MobileSharedMethod.CreateArticleToOcean(UserCacheData.ServerUrl, UserCacheData.Guid.ToString(), message, Constant.APP_ID, CommonConstant.DEVICE_ID, $"{DeviceInfo.GetName()} - {DeviceInfo.GetVersion()}", PluginMethod.GetVersion(), DeviceInfo.GetModel()));
            if (response.HasError())
            {
                if (response.IsAuthFailed())
                    VirtualTradeMethod.AuthFailedReturnLogin(response);
                else if (response.IsInternetDisconnected())
                    VisualMethod.AddInternetDisconnectedAlert(this.fMainLayout);
                else
                    ServerResponseController.DisplayResponseError(response);
            }
            else
            {
                // Success only logs an event; the user sees no confirmation.
                FlurryManager.Instance.LogEvent("給我們建議");
            }
        }
    }
}
