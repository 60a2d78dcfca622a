/*
 * Shows an account screen with a hamburger action bar whose taps are forwarded to the
 * HamburgerClicked callback. On Android, Appear turns keyboard resizing on with extra tab-bar
 * height, and Disappear turns it off again. SetAccountTitle hides the general title and shows the
 * account type and name instead.
 */
using System;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MobileFrontend.Module;
using MobileFrontend.Visual.Element;
using VirtualTrade.Module;
using MobileFrontend.Module.Interface;

namespace VirtualTrade.Screen.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPageView : CustomContentView
    {
        /// <summary>
        /// Null until the owner assigns it; taps then do nothing.
        /// </summary>
        public Action HamburgerClicked = null;

        //----------------------------------------------------------------
        public AccountPageView()
        {
            InitializeComponent();

            VirtualTradeMethod.AddHamburgerActionBar(fMainLayout, null, onHamburgerClicked);
        }
        public override void Appear()
        {
            base.Appear();

            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(true);
                // Reset to 0 in Disappear, so the extra height holds only while this view is
                // shown.
                AndroidBug5497Helper.SetAdditionalUsableHeight(Constant.TAB_BAR_HEIGHT);
            }
        }
        public override void Disappear()
        {
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);
                AndroidBug5497Helper.SetAdditionalUsableHeight(0);
            }

            // The reset runs before the base call, mirroring Appear, which calls base first.
            base.Disappear();
        }

        //----------------------------------------------------------------
        public void SetAccountTitle(InvestmentAccountType type, string name)
        {
            fGeneralTitle.IsVisible = false;
            fAccountTitle.IsVisible = true;

            // Other types leave the label's previous text unchanged; the name is still set.
            switch (type)
            {
                case InvestmentAccountType.Stock: { fAccountTypeText.Text = "股票"; break; }
                case InvestmentAccountType.Option: { fAccountTypeText.Text = "期權"; break; }
                default: break;
            }

           fAccountName.Text = name;
        }

        //----------------------------------------------------------------
        private void onHamburgerClicked(object sender, EventArgs e)
        {
            HamburgerClicked?.Invoke();
        }
    }
}
