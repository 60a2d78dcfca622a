/*
 * Sets up the arena page with a titled hamburger action bar and passes bar taps on through
 * HamburgerClicked. On Android it turns on the keyboard-resize helper when the page appears and
 * turns it off when the page disappears.
 */
using System;
using MobileFrontend.Module;
using MobileFrontend.Module.Interface;
using VirtualTrade.Module;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Arena
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArenaPageView
    {
        /// <summary>
        /// May be left null; a tap is then ignored because of the null-conditional invoke.
        /// </summary>
        public Action HamburgerClicked;

        public ArenaPageView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because fMainLayout only exists once the XAML is
            // loaded.
            VirtualTradeMethod.AddHamburgerActionBar(fMainLayout, "我的競技場", onHamburgerClicked);
        }

        void onHamburgerClicked(Object sender, EventArgs e)
        {
            HamburgerClicked?.Invoke();
        }

        public override void Appear()
        {
            base.Appear();
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(true);
                // Reserves the tab bar height as extra usable space while the keyboard resizes the
                // layout.
                AndroidBug5497Helper.SetAdditionalUsableHeight(Constant.TAB_BAR_HEIGHT);
            }
        }

        public override void Disappear()
        {
            if (CommonConstant.DEVICE_ID == DeviceType.Android)
            {
                // Turns resizing off and resets the extra height to 0 before base.Disappear runs.
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);
                AndroidBug5497Helper.SetAdditionalUsableHeight(0);
            }
            
            base.Disappear();
        }
    }
}
