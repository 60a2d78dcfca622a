/*
 * Modal page that lists the replies to one forum article, and lets the user like a reply or post a
 * new one. The constructor wires the reply list and input view events and keeps the article and
 * the status of the page it was opened from. Each time the page appears, and after every
 * successful post, getReplyArticleListData refreshes the data and rebuilds the list. Every network
 * call runs on a task whose continuation updates the UI only when the response reports success.
 */
using MobileFrontend.Module;
using MobileFrontend.Module.DataService.VariableClass;
using MobileFrontend.Module.Interface;
using MobileFrontend.Screen;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VirtualTrade.Module;
using VirtualTrade.Screen.Forum.ReplyList;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Forum {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForumReplyPage : KeyboardOverlapPage
    {
        /// <summary>
        /// Article whose replies are shown; its ArticleId and StockId key every request, so it must
        /// not be null.
        /// </summary>
        private ArticleData fRepliedArticle = null;
        /// <summary>
        /// Status of the page this one was opened from; it is passed on to the reply list and picks
        /// the analytics label when a reply is sent.
        /// </summary>
        private ForumStatus fFromPageStatus = ForumStatus.Popular;
        private Indicator fIndicator = null;

		public ForumReplyPage (ForumStatus pageStatus, ArticleData repliedArticle)
		{
			this.InitializeComponent ();
            App.SetIPhoneXSafeArea(this);

            // The indicator is attached to the main layout and wraps each reply refresh.
            fIndicator = new Indicator(fMainLayout);
            MovableLayout = fMovableLayout;
            // Assigned to inherited properties, so the base page can move this layout and scroll
            // view when the keyboard overlaps them.
            MovableScrollView = fReplyList.Scroll;
            fFromPageStatus = pageStatus;
            fRepliedArticle = repliedArticle;
            fReplyList.OnItemLikeClicked += onReplyLikeClicked;
            fInputView.OnSendBtn += onInputViewSendClicked;

            VirtualTradeMethod.AddBackBtnActionBar(fMainLayout, "回覆", onBackBtnClicked);
        }

        protected override void OnAppearing() {
            base.OnAppearing();

            getReplyArticleListData();

            if(CommonConstant.DEVICE_ID == DeviceType.Ios) {
                //Xamarin.Forms的bug fix在KeyboardManager之後呼叫，干擾了KeyboardManager，造成每次輸入完後返回，內容會置中，所以改用下面方式先處理Xamarin.Forms fix，返回時會有晃動但沒有置中情形，
                fInputView.SetIsFocus(true);
                fInputView.SetIsFocus(false);
            } else if (CommonConstant.DEVICE_ID == DeviceType.Android) {
                // Enabled here and disabled in OnDisappearing, so the resize setting applies only
                // while this page is shown.
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(true);
            }
        }

        protected override void OnDisappearing() {
            if (CommonConstant.DEVICE_ID == DeviceType.Android) {
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);
            }

            base.OnDisappearing();
        }

        private void getReplyArticleListData() {
            fIndicator.IsLoading(true);

            long articleId = fRepliedArticle.ArticleId;

            // On failure the old list stays as it was, but the indicator is still switched off at
            // the end of the continuation.
            Task<bool> task = VirtualTradeDataCenter.RefreshReplyArticleList(fMainLayout, articleId);
            task.GetAwaiter().OnCompleted(() => {
                if (task.Result) {
                    List<ArticleData> replyList;
                    // A successful refresh with no cached entry for this article shows an empty
                    // list instead of leaving the list unset.
                    if (!VirtualTradeDataCenter.ArticleId2ReplyList.TryGetValue(articleId, out replyList)) {
                        replyList = new List<ArticleData>();
                    }

                    fReplyList.SetData(fFromPageStatus, fRepliedArticle, replyList);
                    fReplyList.Appear();
                }

                fIndicator.IsLoading(false);
            });
        }

        private void onBackBtnClicked(object sender, EventArgs e) {
            Navigation.PopModalAsync();
        }

        private void onReplyLikeClicked(ReplyListViewCell replyItem) {
            Task<LikeArticleResponse> task = VirtualTradeDataCenter.LikeArticle(fMainLayout, replyItem.ArticleId);
            task.GetAwaiter().OnCompleted(() => {
                LikeArticleResponse response = task.Result;
                if (response != null) {
                    if (response.IsSuccess) {
                        // A null or unsuccessful response leaves the cell's like display
                        // unchanged.
                        replyItem.RefreshLikeDisplay(true);
                    }
                }
            });
        }

        private void onInputViewSendClicked(string message) {
            // Null or empty text sends no request.
            if (!string.IsNullOrEmpty(message)) {
                Task<ReplyArticleResponse> task = VirtualTradeDataCenter.ReplyArticle(fMainLayout, fRepliedArticle.StockId, fRepliedArticle.ArticleId, message);
                task.GetAwaiter().OnCompleted(() => {
                    ReplyArticleResponse response = task.Result;
                    if (response != null) {
                        if (response.IsSuccess) {
                            //紀錄送出訊息的途徑
                            switch (fFromPageStatus) {
                                case ForumStatus.Popular:
                                FlurryManager.Instance.LogEvent("送出訊息的途徑", "from", "熱門回覆");
                                break;
                                case ForumStatus.MyIndividual:
                                FlurryManager.Instance.LogEvent("送出訊息的途徑", "from", "庫存回覆");
                                break;
                            }

                            fInputView.ResetEditorAndButton();
                            // Reloading the list is how the newly posted reply becomes visible.
                            getReplyArticleListData();
                        }
                    }
                });
            }
        }
    }
}
