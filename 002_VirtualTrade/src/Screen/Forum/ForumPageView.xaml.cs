/*
 * Forum screen that switches between a popular discussion list and a discussion list for one stock
 * from the user's inventory. On Appear, if the data center allows a refresh, it loads the
 * inventory, takes the first entry as the current stock, and then initialises the ask-stock bar,
 * the popular list and the individual list in that order behind a loading indicator. Picking
 * another stock in the inventory dropdown stores its key and name and reloads the ask bar and the
 * individual list. Sending a message posts an article for the stored stock and, on success,
 * reloads the individual list.
 */
using FFImageLoading.Forms;
using Flurry.Analytics.Portable;
using MobileFrontend.Module;
using MobileFrontend.Module.Interface;
using MobileFrontend.Visual.Element;
using System;
using System.Linq;
using VirtualTrade.Module;
using VirtualTrade.Screen.Forum.AskStockBar;
using VirtualTrade.Screen.Forum.ForumList;
using VirtualTrade.Screen.Forum.MyInventoryBar;
using VirtualTrade.Screen.Forum.Other;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static MobileFrontend.Module.CommonConstant;
using MobileFrontend.Module.DataService.VariableClass;
using static MobileFrontend.Module.Interface.AndroidBug5497Helper;
using VirtualTrade.Module.VariableClass;

