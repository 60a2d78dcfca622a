/*
 * Builds one reply row inside a RelativeLayout: a circular avatar, the nickname with the creation
 * time below it, a like count and icon on the right, and the wrapped reply text. The constructor
 * copies the like state out of ArticleData and builds every child once. After that, only the like
 * label and icon change, and only through RefreshLikeDisplay. Tapping the like area just raises
 * OnLikeBtnClicked while the row is not liked, and the cell changes no state of its own on a tap.
 * The row's height follows the measured height of the content label.
 */
using System;
using MobileFrontend.Module.DataService.VariableClass;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VirtualTrade.Module;
using MobileFrontend.Module.Interface;
using FFImageLoading.Work;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using MobileFrontend.Visual.Element;

namespace VirtualTrade.Screen.Forum.ReplyList
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReplyListViewCell : CustomContentView
    {
        private ArticleData fData;

        /// <summary>
        /// Read once at construction; the layout lambdas below use this copy each time they run.
        /// </summary>
        private double fUIScale;
        private ImageSource fLikedImage, fUnLikedImage;
        private bool fIsLiked;
        private Image fLikeIcon;
        private Label fLikeCountLabel;
        private Color fLikedTextColor, fUnLikedTextColor;
        /// <summary>
        /// A local counter that moves away from fData.LikeCount after a refresh, because fData
        /// itself is never updated.
        /// </summary>
        private int fLikeCount;

        public long ArticleId { get { return fData.ArticleId; } }

        public event Action<ReplyListViewCell> OnLikeBtnClicked;

        public ReplyListViewCell(ArticleData data)
        {
            InitializeComponent();

            fData = data;
            fUIScale = App.GeneralUIScale;

            fLikedImage = ImageSource.FromFile("btn_like_org");
            fUnLikedImage = ImageSource.FromFile("btn_like");

            fLikedTextColor = Color.FromHex("#FF8800");
            fUnLikedTextColor = Color.FromHex("#6F6D6D");

            fIsLiked = data.IsLiked;
            fLikeCount = data.LikeCount;

            setAllView();
        }

        /// <summary>
        /// Moves the count by one from its current value rather than setting it from the argument.
        /// Calling with true twice adds two. Example: a count of 3 with true gives 4 in the liked
        /// colour and icon; a count of 1 with false gives 0, and the label is hidden.
        /// </summary>
        public void RefreshLikeDisplay(bool isLiked)
        {
            fIsLiked = isLiked;

            if (isLiked)
            {
                fLikeCount++;
                fLikeCountLabel.TextColor = fLikedTextColor;
                fLikeIcon.Source = fLikedImage;
            }
            else
            {
                fLikeCount--;
                fLikeCountLabel.TextColor = fUnLikedTextColor;
                fLikeIcon.Source = fUnLikedImage;
            }

            fLikeCountLabel.Text = fLikeCount.ToString();
            // Also hides the label when false is applied at 0, which drives the counter to -1.
            fLikeCountLabel.IsVisible = (fLikeCount > 0);
        }

        private void onLikeBtnClicked(object sender, EventArgs e)
        {
            // An already liked row ignores taps, so this button can only raise a like request,
            // never an unlike.
            if (!fIsLiked)OnLikeBtnClicked?.Invoke(this);
        }

        private void setAllView()
        {
            setHeadIcon();
            setName();
            setLikeDisplay();
            setCreateTime();
            setContent();
        }

        private void setHeadIcon()
        {
            // The Uri constructor throws if HeadImagePath is null or is not an absolute URI.
            var headImage = new CachedImage
            {
                Source = ImageSource.FromUri(new Uri(fData.HeadImagePath)),
            };
            var transform = new CircleTransformation();
            headImage.Transformations.Add(transform);

            // The arguments are x, y, width and height. Width and height are both 0.094 of the
            // parent width, so the circle stays round. With a parent 360 wide it sits at x 49.68
            // and is 33.84 square.
            fMainLayout.Children.Add(headImage,
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.138; }),
                                    Constraint.RelativeToParent(parent => { return 12 * fUIScale; }),
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.094; }),
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.094; }));
        }

        private void setName()
        {
            var nameLabel = new Label
            {
                Text = fData.NickName,
                TextColor = Color.FromHex("#A3A3A3"),
                FontSize = 13 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };

            // Its x of 0.244 is shared by the time and content labels, so the three left-align.
            fMainLayout.Children.Add(nameLabel,
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.244; }),
                                    Constraint.RelativeToParent(parent => { return 11 * fUIScale; }),
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.5; }),
                                    Constraint.RelativeToParent(parent => { return 18 * fUIScale; }));
        }

        private void setLikeDisplay()
        {
            fLikeCountLabel = new Label
            {
                Text = fLikeCount.ToString(),
                TextColor = fIsLiked? fLikedTextColor : fUnLikedTextColor,
                FontSize = 10 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
                IsVisible = (fLikeCount > 0),
            };

            // The label spans 0.801 to 0.891 of the width minus 1, ending just left of the icon at
            // 0.891. It is right-aligned so the count hugs the icon.
            fMainLayout.Children.Add(fLikeCountLabel,
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.801; }),
                                    Constraint.RelativeToParent(parent => { return 14 * fUIScale; }),
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.090 - 1; }),
                                    Constraint.RelativeToParent(parent => { return 14 * fUIScale; }));

            fLikeIcon = new Image
            {
                Aspect = Aspect.AspectFit,
                Source = fIsLiked? fLikedImage : fUnLikedImage,
            };

            fMainLayout.Children.Add(fLikeIcon,
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.891; }),
                                    Constraint.RelativeToParent(parent => { return 12 * fUIScale; }),
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.056; }),
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.056; }));

            // A transparent button laid over the icon, slightly wider (0.058 vs 0.056), with Scale
            // 2 drawing it at twice that size about its centre to give a larger tap target.
            var likeBtn = new Button
            {
                BackgroundColor = Color.Transparent,
                Scale = 2,
            };
            likeBtn.Clicked += onLikeBtnClicked;

            fMainLayout.Children.Add(likeBtn,
                        Constraint.RelativeToParent(parent => { return parent.Width * 0.891; }),
                        Constraint.RelativeToParent(parent => { return 12 * fUIScale; }),
                        Constraint.RelativeToParent(parent => { return parent.Width * 0.058; }),
                        Constraint.RelativeToParent(parent => { return parent.Width * 0.058; }));
        }

        private void setCreateTime()
        {
            var timeLabel = new Label
            {
                Text = VirtualTradeMethod.GetCreateTimeText(fData.CreateTime),
                TextColor = Color.FromHex("#B3B3B3"),
                FontSize = 11 * DeviceInfo.FontSizeScale,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };

            // Its y of 29 equals the name's y of 11 plus its height of 18, so the time sits
            // directly under the name.
            fMainLayout.Children.Add(timeLabel,
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.244; }),
                                    Constraint.RelativeToParent(parent => { return 29 * fUIScale; }),
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.5; }),
                                    Constraint.RelativeToParent(parent => { return 16 * fUIScale; }));
        }

        private void setContent()
        {
            // The wrap width comes from the screen width, not the parent width, so the line length
            // does not follow the row's actual width.
            var content = new Label
            {
                Text = fData.Content,
                TextColor = Color.FromHex("#404040"),
                FontSize = 14 * DeviceInfo.FontSizeScale,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                WidthRequest = DeviceInfo.ScreenWidth * 0.603,
            };

            // Starts at 47, just below the time label's bottom edge at 29 + 16 = 45, scaled the
            // same way.
            double contentY = 47 * fUIScale;

            // Only x and y are constrained, so the label's size comes from its WidthRequest and
            // its wrapped text.
            fMainLayout.Children.Add(content,
                                    Constraint.RelativeToParent(parent => { return parent.Width * 0.244; }),
                                    Constraint.RelativeToParent(parent => { return contentY; }));

            content.SizeChanged += (sender, e) =>
            {
                // Sets the whole cell's height to the content's top offset plus its measured
                // height plus 10 of bottom padding. At scale 1 with 60-unit-high text this gives
                // 47 + 60 + 10 = 117. The height is recomputed whenever the label resizes.
                HeightRequest = contentY + content.Height + 10 * fUIScale;
            };
        }
    }
}
