/*
 * Puts a loading spinner over a page and blocks the UI while it runs. The constructor builds a
 * transparent frame that holds a centered dark square with the spinner. It adds the frame to the
 * given RelativeLayout and leaves it hidden. IsLoading then shows or hides the frame and the
 * spinner together, and GetIsLoading reads the state back.
 */
using MobileFrontend.Visual;
using Xamarin.Forms;

namespace VirtualTrade.Module {
    /// <summary>
    ///在畫面上呈現 Indicator
    /// 並透過 IsLoading 控制是否 show
    /// </summary>
    public class Indicator {
        /// <summary>
        /// Transparent frame stretched over the layout; its visibility is what blocks or frees the
        /// UI.
        /// </summary>
        Frame fFullScreenBlock;
        Frame fBackground;
        ActivityIndicator fIndicator;
        public Indicator(RelativeLayout mainLayout) {
            initIndicator(mainLayout);
        }

        /// <summary>
        /// 轉場時是否顯示 Indicator，可以用此方式控制要不要阻擋 UI
        /// </summary>
        /// <param name="isLoading">是否顯示</param>
        public void IsLoading(bool isLoading)
        {
            fFullScreenBlock.IsVisible    = isLoading;
            fIndicator.IsRunning = isLoading;
            fIndicator.IsVisible = isLoading;
        }

        /// <summary>
        /// Reads the spinner's visibility, which IsLoading keeps in step with the blocking frame.
        /// </summary>
        public bool GetIsLoading() {
            return fIndicator.IsVisible;
        }

        private void initIndicator(RelativeLayout mainLayout) {
            fFullScreenBlock = new Frame {
                BackgroundColor = Color.Transparent,
                HasShadow = false,
                IsVisible = false
            };
            fBackground    = new Frame {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                BackgroundColor = Color.FromHex("#7A000000"),
                HasShadow = false
            };
            fIndicator = new ActivityIndicator {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50,
                Color = Color.White,
                IsVisible = false
            };
            // The spinner is drawn at double scale on iOS and normal scale on Android; other
            // platforms keep the default.
            switch (Device.RuntimePlatform) {
                case Device.iOS:
                    fIndicator.Scale = 2;
                    break;
                case Device.Android:
                    fIndicator.Scale = 1;
                    break;
            }
            fFullScreenBlock.Content = fBackground;
            fBackground.Content      = fIndicator;
            mainLayout.AddChildren(fFullScreenBlock, new double[] { 0, 0, 1, 1 });
        }
    }
}
