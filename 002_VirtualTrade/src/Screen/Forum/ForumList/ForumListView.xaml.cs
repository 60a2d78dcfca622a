/*
 * Shows a vertical list of forum articles, either the popular list or one stock's list, and loads
 * more as the user scrolls near the bottom. The caller sets the output layout, status and stock
 * through SetOutputLayoutAndForumStatus before calling InitStockArticleList. Init clears the list
 * and resets the paging cursor. Each refresh then asks VirtualTradeDataCenter for fFetchSize
 * articles, passing the smallest article id shown so far, and appends a cell plus a separator line
 * per returned article.
 */
using FFImageLoading.Forms;
using MobileFrontend.Visual.Element;
using System;
using System.Collections.Generic;
using VirtualTrade.Module;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Forum.ForumList
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForumListView : CustomContentView
    {
        private ForumStatus fForumStatus;
        private RelativeLayout fOutputLayout;
        private string fStockId;
        private string fStockName;
        /// <summary>
        /// Smallest ArticleId appended so far, sent as the paging cursor on the next fetch; 0 means
        /// nothing has been loaded yet.
        /// </summary>
        private long fArticleId;
        /// <summary>
        /// True only while a refresh is running, so overlapping calls return at once instead of
        /// appending the same page twice.
        /// </summary>
        private bool fGettingArticleList;

        /// <summary>
        /// Number of articles requested per fetch.
        /// </summary>
        private int fFetchSize = 7;

        public ScrollView Scroll { get { return fScrollView; } }


        public ForumListView()
        {
            InitializeComponent();

            //註冊ScrollView ScrollChangeEvent
            fScrollView.Scrolled += async (s, e) =>
            {
                // Scrolled fires on every movement, so this can start many refreshes; the busy
                // flag drops all but the one already running.
                await DetectIsScrollEnd(e.ScrollY);
            };
        }

        public override void Appear()
        {
            base.Appear();
        }

        public void SetOutputLayoutAndForumStatus(RelativeLayout outputLayout, ForumStatus status, string stockId = "", string stockName = "")
        {
            fOutputLayout = outputLayout;
            fForumStatus = status;
            fStockId = stockId;
            fStockName = stockName;
        }

        /// <summary>
        /// 股票文章頁面初始化
        /// </summary>
        public async System.Threading.Tasks.Task InitStockArticleList()
        {
            //清除個股板塊
            fStackLayout.Children.Clear();

            // Resetting the cursor makes the first fetch start from the beginning rather than
            // after the last page of a previous list.
            fArticleId = 0;

            await RefreshStockArticleList();
        }

        public async System.Threading.Tasks.Task RefreshStockArticleList()
        {

            if (fGettingArticleList)
                return;

            fGettingArticleList = true;

            switch (fForumStatus)
            {
                case ForumStatus.Popular:
                    if (await VirtualTradeDataCenter.RefreshPopularArticleList(fOutputLayout, MobileFrontend.Module.ForumPopularArticleType.Popular, string.Empty, fArticleId, fFetchSize))//請求留言區
                    {
                        addData(fForumStatus, VirtualTradeDataCenter.PopularArticleList);
                    }
                    break;
                case ForumStatus.IndividualStock:
                case ForumStatus.MyIndividual:
                    // Without a stock id these statuses fetch nothing, but the busy flag below is
                    // still cleared.
                    if (!string.IsNullOrEmpty(fStockId))
                    {
                        if (await VirtualTradeDataCenter.RefreshStockArticleList(fOutputLayout, fStockId, fStockName, fArticleId, fFetchSize))//請求留言區
                        {
                            List<MobileFrontend.Module.DataService.VariableClass.ArticleData> allArticleData = null;
                            if (VirtualTradeDataCenter.CommKey2ArticleList.TryGetValue(fStockId, out allArticleData))
                            {
                                addData(fForumStatus, allArticleData);
                            }
                        }
                    }
                    break;
            }
            fGettingArticleList = false;
        }

        /// <summary>
        /// 整合個股資料
        /// </summary>
        /// <param name="pageStatus"></param>
        /// <param name="allArticleData"></param>
        private void addData(ForumStatus pageStatus, List<MobileFrontend.Module.DataService.VariableClass.ArticleData> allArticleData)
        {
            // Read from the field rather than the pageStatus parameter; the callers here pass the
            // field, so both agree.
            var isPopular = fForumStatus == ForumStatus.Popular;

            foreach (var data in allArticleData)
            {
                var cell = new ForumListViewCell(pageStatus, data, fOutputLayout, isPopular);
                fStackLayout.Children.Add(cell);

                addSeparateLine();

                // Keeps the minimum id, e.g. starting at 0 with articles 120, 118, 115 leaves 115
                // as the next cursor.
                if (fArticleId == 0 || data.ArticleId < fArticleId)
                    fArticleId = data.ArticleId;
            }
        }

        private void addSeparateLine()
        {
            // Width scales with App.GeneralUIScale so the line matches the layout on different
            // screen sizes.
            BoxView separateLine = new BoxView()
            {
                WidthRequest = 292 * App.GeneralUIScale,
                HeightRequest = 1,
                BackgroundColor = Color.FromHex("#C4C4C4"),
            };
            separateLine.HorizontalOptions = LayoutOptions.Center;

            fStackLayout.Children.Add(separateLine);
        }

        private async System.Threading.Tasks.Task DetectIsScrollEnd(double scrollY)
        {
            double offset = 3;
            //滑到底
            if (scrollY >= fScrollView.ContentSize.Height - fScrollView.Height - offset)
            {
                await RefreshStockArticleList();

            }
        }

    }
}
