/*
 * Leaderboard view that adds a titled hamburger action bar and forwards its taps through
 * HamburgerClicked. On Android, keyboard-driven layout resizing is turned on while the view is
 * shown and turned off when it is hidden.
 */
using MobileFrontend.Visual.Element;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VirtualTrade.Module;
using System;
using MobileFrontend.Module;
using MobileFrontend.Module.Interface;

namespace VirtualTrade.Screen.Leaderboard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LeaderboardPageView : CustomContentView
	{
		/// <summary>
		/// Set by the owner to react to hamburger taps; if left null, a tap does nothing.
		/// </summary>
		public Action HamburgerClicked;

		public LeaderboardPageView()
		{
			InitializeComponent();

			// Runs after InitializeComponent because fMainLayout only exists once the XAML is
			// loaded.
			VirtualTradeMethod.AddHamburgerActionBar(fMainLayout, "歷史英雄榜", onHamburgerClicked);
		}

		public override void Appear()
		{
			base.Appear();

			if (CommonConstant.DEVICE_ID == DeviceType.Android)
			{
				// These two Android settings stay on only while this view is shown, and Disappear
				// undoes both, so any change here needs a matching change there.
				AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(true);
				AndroidBug5497Helper.SetAdditionalUsableHeight(Constant.TAB_BAR_HEIGHT);
			}
		}

		public override void Disappear()
		{
			if (CommonConstant.DEVICE_ID == DeviceType.Android)
			{
                // Reverts the Appear settings: resizing is turned off and the extra usable height
                // goes back to zero.
                AndroidBug5497Helper.CanResizeLayoutWhenKeyboardShow(false);
                AndroidBug5497Helper.SetAdditionalUsableHeight(0);
			}

			base.Disappear();
		}

		void onHamburgerClicked(object sender, EventArgs e)
		{
			HamburgerClicked?.Invoke();
		}
	}
}
