/*
 * Shows a reply thread: the article being replied to comes first as a non-interactive forum list
 * cell, then one reply cell per reply, with a thin separator after every row. SetData only stores
 * the data, clears the layout and marks the view dirty. The rows are built lazily on the next
 * Appear, so calling Appear repeatedly does not rebuild them. Like taps from any reply cell are
 * passed upward unchanged through OnItemLikeClicked, so the owner decides what a like does.
 */
using System;
using System.Collections.Generic;
using MobileFrontend.Visual.Element;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using MobileFrontend.Module.Interface;
using Flurry.Analytics;
using VirtualTrade.Screen.Forum.ForumList;
using MobileFrontend.Module.DataService.VariableClass;

namespace VirtualTrade.Screen.Forum.ReplyList
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReplyListView : CustomContentView
    {
        private ArticleData fRepliedArticleData;
        private List<ArticleData> fReplyArticleData;

        /// <summary>
        /// Set by SetData and cleared once display has run in Appear, so each SetData causes
        /// exactly one rebuild.
        /// </summary>
        private bool fIsDirty;
        private ForumStatus fFromPageStatus;

        public ScrollView Scroll { get { return fScrollView; } }

        /// <summary>
        /// Passed into the top ForumListViewCell when rows are built, so it should be assigned
        /// before the Appear that follows SetData.
        /// </summary>
        public RelativeLayout OutputLayout { get; set; }

        public event Action<ReplyListViewCell> OnItemLikeClicked;

        public ReplyListView()
        {
            InitializeComponent();
        }

        public void SetData(ForumStatus pageStatus, ArticleData repliedArticle, List<ArticleData> replyArticle)
        {
            // The old rows are removed at once, so the view stays empty from SetData until the
            // next Appear builds the new rows.
            fMainLayout.Children.Clear();

            fFromPageStatus = pageStatus;
            fRepliedArticleData = repliedArticle;
            fReplyArticleData = replyArticle;

            fIsDirty = true;
        }

        public override void Appear()
        {
            base.Appear();

            // Without this guard every Appear would append a second copy of all rows, because
            // display adds children without clearing them.
            if (fIsDirty)
            {
                display();

                fIsDirty = false;
            }
        }

        private void display()
        {
            ForumListViewCell repliedCell = new ForumListViewCell(fFromPageStatus, fRepliedArticleData, OutputLayout, false, false);
            fMainLayout.Children.Add(repliedCell);

            addSeparateLine();

            // With an empty reply list, only the replied-to cell and one separator are shown.
            foreach (ArticleData aData in fReplyArticleData)
            {
                ReplyListViewCell cell = new ReplyListViewCell(aData);
                cell.OnLikeBtnClicked += onItemLikeClicked;
                fMainLayout.Children.Add(cell);

                addSeparateLine();
            }
        }

        private void addSeparateLine()
        {
            // The width scales with App.GeneralUIScale, e.g. a scale of 1.5 gives a 438-unit line.
            var boxView = new BoxView
            {
                WidthRequest = 292 * App.GeneralUIScale,
                HeightRequest = 1,
                BackgroundColor = Color.FromHex("#C4C4C4"),
                HorizontalOptions = LayoutOptions.Center,
            };

            fMainLayout.Children.Add(boxView);
        }

        /// <summary>
        /// Forwards the tapped cell so the listener can use its ArticleId and call
        /// RefreshLikeDisplay on it.
        /// </summary>
        private void onItemLikeClicked(ReplyListViewCell item)
        {
            OnItemLikeClicked?.Invoke(item);
        }
    }
}
