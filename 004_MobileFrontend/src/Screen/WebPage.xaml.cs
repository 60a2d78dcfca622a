/*
 * Shows a URL in a web view under a title bar, and goes back using the pop style chosen at
 * construction.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileFrontend.Screen
{
    public partial class WebPage : ContentPage
    {
        private PopPageType fPopPageType;

        public WebPage()
        {
            InitializeComponent ();
        }

        public WebPage(string title, string url, Xamarin.Forms.ImageSource actionBarBackground,PopPageType popPageType=PopPageType.PopAsync):this()
        {
            fActionBarBackground.Source=actionBarBackground;
            fLabelTitle.Text=title;
            fWebView.Source=url;
            this.fPopPageType = popPageType;
        }

        /// <summary>
        /// Pops from the modal stack for PopModalAsync and from the normal stack for PopAsync (the
        /// default), and ignores other values; the pop is not awaited.
        /// </summary>
        void  Back_Click (object sender, EventArgs e)
        {
            switch (fPopPageType) 
            {
            case PopPageType.PopAsync:
                Navigation.PopAsync();
                break;
            case PopPageType.PopModalAsync:
                Navigation.PopModalAsync();
                break;
            default:
                break;
            }
        }
    }
}
