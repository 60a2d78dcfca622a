/*
 * Shows the discussion page for one stock, titled as name followed by the id in brackets, for
 * example "Name(1234)". The constructor fixes the stock, wires the input view's send callback and
 * hands the base page its movable layout and scroll view. Each time the page appears it loads the
 * ask bar and then the article list behind a loading indicator. Sending text posts an article for
 * the stock and, on success, clears the input and reloads the list.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Screen;
using MobileFrontend.Visual.MarkupExtension;
using MobileFrontend.Module.DataService.VariableClass;
using VirtualTrade.Screen.Forum.AskStockBar;
using VirtualTrade.Screen.Forum.ForumList;
using VirtualTrade.Module;
using MobileFrontend.Module.Interface;
using MobileFrontend.Module;

namespace VirtualTrade.Screen.Forum
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForumIndividualStockPage : KeyboardOverlapPage
    {
        string fStockId;
        string fStockName;
        Indicator fIndicator;

        public ForumIndividualStockPage(string stockId, string stockName)
        {
            InitializeComponent();
            App.SetIPhoneXSafeArea(this);

            // The indicator is drawn over fMainLayout and stays visible until both loads in
            // OnAppearing finish.
            fIndicator = new Indicator(fMainLayout);
            fStockId = stockId;
            fStockName = stockName;
            fTitle.Text = $"{stockName}({stockId})";

            // The scroll view given to the KeyboardOverlapPage base is the forum list's own.
            MovableLayout = fMovableLayout;
            MovableScrollView = fForumList.Scroll;
            fInputView.OnSendBtn = onSendBtn;

            if(CommonConstant.DEVICE_ID == DeviceType.Ios)
            {
                // trick to initialize editor (work well before keyboard show) 
                fInputView.SetIsFocus(true);
                fInputView.SetIsFocus(false);
            }

            VirtualTradeMethod.AddBackBtnActionBar(fMainLayout, null, onBackBtnClicked); // 左上返回鍵
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            fIndicator.IsLoading(true);

            // The ask bar needs its layout and stock id before Appear; the awaits run in order, so
            // the list starts loading only after the ask bar refresh ends.
            fAskStockBarView.SetOutputLayoutAndStockId(fMainLayout, fStockId);
            fAskStockBarView.Appear();
            await fAskStockBarView.RefreshAskStock();

            fForumList.SetOutputLayoutAndForumStatus(fMainLayout, ForumStatus.IndividualStock, fStockId, fStockName);
            fForumList.Appear();
            await fForumList.InitStockArticleList();

            if(CommonConstant.DEVICE_ID == DeviceType.Android)
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(true); // Android:發生在不是Keyboard Overlap的情況，所以自己改變keyboard消失時畫面要回復的高度

            fIndicator.IsLoading(false);
        }

        protected override void OnDisappearing()
        {
            // Undoes the Android setting made in OnAppearing before the base handler runs.
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);

            base.OnDisappearing();
        }

        void onBackBtnClicked(object sender, EventArgs e)
        {
            // The returned task is not awaited.
            Navigation.PopModalAsync();
        }

        async void onSendBtn(string sendText)
        {
            // Null or empty text sends nothing; a failed or null result leaves the editor text in
            // place.
            if(!string.IsNullOrEmpty(sendText))
            {
                CreateArticleByStockResponse result = await VirtualTradeDataCenter.CreateArticle(fMainLayout, fStockId, sendText);

                if(result != null && result.IsSuccess)
                {
                    FlurryManager.Instance.LogEvent("送出訊息的途徑", "from", "個股討論");
                    fInputView.ResetEditorAndButton();
                    await fForumList.InitStockArticleList();
                }
            }
        }
    }
}
