/*
 * A test page that fills the screen with a web view and puts a small blue button in the top-left
 * corner. A root instance creates its own WebView. Its button changes that view's address and
 * pushes a modal, non-root copy of the page that is given the same WebView instance. The button on
 * the copy pops it again, so one WebView object is placed in both pages instead of each page
 * loading its own.
 */
using MobileFrontend.Module;
using MobileFrontend.Screen;
using MobileFrontend.Visual;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.TestWeb
{
    public partial class TestWebPage : Xamarin.Forms.ContentPage
    {
        private WebView fWebView;
        private Button fButton;

        /// <summary>
        /// Decides which click handler the button gets: push on the root page, pop on the modal
        /// copy.
        /// </summary>
        private bool fIsRootPage;

        public TestWebPage(bool isRootPage, WebView webView)
        {
            InitializeComponent();

            fIsRootPage = isRootPage;

            if (isRootPage)
            {
                fWebView = new WebView();
                fWebView.Source = "https://www.google.com/";

                fMainLayout.Children.Add(fWebView,
                    Constraint.RelativeToParent((parent) => 0),
                    Constraint.RelativeToParent((parent) => 0),
                    Constraint.RelativeToParent((parent) => parent.Width),
                    Constraint.RelativeToParent((parent) => parent.Height));
            }
            else
            {
                // On a non-root page fWebView is never assigned, and the view passed in is shown
                // instead.
                fMainLayout.Children.Add(webView,
                    Constraint.RelativeToParent((parent) => 0),
                    Constraint.RelativeToParent((parent) => 0),
                    Constraint.RelativeToParent((parent) => parent.Width),
                    Constraint.RelativeToParent((parent) => parent.Height));
            }

            fButton = new Button();
            fButton.BackgroundColor = Color.Blue;
            // The button is added after the web view, so it draws on top of it. It covers 10% of
            // the page's width and height at the origin.
            fMainLayout.Children.Add(fButton,
                Constraint.RelativeToParent((parent) => 0),
                Constraint.RelativeToParent((parent) => 0),
                Constraint.RelativeToParent((parent) => parent.Width * 0.1),
                Constraint.RelativeToParent((parent) => parent.Height * 0.1));

            if (fIsRootPage)
            {
                fButton.Clicked += (sender, e) =>
                {
                    // The copy receives fWebView itself, so the new address set just below loads
                    // in the same view the modal page shows.
                    TestWebPage page = new TestWebPage(false, fWebView);

                    fWebView.Source = "https://drive.google.com/drive/my-drive";

                    this.Navigation.PushModalAsync(page);
                };
            }
            else
            {
                fButton.Clicked += (sender, e) =>
                {
                    this.Navigation.PopModalAsync();
                };
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
