/*
 * A page that shows a URL in the web view declared in its XAML, under an action bar with a title
 * and a back button. The back button calls PopModalAsync, so this page is meant to be pushed
 * modally.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

// VT start
using VirtualTrade.Module;
using MobileFrontend.Screen;
// VT end

namespace VirtualTrade.Screen.Web
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WebPage : Xamarin.Forms.ContentPage
	{
        public WebPage(string title, string url)
        {
            InitializeComponent();

            // Must come after InitializeComponent, because it reads the page's Content to add the
            // safe-area strip.
            App.SetIPhoneXSafeArea(this);

            // 補上ActionBar
            VirtualTradeMethod.AddBackBtnActionBar(this.fMainLayout, title, this.onBackBtnClicked);

            this.fWebView.Source = url;
        }

        private void onBackBtnClicked(object sender, EventArgs e)
        {
            this.Navigation.PopModalAsync();
        }
    }
}
