/*
 * Builds one row of a forum article list. The constructor stores the article, the page status and
 * the layout flags, resolves the stock id and name, and calls setAllView, which adds each label
 * and icon to fMainLayout with RelativeLayout constraints scaled by App.GeneralUIScale. Positions
 * that depend on the nickname's rendered width are not fixed at construction. Two SizeChanged
 * handlers on fNickNameLabel re-add the create-time label and the content label once that width is
 * known, and the first such event also adds the transparent tap buttons. A like tap calls
 * VirtualTradeDataCenter.LikeArticle and updates the shared ArticleData and the like label and
 * icon in place, while reply and background taps push modal pages.
 */
using System;
using MobileFrontend.Module.DataService.VariableClass;
using MobileFrontend.Module.Interface;
using MobileFrontend.Visual.Element;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using VirtualTrade.Module;
using FFImageLoading;
using FFImageLoading.Work;

namespace VirtualTrade.Screen.Forum.ForumList
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForumListViewCell : CustomContentView
    {
        private readonly Color fOrangeColor    = Color.FromHex("#FF8800");                /// 橘色
        private readonly Color fGrayColor      = Color.FromHex("#6c6c6c");                /// 灰色
        /// <summary>
        /// Both like images are created once per cell and swapped into fLikeIconImage;
        /// onLikeBtnClicked switches to fIsLikeImage only after the server confirms the like.
        /// </summary>
        private readonly ImageSource fIsLikeImage   = ImageSource.FromFile("btn_like_org");   /// 已點愛心icon (實色)
        private readonly ImageSource fNotLikeImage  = ImageSource.FromFile("btn_like");       /// 未點愛心icon (空心)

        /// <summary>
        /// ArticleData is a reference type (the constructor casts it with as), so this is the
        /// caller's object: the constructor writes StockId and StockName into it, and a like tap
        /// changes IsLiked and LikeCount, and any other holder of the object sees those changes.
        /// </summary>
        private ArticleData fArticleData;                    /// 包含該cell所需的所有資料
        private double fUIScale;                             /// (iPhone XScale, iPhone AndroidScale, Ipad Scale, Ipad Android Scale) EX: 手機表單(1,1,1.32...), Ipad表單(1.25,1.25,1.68...)
        private bool fCanClickStock;                         /// 該頁面是否能點股票
        private bool fCanClickReply;                         /// 該頁面是否能點回應
        private Label fLikeCountLabel;                       /// 顯示讚人數
        private Image fLikeIconImage;                        /// 愛心符號
        private RelativeLayout fOutputLayout;                /// 切頁用的Layout
        private Label fNickNameLabel;                        /// 顯示暱稱
        /// <summary>
        /// At or above this nickname width, the create time drops to its own line and the content
        /// moves down; setTitle and setContent both compare against this same value.
        /// </summary>
        private double fCreateTimeNeedChangeLineCondition;   /// 換行條件
        private ForumStatus fCurPageStatus;                  /// 討論區狀態
        private string fStockID;                             /// 股票Id
        private string fStockName;                           /// 股票名稱
        /// <summary>
        /// Set by the first nickname SizeChanged in setContent, so setAllClickableView runs once
        /// even though the label can resize many times.
        /// </summary>
        private bool fIsClickableViewSet;                    /// 可點擊的View是否已設置


        /// <summary>
        /// 論壇ListView的Cell
        /// </summary>
        /// <param name="data"></param>
        public ForumListViewCell(ForumStatus pageStatus, ArticleData data, RelativeLayout outputLayout, bool canClickStock) : this(pageStatus, data, outputLayout, canClickStock, true)
        {
            
        }

        /// <summary>
        /// 論壇ListView的Cell
        /// </summary>
        /// <param name="data"></param>
        public ForumListViewCell(ForumStatus pageStatus, ArticleData data, RelativeLayout outputLayout, bool canClickStock, bool canClickReply)
        {
            InitializeComponent();

            /// 將所有參數賦值
            fCurPageStatus = pageStatus;
            fArticleData = data;
            // The scale is read once here, and every constraint uses this stored copy, so a later
            // change to App.GeneralUIScale does not move an existing row.
            fUIScale = App.GeneralUIScale;
            fOutputLayout = outputLayout;
            fCanClickStock = canClickStock;
            fCanClickReply = canClickReply;

            // Worked values: with fUIScale 1 the threshold is 93.1, and with 1.25 it is 116.375.
            fCreateTimeNeedChangeLineCondition = (185 - 91.9) * fUIScale;


			// The as cast yields null for any ArticleData that is not a ForumArticleData, which
			// selects the else branch.
			ForumArticleData forumArticleData = data as ForumArticleData;


			if (forumArticleData != null)
			{
				// Only the first StockInfo entry is used; a null or empty StockInfo throws here,
				// so forum articles must carry at least one stock.
				fStockID = forumArticleData.StockInfo[0].Key;
				fStockName = forumArticleData.StockInfo[0].Name;
                /// 存進ArticleData中
                data.StockId = fStockID;
				data.StockName = fStockName;
			}
			else
			{
				// Other article types must arrive with StockId and StockName already filled.
				// Either may be null or empty, and setBackGroundClickable checks both before
				// navigating.
				fStockID = data.StockId;
				fStockName = data.StockName;
			}

            // setAllView runs last because each builder reads the fields assigned above when it
            // creates its views.
            setAllView();
        }

        /// <summary>
        /// 當愛心Button被點按時
        /// </summary>
        private async void onLikeBtnClicked(Object sender, EventArgs e)
        {
            // This cell never unlikes, so once IsLiked is true, further taps send no request.
            if (fArticleData.IsLiked)
            {
                /// 如果你愛了該文章，什麼都不會發生
                return;
            }

            /// 存成已按讚
            fArticleData.IsLiked = true;
            /// Call Server API按讚後接收回應訊息
            LikeArticleResponse response = await VirtualTradeDataCenter.LikeArticle(fOutputLayout, fArticleData.ArticleId);

            /// 如果沒有回應訊息（response == null）或者回應不成功（response.IsSuccess == false），直接return
            if (response == null || response.IsSuccess == false)
            {
                // IsLiked is set before the await, which blocks a second tap while the request is
                // pending. On failure it is reset so the user can try again; the label and icon
                // were not changed yet, so nothing else needs rolling back.
                fArticleData.IsLiked = false;
                return;
            }
            else
            {
                /// 按讚成功，改變顏色並顯示
                fArticleData.LikeCount += 1;
                // Example: a row drawn with 0 likes has a transparent count. After a successful
                // like, the text becomes 1 and the colour orange, so the count appears.
                fLikeCountLabel.Text = fArticleData.LikeCount.ToString();
                fLikeCountLabel.TextColor = fOrangeColor;
                fLikeIconImage.Source = fIsLikeImage;
            }
        }

        /// <summary>
        /// 當回應Button被點按後
        /// </summary>
        private void onReplyBtnClicked(Object sender, EventArgs e)
        {
            // The transparent reply button is added even when replies are disabled, and this check
            // is what makes it do nothing in that case.
            if (fCanClickReply)
            {
				// The reply page receives the same ArticleData reference this cell holds, not a
				// copy.
				VirtualTradeMethod.PushModalAsyncBlockDoubleClick(App.Instance.MainPage, new ForumReplyPage(fCurPageStatus, fArticleData));
				// The refresh flag is set on VirtualTradeDataCenter, not on this cell, so clearing
				// it is not limited to this row.
				VirtualTradeDataCenter.CanRefreshForumData = false;
            }
        }


        /// <summary>
        /// 將所有元件依序設置
        /// </summary>
        private void setAllView()
        {
            // The order matters. setContent subscribes to fNickNameLabel, which exists only after
            // setTitle. Because setTitle's handler is subscribed first, each nickname resize
            // places the create time before the content.
            setHeadIcon();
            setStock();
            setTitle();
            setContent();
            // setLikeDisplay creates fLikeCountLabel and fLikeIconImage, which onLikeBtnClicked
            // later updates; the like button itself is added only after the first nickname resize.
            setLikeDisplay();
            setReplyDisplay();
        }

        private void setHeadIcon()
        {
            // With no head image path no avatar view is added, and the nickname and content keep
            // their fixed left offset, so that space stays empty.
            if (string.IsNullOrEmpty(fArticleData.HeadImagePath))
            {
                return;
            }
            else
            {
                // The Uri constructor throws UriFormatException for a relative or malformed
                // string, so HeadImagePath must be an absolute URI.
                Uri headPath = new Uri(fArticleData.HeadImagePath);
                if (headPath != null)
                {
                    /// 讀取CachedImage資料
                    CachedImage headIcon = new CachedImage();
                    // CachedImage loads the remote image asynchronously and applies the circle
                    // transformation added below to the loaded bitmap.
                    headIcon.Source = ImageSource.FromUri(headPath);
                    /// 創造一個圓形轉換器
                    CircleTransformation circleTransformation = new CircleTransformation();
                    headIcon.Transformations.Add(circleTransformation);

                    // Example at parent width 400: the avatar is placed at x 16 and y 26 *
                    // fUIScale and drawn 37.2 wide and high. Tying both sides to the width keeps
                    // it square.
                    fMainLayout.Children.Add(headIcon,
                                             Constraint.RelativeToParent((parent) =>
                                             {
                                                 return parent.Width * 0.04;
                                             }),
                                             Constraint.RelativeToParent((parent) =>
                                             {
                                                 return 26 * fUIScale;
                                             }),
                                             Constraint.RelativeToParent((parent) =>
                                             {
                                                 return parent.Width * 0.093;
                                             }),
                                             Constraint.RelativeToParent((parent) =>
                                             {
                                                 return parent.Width * 0.093;
                                             }));
                }
            }
        }

        /// <summary>
        /// 設置股票名稱
        /// </summary>
        private void setStock()
        {
            // The stock name is underlined text, but the label has no tap handler. When
            // fCanClickStock is true, a tap on it reaches the full-row background button, which
            // lies above it.
            ExtendedLabel stockLabel = new ExtendedLabel
            {
                Text = fStockName,
                TextColor = new Color(1.0, 0.525, 0.0),
                FontSize = 11 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
				    IsUnderline = true,
            };

            // The label box is one full parent width wide but starts 4% in, so its box reaches
            // past the right edge; height is null so it takes its measured height.
            fMainLayout.Children.Add(stockLabel,
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return parent.Width * 0.04;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return 8 * fUIScale;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return parent.Width;
                                    }),
                                    null);
        }




        /// <summary>
        /// 設置標題（暱稱 和 創建時間）
        /// </summary>
        private void setTitle()
        {
            // Kept in a field because its measured width drives the placement of both the create
            // time and the content.
            fNickNameLabel = new Label
            {
                Text = fArticleData.NickName,
                TextColor = Color.FromHex("#A3A3A3"),
                FontSize = 13 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };

            // The create-time label is not added here. It is added only from the SizeChanged
            // handler below, once the nickname width is known.
            Label createTimeLabel = new Label
            {
                Text = VirtualTradeMethod.GetCreateTimeText(fArticleData.CreateTime),
                TextColor = Color.FromHex("#B3B3B3"),
                FontSize = 11 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };

            /// 根據暱稱的長度設定時間的位置設定
            fNickNameLabel.SizeChanged += (sender, e) =>
            {
                // Remove-then-add keeps a single copy while SizeChanged fires repeatedly, and
                // rebuilds the constraints for the new width. On the first call the label is not a
                // child yet, and Remove does nothing.
                fMainLayout.Children.Remove(createTimeLabel);
                /// 當暱稱之寬度大於某數值，令createTimeLabel換行
                if (fNickNameLabel.Width >= fCreateTimeNeedChangeLineCondition)
                {
                    // Wrapped case: the time sits under the nickname, left-aligned with it at 15%
                    // of width, at y 42 * fUIScale.
                    fMainLayout.Children.Add(createTimeLabel,
                                             Constraint.RelativeToParent((parent) =>
                                                {
                                                    return parent.Width * 0.15;
                                                }),
                                             Constraint.RelativeToParent((parent) =>
                                                {
                                                    return 42 * fUIScale;
                                                }),
                                             null,
                                             Constraint.RelativeToParent((parent) =>
                                                {
                                                    return 16 * fUIScale;
                                                }));
                }
                /// 否則，維持原相對位置
                else
                {
                    fMainLayout.Children.Add(createTimeLabel,
                                            Constraint.RelativeToParent((parent) =>
                                                {
                                                    // Inline case: x is computed at layout time from the
                                                    // nickname's current X and Width. Example: parent
                                                    // 400, scale 1 and a nickname 80 wide give 60 + 80 +
                                                    // 9 = 149.
                                                    return fNickNameLabel.X + fNickNameLabel.Width + 9 * fUIScale;
                                                }),
                                            Constraint.RelativeToParent((parent) =>
                                                {
                                                    return 27 * fUIScale;
                                                }),
                                            null,
                                            Constraint.RelativeToParent((parent) =>
                                                {
                                                    return 16 * fUIScale;
                                                }));
                }
            };

            // Width is null, so the label takes its natural width; that measured width is what the
            // two SizeChanged handlers compare against the threshold.
            fMainLayout.Children.Add(fNickNameLabel,
                                     Constraint.RelativeToParent((parent) =>
                                     {
                                         return parent.Width * 0.15;
                                     }),
                                     Constraint.RelativeToParent((parent) =>
                                     {
                                         return 27 * fUIScale;
                                     }),
                                     null,
                                     Constraint.RelativeToParent((parent) =>
                                     {
                                         return 15 * fUIScale;
                                     }));
        }


        /// <summary>
        /// 設置讚按了多少個
        /// </summary>
        private void setLikeDisplay()
        {
            Color likeCountColor;

			// A zero count hides the number by making it transparent while the label stays in the
			// layout, so a later like can reveal it by changing only the colour.
			bool hasNoLike = fArticleData.LikeCount == 0;


            if (hasNoLike)
            {
                likeCountColor = Color.Transparent;
            }
            else
            {
                // A non-zero count is orange if this user liked the article and gray otherwise.
                likeCountColor = fArticleData.IsLiked ? fOrangeColor : fGrayColor;
            }

            /// 讚數
            fLikeCountLabel = new Label()
            {
                Text = fArticleData.LikeCount.ToString(),
                TextColor = likeCountColor,
                FontSize = 10 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
            };

            /// 愛心
            fLikeIconImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                Source = fArticleData.IsLiked ? fIsLikeImage : fNotLikeImage,
            };

            // fCanClickReply also decides placement. With replies shown, the like pair sits at
            // 70%/80% of width to leave room for the reply pair; without them it moves right to
            // about 80%/89%.
            if (fCanClickReply)
            {
                fMainLayout.Children.Add(fLikeCountLabel,
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.7;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 10 * fUIScale;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            // Example at parent width 400: the right-aligned count
                                            // box starts at 280 and is 35 wide (400 * 0.09 - 1),
                                            // so the number ends at 315, just left of the heart at
                                            // 320.
                                            return parent.Width * 0.09 - 1;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 14 * fUIScale;
                                        }));

                fMainLayout.Children.Add(fLikeIconImage,
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return parent.Width * 0.8;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return 9 * fUIScale;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return parent.Width * 0.056;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return parent.Width * 0.056;
                                         }));
            }
            else
            {
                // Here the count sits at 14 rather than 10 * fUIScale and the heart at 12 rather
                // than 9, matching the like button that setAllClickableView places in the same
                // case.
                fMainLayout.Children.Add(fLikeCountLabel,
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.801;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 14 * fUIScale;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.09 - 1;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 14 * fUIScale;
                                        }));

                fMainLayout.Children.Add(fLikeIconImage,
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return parent.Width * 0.891;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return 12 * fUIScale;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return parent.Width * 0.056;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return parent.Width * 0.056;
                                         }));
            }

        }

        /// <summary>
        /// 設置回應訊息有幾個
        /// </summary>
        private void setReplyDisplay()
        {
            /// 如果無法點回應按鈕，直接跳出
            if (fCanClickReply == false)
            {
                // Without reply access neither the reply count nor its icon is drawn, though
                // setAllClickableView still adds the transparent reply button.
                return;
            }

            // As with likes, a zero reply count stays in the layout but is transparent; a non-zero
            // count is orange and is shown with the orange icon.
            Label replyCountLabel = new Label()
            {
                Text = fArticleData.ReplyCount.ToString(),
                TextColor = fArticleData.ReplyCount > 0 ? fOrangeColor : Color.Transparent,
                FontSize = 10 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
            };

            fMainLayout.Children.Add(replyCountLabel,
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.817;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 10 * fUIScale;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.09 - 1;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 14 * fUIScale;
                                        }));

            Image replyIconImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                Source = fArticleData.ReplyCount > 0 ? ImageSource.FromFile("btn_messenger_org") : ImageSource.FromFile("btn_messenger"),
            };

            // This icon at 91.6% of width lies under the transparent reply button that is added
            // later at 90.7% with a slightly larger square.
            fMainLayout.Children.Add(replyIconImage,
                                     Constraint.RelativeToParent((parent) =>
                                     {
                                         return parent.Width * 0.916;
                                     }),
                                     Constraint.RelativeToParent((parent) =>
                                     {
                                         return 7 * fUIScale;
                                     }),
                                     Constraint.RelativeToParent((parent) =>
                                     {
                                         return parent.Width * 0.056;
                                     }),
                                     Constraint.RelativeToParent((parent) =>
                                     {
                                         return parent.Width * 0.056;
                                     }));
        }

        /// <summary>
        /// 設置發文內容
        /// </summary>
        private void setContent()
        {
            // TailTruncation cuts off content that does not fit and ends it with an ellipsis, so
            // the measured height stays bounded.
            Label content = new Label
            {
                Text = fArticleData.Content,
                TextColor = Color.FromHex("#404040"),
                FontSize = 14 * DeviceInfo.FontSizeScale,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
            };
            // The width comes from the device screen width, not the parent, so it does not follow
            // the row's own width. Example: a 375-wide screen gives about 296.6.
            content.WidthRequest = DeviceInfo.ScreenWidth * 0.791;

            // This is the starting value. The nickname handler replaces it with 45 or 60 *
            // fUIScale, and both the Y constraint and HeightRequest read this captured variable.
            double contentY = 48 * fUIScale;

            fNickNameLabel.SizeChanged += (sender, e) =>
            {
                // The same threshold as the create-time handler, so the content moves down exactly
                // when the time wraps to its own line.
                if (fNickNameLabel.Width >= fCreateTimeNeedChangeLineCondition)
                {
                    contentY = 60 * fUIScale;
                }
                else
                {
                    contentY = 45 * fUIScale;
                }

                // The content is removed and re-added so only one copy is present and its Y
                // constraint is rebuilt; the constraint reads contentY through the closure, not a
                // value copied now.
                fMainLayout.Children.Remove(content);
                fMainLayout.Children.Add(content,
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return parent.Width * 0.15;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return contentY;
                                         }));

                // Clickable views are added once, after the first resize. Because they are added
                // after the other views, they sit above them in the layout's drawing order and
                // receive the taps.
                if (!fIsClickableViewSet)
                {
                    fIsClickableViewSet = true;
                    setAllClickableView();
                }
            };

            content.SizeChanged += (sender, e) =>
            {
                // Example: scale 1, a short nickname and content 20 high give 45 + 20 + 10, a
                // height request of 75. It is recomputed each time the content resizes.
                HeightRequest = contentY + content.Height + 10 * fUIScale;
            };
        }

        /// <summary>
        /// 設置可點擊的View
        /// </summary>
        private void setAllClickableView()
        {
            // The background button is added first, so the like and reply buttons added afterwards
            // lie above it and take taps in their own areas.
            setBackGroundClickable();


            Button likeButton = new Button()
            {
                BackgroundColor = Color.Transparent,
            };
            // Scale 2 draws the transparent button at twice its laid-out size around its centre,
            // making it larger than the icon it covers.
            likeButton.Scale = 2;

            /// 給愛心Button設置事件當被點擊後
            likeButton.Clicked += onLikeBtnClicked;

            if (fCanClickReply)
            {
                // Example at width 400: x 316 with a 23.2 square, just around the heart at x 320,
                // which is 22.4 wide.
                fMainLayout.Children.Add(likeButton,
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.79;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 9 * fUIScale;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.058;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.058;
                                        }));
            }
            else
            {
                fMainLayout.Children.Add(likeButton,
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.891;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return 12 * fUIScale;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.058;
                                        }),
                                        Constraint.RelativeToParent((parent) =>
                                        {
                                            return parent.Width * 0.058;
                                        }));
            }


            Button replyButton = new Button()
            {
                BackgroundColor = Color.Transparent,
            };
            replyButton.Scale = 2;

            /// 給回應Button設置事件當被點擊後
            replyButton.Clicked += onReplyBtnClicked;

            // Added whatever the value of fCanClickReply; onReplyBtnClicked ignores taps when
            // replies are disabled.
            fMainLayout.Children.Add(replyButton,
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return parent.Width * 0.907;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return 9 * fUIScale;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return parent.Width * 0.058;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return parent.Width * 0.058;
                                    }));
        }

        /// <summary>
        /// 設置背景可點擊Button（只會作用在股票的部分）
        /// </summary>
        private void setBackGroundClickable()
        {
            /// 文章鈕
            if (fCanClickStock)
            {
                // The button is transparent and covers the whole row, from 0,0 to full width and
                // height, so any tap not caught by the like or reply buttons opens the stock page.
                Button clickableButton = new Button()
                {
                    BackgroundColor = Color.Transparent,
                };

                /// 背景點擊後
                clickableButton.Clicked += (s, e) => 
                {
                    // Navigation needs both the id and the name; if either is null or empty, the
                    // tap does nothing.
                    if (!string.IsNullOrEmpty(fStockID) && !string.IsNullOrEmpty(fStockName))
                    {
                        FlurryManager.Instance.LogEvent("點擊熱門頁標籤", "stockID", fStockID);
						// The stock page takes the id and name resolved in the constructor, which
						// for forum articles come from the first StockInfo entry.
						VirtualTradeMethod.PushModalAsyncBlockDoubleClick(App.Instance.MainPage, new ForumIndividualStockPage(fStockID, fStockName));
						VirtualTradeDataCenter.CanRefreshForumData = false;
                    }

                };

                fMainLayout.Children.Add(clickableButton,
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return 0;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return 0;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return parent.Width * 1;
                                    }),
                                    Constraint.RelativeToParent((parent) =>
                                    {
                                        return parent.Height * 1;
                                    }));
            }
        }
    }
}