namespace VirtualTrade.Screen.Forum
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForumPageView : CustomContentView
    {
        /// <summary>
        /// Built on fMainLayout in the constructor and shown while each async load runs.
        /// </summary>
        private Indicator fIndicator;

        /// <summary>
        /// Key of the selected inventory stock: set on Appear (empty when there is no inventory)
        /// and by the dropdown, and used as the target of new articles.
        /// </summary>
        private string fMyInventoryStockId;

        private string fMyInventoryStockName;

        /// <summary>
        /// True when the last refresh found at least one inventory entry; decides whether the
        /// MyIndividual tab shows fMyInventory or fNoInventory.
        /// </summary>
        private bool fIsInventoryExist;

        public Action HamburgerClicked;

        //內文--------------------------------------------
        public ScrollView Scroll => fIndividualList.Scroll;
        public StackLayout MovableLayout => fMovableLayout;

        //庫存提示------------------------------------------
        public event Action AddInventoryBtnClicked;


        /// <summary>
        /// The "click" images mark the selected tab and the "unclick" images mark the other one, as
        /// applied in setNowStatus.
        /// </summary>
        private readonly ImageSource fPopularClickImage = ImageSource.FromFile("btn_switcher_hot_org");

        private readonly ImageSource fPopularUnclickImage = ImageSource.FromFile("btn_switcher_hot");

        private readonly ImageSource fMyInventoryClickImage = ImageSource.FromFile("btn_switcher_inventory_org"); 

        private readonly ImageSource fMyInventoryUnclickImage = ImageSource.FromFile("btn_switcher_inventory");

        /// <summary>
        /// Starts on Popular and survives later Appear calls, because the refresh reapplies it
        /// through setNowStatus.
        /// </summary>
        private ForumStatus fNowStatus = ForumStatus.Popular;

        public ForumPageView()
        {
            InitializeComponent();

            VirtualTradeMethod.AddHamburgerActionBar(fMainLayout, null, onHamburgerClicked);

            fIndicator = new Indicator(fMainLayout);

            // The bar toggles the dropdown list, and a list selection updates the name text shown
            // on the bar.
            fMyInventoryBarView.OnBarToShowHide = fMyInventoryListView.ShowHide;

            fMyInventoryListView.SetOutputLayout(fMainLayout);

            fMyInventoryListView.OnItemToChangeNameKey = fMyInventoryBarView.ChangeNameKey;

            // Dropdown selection: the ask bar is refreshed before the individual list is rebuilt
            // for the chosen stock, and the indicator is cleared only after both awaits finish.
            fMyInventoryListView.OnItemToChangeKey = async (commKey, commName) =>
            {
                fIndicator.IsLoading(true);

                fMyInventoryBarView.ChangePullDownImage();

                FlurryManager.Instance.LogEvent("點擊我的庫存下拉式選單", "stockID", commKey);

                fMyInventoryStockId = commKey;

                fMyInventoryStockName = commName;

                fAskStockBarView.SetOutputLayoutAndStockId(fMainLayout, commKey);

                await fAskStockBarView.RefreshAskStock();

                fIndividualList.SetOutputLayoutAndForumStatus(fMainLayout, ForumStatus.MyIndividual, commKey, commName);

                await fIndividualList.InitStockArticleList();

                fIndicator.IsLoading(false);
            };

            fInputView.OnSendBtnClicked += onInputViewSendClicked;
        }

        public override async void Appear()
        {
            base.Appear();

            fIndicator.IsLoading(true);

            // When refresh is not allowed, the views keep their previous content, but the
            // indicator and platform keyboard setup still run.
            if (VirtualTradeDataCenter.CanRefreshForumData)
            {
                fMyInventoryListView.Appear();

                await fMyInventoryListView.GetInventoryList();

                // Only the first inventory entry is used; an empty list gives null, and every
                // target value below then falls back to an empty string.
                var firstData = VirtualTradeDataCenter.InventoryList.Count > 0 ? VirtualTradeDataCenter.InventoryList.First() : null;

                fIsInventoryExist = firstData != null;

                var targetCommkey = firstData != null ? firstData.Commkey : string.Empty;
                var targetCommName = firstData != null ? firstData.CommName : string.Empty;

                // For example, CommName "X" and Commkey "123" give "X(123)".
                var targetNameKey = firstData != null ? $"{firstData.CommName}({firstData.Commkey})" : string.Empty;

                fMyInventoryStockId = targetCommkey;
                fMyInventoryStockName = targetCommName;

                // With no inventory, the bar's name text is left unchanged.
                if (!string.IsNullOrEmpty(targetNameKey))
                {
                    fMyInventoryBarView.ChangeNameKey(targetNameKey);
                }

                fAskStockBarView.SetOutputLayoutAndStockId(fMainLayout, targetCommkey);
                fAskStockBarView.Appear();
                await fAskStockBarView.RefreshAskStock();

                fPopularList.SetOutputLayoutAndForumStatus(fMainLayout, ForumStatus.Popular, "", "");
                fPopularList.Appear();
                await fPopularList.InitStockArticleList();

                // An empty key is passed through here when there is no inventory.
                fIndividualList.SetOutputLayoutAndForumStatus(fMainLayout, ForumStatus.MyIndividual, targetCommkey, targetCommName);
                fIndividualList.Appear();
                await fIndividualList.InitStockArticleList();

                // Reapplies the current tab, because fIsInventoryExist may have changed during the
                // refresh.
                setNowStatus(fNowStatus);
            }

            if (DEVICE_ID == DeviceType.Ios)
            {
                // Focus is set and then cleared at once, so the input ends up unfocused.
                fInputView.SetIsFocus(true);
                fInputView.SetIsFocus(false);
            }
            
            if (DEVICE_ID == DeviceType.Android)
            {
                // Android only: the layout resizes when the keyboard shows, with the tab bar
                // height added as usable height; Disappear undoes both settings.
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(true);
                AndroidBug5497Helper.SetAdditionalUsableHeight(Constant.TAB_BAR_HEIGHT);
            }

            fIndicator.IsLoading(false);
        }

        public override void Disappear()
        {
            if (DEVICE_ID == DeviceType.Android)
            {
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);
                // Resets the values set in Appear.
                AndroidBug5497Helper.SetAdditionalUsableHeight(0);
            }

            base.Disappear();
        }

        private void onHamburgerClicked(Object sender, EventArgs e)
        {
            // Forwards the action-bar tap to whoever assigned HamburgerClicked; nothing happens if
            // it is null.
            HamburgerClicked?.Invoke();
        }

        /// <summary>
        /// Switches the tab images and the list visibility; a status other than the two handled
        /// cases only updates fNowStatus.
        /// </summary>
        private void setNowStatus(ForumStatus status)
        {
            fNowStatus = status;

            switch (fNowStatus)
            {
                case ForumStatus.Popular:
                    fPopularBtn.Source = fPopularClickImage;

                    fMyInventoryBtn.Source = fMyInventoryUnclickImage;

                    fPopularList.IsVisible = true;

                    fMyInventory.IsVisible = false;

                    fNoInventory.IsVisible = false;

                    break;
                case ForumStatus.MyIndividual:
                    fPopularBtn.Source = fPopularUnclickImage;

                    fMyInventoryBtn.Source = fMyInventoryClickImage;

                    fPopularList.IsVisible = false;

                    fMyInventory.IsVisible = fIsInventoryExist;

                    fNoInventory.IsVisible = !fIsInventoryExist;

                    break;
                default:
                    break;
            }
        }

        private void onPopularBtnClicked(Object sender, EventArgs e)
        {
            // Tapping the tab that is already selected does nothing, so the analytics event is
            // logged only on a real switch.
            if (fNowStatus != ForumStatus.Popular)
            {
                FlurryManager.Instance.LogEvent("點擊熱門討論");

                setNowStatus(ForumStatus.Popular);
            }
        }

        private void onMyInventoryBtnClicked(Object sender, EventArgs e)
        {
            // Same rule as the popular tab: the event is logged and the view switched only when
            // the status changes.
            if (fNowStatus != ForumStatus.MyIndividual)
            {
                FlurryManager.Instance.LogEvent("點擊我的庫存討論");

                setNowStatus(ForumStatus.MyIndividual);
            }
        }

        /// <summary>
        /// A null or empty message is ignored without showing the indicator.
        /// </summary>
        private async void onInputViewSendClicked(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                fIndicator.IsLoading(true);

                // The article goes to the stored inventory stock, whichever tab is visible.
                var response = await VirtualTradeDataCenter.CreateArticle(fMainLayout, fMyInventoryStockId, message);

                // On a null or failed response, the editor keeps its text and the list is not
                // reloaded; the indicator is cleared in either case.
                if (response != null && response.IsSuccess)
                {
                    FlurryManager.Instance.LogEvent("送出訊息的途徑", "from", "庫存討論");

                    fInputView.ResetEditorAndButton();

                    // Rebuilds the individual list with the stored key and name so the new article
                    // appears.
                    fIndividualList.SetOutputLayoutAndForumStatus(fMainLayout, ForumStatus.MyIndividual, fMyInventoryStockId, fMyInventoryStockName);

                    await fIndividualList.InitStockArticleList();
                }

                fIndicator.IsLoading(false);
            }
        }

        private void onAddInventoryBtnClicked(Object sender, EventArgs e)
        {
            // Raises AddInventoryBtnClicked for its subscribers, if there are any.
            AddInventoryBtnClicked?.Invoke();
        }
    }
}
