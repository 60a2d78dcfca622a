/*
 * Static helpers for switching the app's root page, running work on the UI thread, laying out the
 * top action bar and turning timestamps into relative text. SetAppPage installs a MainPage and
 * keeps it in fMainPage. SetMainPageToLogin calls LogoutWebView on that kept page before replacing
 * the root with a NavigationPage around the login page. The two failure handlers clear AutoLogin,
 * then queue the switch to login and an error display on the UI thread. The action bar helpers add
 * an icon and a transparent tap target, then call AddActionBar for the title and divider lines,
 * with vertical values shifted by ActionBarHeightOffset.
 */
using System;
using Xamarin.Forms;

using MobileFrontend.BaseComponent;
using MobileFrontend.Module;
using MobileFrontend.Module.DataService;
using MobileFrontend.Module.DataService.VariableClass;
using MobileFrontend.Visual;
using VirtualTrade;
using VirtualTrade.Module.VariableClass;
using VirtualTrade.Screen.Login;
using VirtualTrade.Screen.Main;


namespace VirtualTrade.Module
{
    public static class VirtualTradeMethod
    {
        /// <summary>
        /// Shared guard for PushModalAsyncBlockDoubleClick; it stays true for as long as a modal
        /// push is being awaited.
        /// </summary>
        public static bool IsPushingPage = false;
        /// <summary>
        /// This is added to the vertical values of every action bar element below; at the default
        /// of 0 the base numbers apply unchanged.
        /// </summary>
        public static double ActionBarHeightOffset = 0;
        /// <summary>
        /// Holds the MainPage set by SetAppPage. It is reset to null on the way to login, so
        /// LogoutWebView runs at most once per MainPage.
        /// </summary>
        static MainPage fMainPage = null;

        #region FUNCTION METHOD

        /// <summary>
        /// A call made while another push is in flight is simply dropped, so two quick taps open
        /// one page. The method is async void, so callers cannot await it or see its exceptions.
        /// </summary>
        public async static void PushModalAsyncBlockDoubleClick(Page nowPage, Page newPage)
        {
            if (IsPushingPage == false)
            {
                IsPushingPage = true;
                await nowPage.Navigation.PushModalAsync(newPage);
                IsPushingPage = false;
            }
        }

        /// <summary>
        /// The old main page's web view is logged out before the root is replaced. The login page
        /// is wrapped in a NavigationPage with its bar hidden, and index is handed to LoginPage.
        /// </summary>
        public static void SetMainPageToLogin(PageIndex index = PageIndex.Account)
        {
            if (fMainPage != null)
            {
                fMainPage.LogoutWebView();
                fMainPage = null;
            }

            LoginPage loginPage = new LoginPage(index);
            NavigationPage.SetHasNavigationBar(loginPage, false);
            Application.Current.MainPage = new NavigationPage(loginPage)
                                               {
                                                   BarBackgroundColor = Color.Transparent,
                                                   BarTextColor = Color.White
                                               };

            // Hamburger and forum data are re-initialised only after the new root page is in
            // place.
            VirtualTradeDataCenter.InitHamburgerData();

            // tab pages
            VirtualTradeDataCenter.InitForumData();
        }

        /// <summary>
        /// The MainPage becomes the root directly, with no NavigationPage around it, and is kept so
        /// a later SetMainPageToLogin can log out its web view.
        /// </summary>
        public static void SetAppPage(
            PageIndex index = PageIndex.Account)
        {
            fMainPage = new MainPage(index);
            NavigationPage.SetHasNavigationBar(fMainPage, false);
            Application.Current.MainPage = fMainPage;
        }
        
        /// <summary>
        /// AutoLogin is cleared at once on the calling thread. The page switch and the error
        /// display are queued together, in that order, on the UI thread.
        /// </summary>
        public static void AuthFailedReturnLogin(ServerResponseBase response)
        {
            UserDefault.GetInstance().AutoLogin = false;
            InvokeOnMainThread(() =>
            {
                SetMainPageToLogin(PageIndex.Account);
                ServerResponseController.DisplayResponseError(response);
            });
        }

        /// <summary>
        /// This counts only modal pages. Pages pushed non-modally inside a NavigationPage do not
        /// make it return false.
        /// </summary>
        public static bool CheckCurrentMainPageIsTopPage()
        {
            return Application.Current.MainPage.Navigation.ModalStack.Count == 0;
        }

        /// <summary>
        /// DisplayAlert is called on Application.Current.MainPage after SetMainPageToLogin has
        /// replaced it, so the alert belongs to the new login root.
        /// </summary>
        public static void AccessFailedReturnLogin()
        {
            UserDefault.GetInstance().AutoLogin = false;
            InvokeOnMainThread(() =>
            {
                SetMainPageToLogin(PageIndex.Account);
                Application.Current.MainPage.DisplayAlert("錯誤訊息", "登入憑證失效，請再次登入！", "確定");
            });
        }

        #endregion FUNCTION METHOD

        #region UI APPEARANCE METHOD

