/*
 * Hosts the app's main tabbed screen, where the account, arena and leaderboard tabs share one web
 * view and the forum and more tabs hide it. A hamburger menu with a dimming mask slides over the
 * tabs. On appearing, the page logs in once: it refreshes the account list, builds a redirect to
 * the first account, fetches a login URL and loads it. setPage is the single place where tabs
 * switch. Menu and tab callbacks route through it and then override the web view source.
 * fCurDisplayPageIndex and fIsToAccountPageByHamburger are shared between these paths, so the
 * order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VirtualTrade.Screen.Account;
using VirtualTrade.Screen.Arena;
using VirtualTrade.Screen.Leaderboard;
using VirtualTrade.Screen.Web;
using VirtualTrade.Screen.Forum;
using VirtualTrade.Screen.Main.CreateAccount;
using VirtualTrade.Screen.Main.HamburgerMenu;
using VirtualTrade.Screen.More;
using MobileFrontend.Visual.Element;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VirtualTrade.Module;
using MobileFrontend.Screen;
using MobileFrontend.Screen.HamburgerMenu;
using MobileFrontend.Module;
using VirtualTrade.Screen.SharingView;
using FFImageLoading.Forms;

namespace VirtualTrade.Screen.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : KeyboardOverlapPage
    {
        /// <summary>
        /// Controls named with an f prefix come from the XAML, so InitializeComponent must run
        /// before any of them are touched. The Navigated and Navigating handlers are attached only
        /// after setPage has assigned the initial source.
        /// </summary>
        public MainPage(PageIndex index)
        {
            InitializeComponent();
            App.SetIPhoneXSafeArea(this);

            // Black at half opacity (RGBA 0, 0, 0, 0.5) dims the tabs while the menu is open.
            fMask.BackgroundColor = new Color(0.0, 0.0, 0.0, 0.5);
            initializeTabButton();
            initializeHamburgerMenu();

            fIndicator = new Indicator(fMainLayout);

            MovableLayout = fForumPage.MovableLayout;
            MovableScrollView = fForumPage.Scroll;

            fForumPage.AddInventoryBtnClicked += onAddInventoryBtnClicked;
            fLeadingView.OnAllLeadingImageShowComplete += onAllLeadingImageShowComplete;
            fLeadingView.OnAllLeadingImageShowCompleteOther += onAllLeadingImageShowCompleteOther;

            // setPage returns early when index equals fCurDisplayPageIndex, which still holds its
            // default enum value here, so passing that value shows no page.
            setPage(index);
            fSharingWebView.Navigated += SharingWebViewNavigated;
            fSharingWebView.Navigating += SharingWebViewNavigating;
        }

        /// <summary>
        /// Points the shared web view at the logout URL built from the cached server URL.
        /// </summary>
        public void LogoutWebView()
        {
            string url = VirtualTradeRequestMethod.GetVTLogoutUrl(UserCacheData.ServerUrl);
            fSharingWebView.Source = url;
        }

        /// <summary>
        /// Runs on every appearance, but the login block runs only until fIsSuccessVTLogin is set,
        /// so a failed attempt is retried on the next appearance.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            fCurDisplayPageView?.Appear();

            if (fForceVTLogin) { return; }

            if (!fIsSuccessVTLogin)
            {
                fIndicator.IsLoading(true);
                fCreateAccountLayout.IsVisible = false;
                string redirect = string.Empty;

                // A failed refresh sends the user back to login. An empty list shows the
                // create-account layout and leaves redirect empty, and the first successful
                // creation then reloads the list and opens the newest entry.
                if (await VirtualTradeDataCenter.RefreshAccountList(fMainLayout))
                {
                    if (VirtualTradeDataCenter.AccountList.Count > 0)
                    {
                        var findResult = VirtualTradeDataCenter.AccountList.First();
                        redirect = UserCacheData.ServerUrl + findResult.AccountUrl;
                        fInvestmentAccountView.SetData(VirtualTradeDataCenter.AccountList);
                        fInvestmentAccountView.SetFirstItemSelect();
                        fSharingWebView.IsVisible = true;
                        // Sets the account title and raises fIsToAccountPageByHamburger, so the
                        // setPage(Account) inside onAccountItemToUrl skips resetting the web view
                        // to the first account.
                        onHamburgerAccountTapped(findResult.AccountType, findResult.Name);
                    }
                    else
                    {
                        fCreateAccountLayout.IsVisible = true;
                        fCreateAccountView.OutputLayout = fMainLayout;
                        fCreateAccountView.CreateSuccess = async () => {
                            await refreshAccountListAndToLast();
                            FlurryManager.Instance.LogEvent("新增投資帳戶", "from", "firstcreate");
                        };
                    }
                }
                else
                {
                    VirtualTradeMethod.AccessFailedReturnLogin();
                    return;
                }

                // The login URL carries the redirect, so a non-empty result loads the login page
                // and then lands on the chosen account. onAccountItemToUrl also switches to the
                // account tab and logs its menu event here.
                string url = await VirtualTradeDataCenter.GetLoginUrl(fMainLayout, redirect);

                if (!string.IsNullOrEmpty(url))
                {
                    onAccountItemToUrl(url);
                    fIsSuccessVTLogin = true;
                    fIndicator.IsLoading(false);
                }
                else
                {
                    VirtualTradeMethod.AccessFailedReturnLogin();
                }
            }
        }

        /// <summary>
        /// Hides the current tab first, then cancels the data center's token source.
        /// </summary>
        protected override void OnDisappearing()
        {
            fCurDisplayPageView?.Disappear();
            VirtualTradeDataCenter.CancelTokenSource();
            base.OnDisappearing();
        }

        /// <summary>
        /// Keeps the tab bar's children in XAML order, because getTabIndexFromPageIndex indexes
        /// this list. A child that is not a MainPageTabButton is stored as null.
        /// </summary>
        void initializeTabButton()
        {
            fTabButtons = new List<MainPageTabButton>();
            foreach (var view in fTabBar.Children)
            {
                var tabButton = view as MainPageTabButton;
                fTabButtons.Add(tabButton);
            }
        }

        /// <summary>
        /// Each tab page's hamburger button toggles the same menu. The three views are stacked with
        /// proportional heights of 0.324, 0.338 and 0.338, which fill the menu exactly: 0 to 0.324,
        /// 0.324 to 0.662, and 0.662 to 1.0.
        /// </summary>
        void initializeHamburgerMenu()
        {
            fHamburgerMenu.ContentBackgroundColor = Color.FromRgb(249, 249, 249);
            fAccountPage.HamburgerClicked = onHamburgerMenuClicked;
            fArenaPage.HamburgerClicked = onHamburgerMenuClicked;
            fLeaderboardPage.HamburgerClicked = onHamburgerMenuClicked;
            fForumPage.HamburgerClicked = onHamburgerMenuClicked;

            fIconAndNameView = new IconAndNameView();
            fHamburgerMenu.AddView(fIconAndNameView, new double[] { 0, 0, 1, 0.324 }, new double[4]);

            fInvestmentAccountView = new MyInvestmentAccountView();
            fInvestmentAccountView.OnAccountItemTapped += onHamburgerAccountTapped;
            fInvestmentAccountView.OnItemToUrl = onAccountItemToUrl;
            fInvestmentAccountView.OnAddAccount = async () => {
                await onAddAccountClicked();
            };
            fInvestmentAccountView.OnMyInvestmentAccountClicked = onMyInvestmentAccountClicked;
            fHamburgerMenu.AddView(fInvestmentAccountView, new double[] { 0, 0.324, 1, 0.338 }, new double[4]);

            fArenaView = new MyArenaView();
            fArenaView.OnItemToUrl = onArenaItemToUrl;
            fArenaView.OnAddArena = onAddArenaClicked;
            fHamburgerMenu.AddView(fArenaView, new double[] { 0, 0.662, 1, 0.338 }, new double[4]);
        }

        /// <summary>
        /// Switching tabs follows a fixed order: clear every tab highlight, hide the old view,
        /// close the menu, pick and configure the new view, then highlight, show and Appear it.
        /// Repeating the current index does nothing, so no callback can rely on setPage to reload
        /// the current tab.
        /// </summary>
        void setPage(PageIndex index)
        {
            if (fCurDisplayPageIndex == index) { return; }
            fCurDisplayPageIndex = index;
            foreach (var button in fTabButtons)
            {
                button.ChangeDisplay(false);
            }

            if (fCurDisplayPageView != null)
            {
                fCurDisplayPageView.Disappear();
                fCurDisplayPageView.IsVisible = false;
            }

            setHamburgerWithMask(false);

            switch (index)
            {
                case PageIndex.Account:
                    fSharingWebView.IsVisible = true;
                    fCurDisplayPageView = fAccountPage;
                    // A plain tab switch to Account shows the leading images on the first visit
                    // and resets the web view to the first account. A hamburger selection skips
                    // both, because its caller sets its own URL. The flag is cleared so it affects
                    // only one transition.
                    if (!fIsToAccountPageByHamburger)
                    {
                        if (fIsFirstToAccountPage)
                        {
                            fIsFirstToAccountPage = false;
                            setAccountPageLeading();
                        }
                        setWebViewToFirstAccount();
                    }
                    fIsToAccountPageByHamburger = false;
                    // Account forces the leading view to complete and Arena clears that.
                    // Leaderboard, forum and more leave IsForceComplete as it was.
                    fLeadingView.IsForceComplete = true;
                    break;
                case PageIndex.Arena:
                    fSharingWebView.IsVisible = true;
                    fCurDisplayPageView = fArenaPage;
                    if (fIsFirstToArenaPage)
                    {
                        fIsFirstToArenaPage = false;
                        setArenaPageLeading();
                    }
                    // Every entry to Arena loads the my-arena page. onArenaItemToUrl overrides it
                    // afterwards with a specific arena.
                    fSharingWebView.Source = UserCacheData.ServerUrl + VirtualTradeDataCenter.MY_ARENA_URL;
                    fLeadingView.IsForceComplete = false;
                    break;
                case PageIndex.Leaderboard:
                    fSharingWebView.IsVisible = true;
                    fCurDisplayPageView = fLeaderboardPage;
                    // LEADERBOARD_URL is used as a format string, with the server URL filling its
                    // first placeholder.
                    fSharingWebView.Source = string.Format(VirtualTradeDataCenter.LEADERBOARD_URL, UserCacheData.ServerUrl);
                    break;
                case PageIndex.Forum:
                    VirtualTradeDataCenter.CanRefreshForumData = true;
                    fSharingWebView.IsVisible = false;
                    fCurDisplayPageView = fForumPage;
                    break;
                case PageIndex.More:
                    setHamburgerWithMask(false);
                    fSharingWebView.IsVisible = false;
                    fCurDisplayPageView = fMorePage;
                    break;
                // Unknown indexes fall back to Account and rewrite fCurDisplayPageIndex, so the
                // tab highlight and the create-account check both use Account. This path skips the
                // leading images and the URL reset.
                default:
                    fCurDisplayPageIndex = PageIndex.Account;
                    fSharingWebView.IsVisible = true;
                    fCurDisplayPageView = fAccountPage;
                    break;
            }

            fTabButtons[getTabIndexFromPageIndex(fCurDisplayPageIndex)].ChangeDisplay(true);
            fCurDisplayPageView.IsVisible = true;
            fCurDisplayPageView.Appear();

            // The create-account layout appears only on the account tab and only while the list is
            // empty.
            fCreateAccountLayout.IsVisible = fCurDisplayPageIndex == PageIndex.Account && VirtualTradeDataCenter.AccountList.Count == 0;
        }

        /// <summary>
        /// Selects the first account in the menu, sets the account title from it and loads server
        /// URL plus its AccountUrl. With no accounts, the source is set to an empty string.
        /// </summary>
        void setWebViewToFirstAccount()
        {
            var url = string.Empty;
            if (VirtualTradeDataCenter.AccountList.Count != 0)
            {
                fInvestmentAccountView.SetFirstItemSelect();
                var result = fInvestmentAccountView.GetSelectAccount();
                fAccountPage.SetAccountTitle(result.AccountType, result.Name);
                url = UserCacheData.ServerUrl + result.AccountUrl;
            }
            fSharingWebView.Source = url;
        }

        /// <summary>
        /// Assumes PageIndex values start at 1 in tab order. For example, an index with value 3
        /// returns 2, the third button in fTabButtons.
        /// </summary>
        int getTabIndexFromPageIndex(PageIndex index)
        {
            return (int)index - 1;
        }

        /// <summary>
        /// Opens the URL in a separate modal WebPage instead of the shared web view.
        /// </summary>
        void onNeedOpenWebPage(string title, string url)
        {
            VirtualTradeMethod.PushModalAsyncBlockDoubleClick(this, new Web.WebPage(title, url));
        }

        /// <summary>
        /// Keeps the mask visibility in step with the menu, so tapping outside an open menu always
        /// hits the mask.
        /// </summary>
        void setHamburgerWithMask(bool isAppear)
        {
            if (isAppear)
            {
                fHamburgerMenu.MoveIn();
                fMask.IsVisible = true;
            }
            else
            {
                fHamburgerMenu.MoveOut();
                fMask.IsVisible = false;
            }
        }

        /// <summary>
        /// Used after an account is created. It reloads the list, selects the last item, sets its
        /// title and loads its URL through onAccountItemToUrl, which also hides the create-account
        /// layout's tab state. If the refresh fails, nothing on screen changes.
        /// </summary>
        async Task refreshAccountListAndToLast()
        {
            if (await VirtualTradeDataCenter.RefreshAccountList(fMainLayout))
            {
                fInvestmentAccountView.SetData(VirtualTradeDataCenter.AccountList);
                if (VirtualTradeDataCenter.AccountList.Count > 0)
                {
                    fCreateAccountLayout.IsVisible = false;
                    fSharingWebView.IsVisible = true;
                    fInvestmentAccountView.SetLastItemSelect();
                    var result = fInvestmentAccountView.GetSelectAccount();
                    var redirect = UserCacheData.ServerUrl + result.AccountUrl;
                    onHamburgerAccountTapped(result.AccountType, result.Name);
                    onAccountItemToUrl(redirect);
                }
            }
        }

        /// <summary>
        /// Runs the refresh without awaiting it. TaskAwaiter.OnCompleted resumes on the captured UI
        /// context, and Result is read only after completion.
        /// </summary>
        void refreshAccountList()
        {
            var task = VirtualTradeDataCenter.RefreshAccountList(fMainLayout);
            task.GetAwaiter().OnCompleted(() => {

                if (task.Result)
                {
                    fInvestmentAccountView.SetData(VirtualTradeDataCenter.AccountList);
                    fCreateAccountLayout.IsVisible = fCurDisplayPageIndex == PageIndex.Account && VirtualTradeDataCenter.AccountList.Count == 0;
                }
            });
        }

        /// <summary>
        /// Same pattern as refreshAccountList, applied to the arena menu list.
        /// </summary>
        void refreshGameList()
        {
            var task = VirtualTradeDataCenter.RefreshGameList(fMainLayout);
            task.GetAwaiter().OnCompleted(() => {

                if (task.Result)
                {
                    fArenaView.SetData(VirtualTradeDataCenter.GameList);
                }
            });
        }

        /// <summary>
        /// Shows the two account-page leading images in order, unless the user has already closed
        /// them once.
        /// </summary>
        void setAccountPageLeading()
        {
            if (UserProperties.Instance.IsCloseCreateAccountLeading) { return; }
            List<ImageSource> images = new List<ImageSource>
            {
                ImageSource.FromFile("bg_stock"),
                ImageSource.FromFile("bg_IInformation")
            };
            fLeadingView.SetLeadingImage(images);
            fLeadingView.IsVisible = true;
        }

        void setArenaPageLeading()
        {

            if (UserProperties.Instance.IsCloseCreateArenaLeading) { return; }
            fLeadingView.SetLeadingImage(ImageSource.FromFile("bg_arean"));
            fLeadingView.IsVisible = true;
        }

        /// <summary>
        /// After every page load, injected script marks each target="_blank" link with
        /// mobileWebTarget=blank, joining with &amp; when a query string already exists. For
        /// example, /a becomes /a?mobileWebTarget=blank and /a?x=1 becomes
        /// /a?x=1&amp;mobileWebTarget=blank.
        /// </summary>
        void SharingWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            var js = "var d = document.getElementsByTagName('a'); for (var i = 0; i < d.length; i++) { if (d[i].getAttribute('target') == '_blank') { if(d[i].href.includes('?')) {d[i].href = d[i].href + '&mobileWebTarget=blank';} else {d[i].href = d[i].href + '?mobileWebTarget=blank';}}}";
            fSharingWebView.Eval(js);
        }

        /// <summary>
        /// Marked links are handed to the system browser and cancelled in the web view.
        /// Lower-casing the URL makes the marker check case-insensitive.
        /// </summary>
        void SharingWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.ToLower().Contains("mobilewebtarget=blank"))
            {
                Device.OpenUri(new Uri(e.Url));
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Switches the page first, then logs one analytics event per tab. The hamburger flag is
        /// cleared for every tab, not only Account.
        /// </summary>
        void onTabButtonTapped(PageIndex index)
        {
            setPage(index);
            switch (index)
            {
                case PageIndex.Account:
                    FlurryManager.Instance.LogEvent("進入帳戶頁面");
                    break;
                case PageIndex.Arena:
                    FlurryManager.Instance.LogEvent("進入競技場頁面");
                    break;
                case PageIndex.Leaderboard:
                    FlurryManager.Instance.LogEvent("進入排行榜頁面");
                    break;
                case PageIndex.Forum:
                    FlurryManager.Instance.LogEvent("進入討論區頁面");
                    break;
                case PageIndex.More:
                    FlurryManager.Instance.LogEvent("進入更多頁面");
                    break;
                default: break;
            }
            fIsToAccountPageByHamburger = false;
        }

        /// <summary>
        /// Toggling is ignored while the create-account flow covers the account tab. Opening the
        /// menu refreshes the name view and reloads the account and game lists in the background.
        /// </summary>
        void onHamburgerMenuClicked()
        {
            if (fCurDisplayPageIndex == PageIndex.Account && fCreateAccountMainView.IsVisible)
            {
                return;
            }
            switch (fHamburgerMenu.NowStatus)
            {
                case HamburgerMenuStatus.Appear:
                    setHamburgerWithMask(false);
                    break;
                case HamburgerMenuStatus.Disappear:
                    fIconAndNameView.RefreshDisplay();
                    setHamburgerWithMask(true);
                    refreshAccountList();
                    refreshGameList();
                    break;
            }
        }

        /// <summary>
        /// Only records the selection. The caller must follow with a URL load, otherwise the next
        /// switch to Account keeps the old page.
        /// </summary>
        void onHamburgerAccountTapped(InvestmentAccountType type, string name)
        {
            fIsToAccountPageByHamburger = true;
            fAccountPage.SetAccountTitle(type, name);
        }

        /// <summary>
        /// setPage runs before the source assignment so that any first-account URL it loads is
        /// overwritten by url. The flag is cleared here because setPage returns early, and leaves
        /// the flag set, when the account tab is already showing.
        /// </summary>
        void onAccountItemToUrl(string url)
        {
            FlurryManager.Instance.LogEvent("點擊選單-我的投資帳戶");
            setPage(PageIndex.Account);
            fIsToAccountPageByHamburger = false;
            fSharingWebView.Source = url;
            setHamburgerWithMask(false);
        }

        /// <summary>
        /// Same order as onAccountItemToUrl: the my-arena URL loaded by setPage is replaced by the
        /// tapped arena's url.
        /// </summary>
        void onArenaItemToUrl(string url)
        {
            FlurryManager.Instance.LogEvent("點擊選單-我的競技場");
            setPage(PageIndex.Arena);
            fSharingWebView.Source = url;
            setHamburgerWithMask(false);
        }

        /// <summary>
        /// RefreshAccountList is assigned and then extended with +=, so the list reload runs before
        /// the analytics log. CreateSuccess is replaced on every click, so only the latest handler
        /// runs.
        /// </summary>
        async Task onAddAccountClicked()
        {
            fCreateAccountMainView.IsVisible = true;
            fCreateAccountMainView.RefreshAccountList = refreshAccountList;
            fCreateAccountMainView.RefreshAccountList += () =>
            {
                FlurryManager.Instance.LogEvent("新增投資帳戶", "from", "hamburgermenu");
            };
            fCreateAccountMainView.CreateSuccess = async () => 
            {
                await refreshAccountListAndToLast();
            };
            await fCreateAccountMainView.RunProcess(fMainLayout);
        }

        /// <summary>
        /// Switching to Arena loads the my-arena page, where a new arena is created.
        /// </summary>
        void onAddArenaClicked()
        {
            FlurryManager.Instance.LogEvent("新建競技場", "from", "hamburgermenu");
            setPage(PageIndex.Arena);
            setHamburgerWithMask(false);
        }

        /// <summary>
        /// When the account tab is already showing, setPage would return early, so the web view is
        /// reset to the first account directly.
        /// </summary>
        void onMyInvestmentAccountClicked()
        {
            if (fCurDisplayPageIndex == PageIndex.Account)
            {
                setWebViewToFirstAccount();
            }
            else
            {
                setPage(PageIndex.Account);
            }
            setHamburgerWithMask(false);
        }

        /// <summary>
        /// Reuses the toggle so closing through the mask matches closing through the menu button.
        /// </summary>
        void onMaskClicked(object sender, EventArgs e)
        {
            if (fHamburgerMenu.NowStatus == HamburgerMenuStatus.Appear)
            {
                onHamburgerMenuClicked();
            }
        }

        /// <summary>
        /// The forum's add-inventory button jumps to the account tab through a plain switch, which
        /// resets to the first account.
        /// </summary>
        void onAddInventoryBtnClicked()
        {
            setPage(PageIndex.Account);
        }

        /// <summary>
        /// Besides the shared one-time flag, this sets the per-page flag for the tab being shown,
        /// so setAccountPageLeading or setArenaPageLeading skips the images from then on.
        /// </summary>
        void onAllLeadingImageShowComplete()
        {
            fLeadingView.IsVisible = false;
            UserProperties.Instance.IsCloseOneTimeLeading = true;
            switch (fCurDisplayPageIndex)
            {
                case PageIndex.Account:
                    UserProperties.Instance.IsCloseCreateAccountLeading = true;
                    break;
                case PageIndex.Arena:
                    UserProperties.Instance.IsCloseCreateArenaLeading = true;
                    break;
            }
        }

        /// <summary>
        /// Unlike onAllLeadingImageShowComplete, this leaves the per-page flags untouched.
        /// </summary>
        void onAllLeadingImageShowCompleteOther()
        {
            fLeadingView.IsVisible = false;
            UserProperties.Instance.IsCloseOneTimeLeading = true;
        }

        List<MainPageTabButton> fTabButtons;
        /// <summary>
        /// Holds the view that setPage last showed. It is null until the first successful switch,
        /// which is why Appear and Disappear calls use ?.
        /// </summary>
        CustomContentView fCurDisplayPageView;
        PageIndex fCurDisplayPageIndex;
        IconAndNameView fIconAndNameView;
        MyInvestmentAccountView fInvestmentAccountView;
        MyArenaView fArenaView;
        readonly bool fForceVTLogin = false;
        bool fIsSuccessVTLogin = false;
        /// <summary>
        /// Set by a hamburger account selection and consumed by the next setPage(Account) or
        /// onAccountItemToUrl.
        /// </summary>
        bool fIsToAccountPageByHamburger = false;
        /// <summary>
        /// These two flags limit leading images to the first visit of each tab during this page's
        /// lifetime. The saved user properties control whether they ever show again.
        /// </summary>
        bool fIsFirstToAccountPage = true;
        bool fIsFirstToArenaPage = true;
        Indicator fIndicator;
    }
}
