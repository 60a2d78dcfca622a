/*
 * Toggles a collapsible bar: the handler flips the pull-down arrow between -90 and 90 degrees,
 * then notifies the owner through a callback.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Visual.Element;

namespace VirtualTrade.Screen.Forum.MyInventoryBar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyInventoryBarView : CustomContentView
    {
        /// <summary>
        /// The owner sets this to react to taps. It may stay null.
        /// </summary>
        public Action OnBarToShowHide;

        public MyInventoryBarView()
        {
            InitializeComponent();
        }

        public void ChangePullDownImage()
        {
           
            // Any rotation other than exactly -90 becomes -90, so repeated calls alternate.
            if (fPullDownImage.Rotation.Equals(-90))
                fPullDownImage.Rotation = 90;
            else
                fPullDownImage.Rotation = -90;
                       
        }

        public void ChangeNameKey(string nameKey)
        {
            fStockInfoLabel.Text = nameKey;
        }

        private void onCenterLayout(object sender, EventArgs e)
        {
            // The arrow flips before the callback runs.
            ChangePullDownImage();

            if (OnBarToShowHide != null)
                OnBarToShowHide.Invoke();
        }
    }
}