        /// <summary>
        /// The action is posted through Device.BeginInvokeOnMainThread. A null action is checked
        /// inside the posted lambda, so it still schedules a call that does nothing.
        /// </summary>
        public static void InvokeOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    if (action != null) action();
                });
        }

        /// <summary>
        /// The title label is added only for a non-empty title, while both divider lines are always
        /// added. Each LowerChild moves its view to the back, so the order is grey line, orange
        /// box, title, then views that were already there.
        /// </summary>
        public static void AddActionBar(RelativeLayout mainLayout, string title = null)
        {
            if (!String.IsNullOrEmpty(title))
            {
                var titleLabel = new Label
                                     {
                                         Text = title,
                                         TextColor = Color.White,
                                         FontSize = 18,
                                         FontAttributes = FontAttributes.Bold,
                                         HorizontalTextAlignment =
                                             TextAlignment.Center,
                                         VerticalTextAlignment =
                                             TextAlignment.Start
                                     };
                mainLayout.AddChildren(
                    titleLabel,
                    new double[] { 0, 0, 1, 0 },
                    new double[]
                        {
                            0, (28 + ActionBarHeightOffset), 0, 25
                        });
                mainLayout.LowerChild(titleLabel);
            }

            var topGuidanceLine = new BoxView
                                      {
                                          BackgroundColor =
                                              Color.FromRgb(255, 134, 0)
                                      };
            // The orange box takes 63 + offset as its last value, and the grey line takes the same
            // number as its second value with 1 as its last.
            mainLayout.AddChildren(
              topGuidanceLine,
              new double[] { 0, 0, 1, 0 },
              new double[] { 0, 0, 0, (63 + ActionBarHeightOffset) });
            mainLayout.LowerChild(topGuidanceLine);

            var bottomGuidanceLine = new BoxView
                                         {
                                             BackgroundColor =
                                                 Color.FromRgb(151, 151, 151)
                                         };
            mainLayout.AddChildren(
              bottomGuidanceLine,
              new double[] { 0, 0, 1, 0 },
              new double[] { 0, (63 + ActionBarHeightOffset), 0, 1 });
            mainLayout.LowerChild(bottomGuidanceLine);
        }

        /// <summary>
        /// The image is only visual; taps land on the transparent button, which is raised above
        /// every other child. The icon is lowered before AddActionBar lowers its own views, so it
        /// ends up drawn above the orange box. Calling this twice on one layout adds a second set
        /// of views and handlers.
        /// </summary>
        public static void AddHamburgerActionBar(RelativeLayout mainLayout,
                                                 string title = null,
                                                 EventHandler onClickedCallback = null)
        {
            var hamburgerBtn = new Image()
                                   {
                                       Aspect = Aspect.AspectFit,
                                       Source =
                                           ImageSource.FromFile("btn_list")
                                   };
            mainLayout.AddChildren(
               hamburgerBtn,
               new double[] { 0, 0, 0, 0 },
               new double[] { 10, 30 + ActionBarHeightOffset, 21, 21 });
            mainLayout.LowerChild(hamburgerBtn);

            var hamburgerClickButton = new Button
                                           {
                                               BackgroundColor =
                                                   Color.Transparent
                                           };
            if (onClickedCallback != null)
            {
                // Handlers run in the order they were subscribed, so the caller's callback runs
                // before the event log below.
                hamburgerClickButton.Clicked += onClickedCallback;
            }
            // The event log handler is attached whether or not a callback was given.
            hamburgerClickButton.Clicked += (sender, e) =>
                                           {
                                               FlurryManager.Instance.LogEvent("點擊左上角選單");
                                           };
            mainLayout.AddChildren(
                hamburgerClickButton,
                new double[] { 0, 0, 0, 0 },
                new double[] { 0, 0, 41, (64 + ActionBarHeightOffset) });
            mainLayout.RaiseChild(hamburgerClickButton);

            AddActionBar(mainLayout, title);
        }

        /// <summary>
        /// The layout is the same as the hamburger bar but with the back image and no event
        /// logging. With a null callback, the transparent button is still added with no handler.
        /// </summary>
        public static void AddBackBtnActionBar(RelativeLayout mainLayout,
                                               string title = null,
                                               EventHandler onClickedCallback = null)
        {
            var backBtn = new Image()
                                   {
                                       Aspect = Aspect.AspectFit,
                                       Source =
                                           ImageSource.FromFile("btn_back")
                                   };
            mainLayout.AddChildren(
              backBtn,
              new double[] { 0, 0, 0, 0 },
              new double[] { 10, 30 + ActionBarHeightOffset, 21, 21 });
            mainLayout.LowerChild(backBtn);

            var backClickButton = new Button
                                           {
                                               BackgroundColor =
                                                   Color.Transparent
                                           };
            if (onClickedCallback != null)
            {
                backClickButton.Clicked += onClickedCallback;
            }
            mainLayout.AddChildren(
              backClickButton,
              new double[] { 0, 0, 0, 0 },
              new double[] { 0, 0, 41, (64 + ActionBarHeightOffset) });
            mainLayout.RaiseChild(backClickButton);

            AddActionBar(mainLayout, title);
        }

        #endregion UI APPEARANCE METHOD

        /// <summary>
        /// Only the largest non-zero unit is shown, truncated. For example, 1 day 3 hours ago gives
        /// Days = 1 and "1天前", 90 seconds gives Minutes = 1 and "1分鐘前", and the current instant
        /// gives "0秒鐘前".
        /// </summary>
        public static string GetCreateTimeText(long unixTime)
        {
            DateTime localTime = MobileTool.UnixTimeToDateTime(unixTime);
            DateTime now = DateTime.Now;
            string ret = String.Empty;
            // A timestamp later than the device's current time yields the fixed invalid-time text
            // instead of a negative span.
            if (DateTime.Compare(localTime, now) > 0)
            {
                ret = "無效時間";
            }
            else
            {
                TimeSpan delta = now - localTime;
                if (delta.Days > 0)
                {
                    ret = delta.Days + "天前";
                }
                else if (delta.Hours > 0)
                {
                    ret = delta.Hours + "小時前";
                }
                else if (delta.Minutes > 0)
                {
                    ret = delta.Minutes + "分鐘前";
                }
                else
                {
                    ret = delta.Seconds + "秒鐘前";
                }
            }
            return ret;
        }
    }
}
