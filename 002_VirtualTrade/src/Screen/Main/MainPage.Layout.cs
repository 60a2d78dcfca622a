/*
 * Builds the main page's view tree in code. One RelativeLayout holds five hidden tab pages, a
 * hidden web view and create-account panel, a separator, a five-column tab bar, a tap mask, a side
 * menu and a full-screen leading view. Children added later draw above earlier ones. Each position
 * comes from a relative-constraint markup extension that is evaluated immediately.
 */
using MobileFrontend;
using MobileFrontend.Screen;
using VirtualTrade.Module;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using VirtualTrade.Screen.SharingView;
using VirtualTrade.Screen.Arena;
using System;
using Xamarin.Forms.Internals;
using MobileFrontend.Visual.MarkupExtension;
using FFImageLoading.Forms;
using VirtualTrade.Screen.Forum;
using VirtualTrade.Screen.More;
using VirtualTrade.Screen.Leaderboard;

namespace VirtualTrade.Screen.Main
{
	public partial class MainPage : MobileFrontend.Screen.KeyboardOverlapPage
	{
		private RelativeLayout fMainLayout;
		private VirtualTrade.Screen.Account.AccountPageView fAccountPage;
		private ArenaPageView fArenaPage;
		private LeaderboardPageView fLeaderboardPage;
		private ForumPageView fForumPage;
		private MorePageView fMorePage;
		private Xamarin.Forms.WebView fSharingWebView;
		private RelativeLayout fCreateAccountLayout;
		private CreateAccount.CreateAccountView fCreateAccountView;
		private Grid fTabBar;
		/// <summary>
		/// Starts hidden; a tap on it calls onMaskClicked.
		/// </summary>
		private BoxView fMask;
		/// <summary>
		/// Placed at X = -0.584 of the parent width with width 0.584, so it starts just off the
		/// left edge.
		/// </summary>
		private MobileFrontend.Screen.HamburgerMenu.HamburgerMenuView fHamburgerMenu;
		private CreateAccount.CreateAccountMainView fCreateAccountMainView;
		private LeadingView fLeadingView;

		/// <summary>
		/// The order of adds sets the stacking order, which keeps the mask, the menu and the
		/// leading view above the pages and the tab bar.
		/// </summary>
		private void InitializeComponent()
		{
			fMainLayout = new RelativeLayout();

			fAccountPage = new VirtualTrade.Screen.Account.AccountPageView { IsVisible = false };
			addToLayout(fMainLayout, fAccountPage, relativeToWidth(0), relativeToHeight(0), relativeToWidth(1), relativeToHeight(1, -Constant.TAB_BAR_HEIGHT));

			fArenaPage = new ArenaPageView { IsVisible = false };
			addToLayout(fMainLayout, fArenaPage, relativeToWidth(0), relativeToHeight(0), relativeToWidth(1), relativeToHeight(1, -Constant.TAB_BAR_HEIGHT));

			fLeaderboardPage = new LeaderboardPageView { IsVisible = false };
			addToLayout(fMainLayout, fLeaderboardPage, relativeToWidth(0), relativeToHeight(0), relativeToWidth(1), relativeToHeight(1, -Constant.TAB_BAR_HEIGHT));

			fForumPage = new ForumPageView { IsVisible = false };
			addToLayout(fMainLayout, fForumPage, relativeToWidth(0), relativeToHeight(0), relativeToWidth(1), relativeToHeight(1, -Constant.TAB_BAR_HEIGHT));

			fMorePage = new MorePageView { IsVisible = false };
			fMorePage.OnNeedOpenWebPage += onNeedOpenWebPage;
			addToLayout(fMainLayout, fMorePage, relativeToWidth(0), relativeToHeight(0), relativeToWidth(1), relativeToHeight(1, -Constant.TAB_BAR_HEIGHT));

			fSharingWebView = new Xamarin.Forms.WebView { IsVisible = false };
			fSharingWebView.Source = "http://www.tradesite.example/";
			addToLayout(fMainLayout, fSharingWebView, relativeToWidth(0), relativeToHeightByPlatform(0, 64, -20), relativeToWidth(1), relativeToHeightByPlatform(1, -114, 20));

			fCreateAccountLayout = new RelativeLayout
			{
				BackgroundColor = Color.FromRgb(255, 251, 247),
				IsVisible = false
			};
			fCreateAccountView = new CreateAccount.CreateAccountView();
			addToLayout(fCreateAccountLayout, fCreateAccountView, relativeToWidth(0.05), relativeToHeight(0.15), relativeToWidth(0.9), relativeToHeight(0.7));
			addToLayout(fMainLayout, fCreateAccountLayout, relativeToWidth(0), relativeToHeightByPlatform(0, 64, -20), relativeToWidth(1), relativeToHeightByPlatform(1, -114, 20));

			var separator = new BoxView { BackgroundColor = Color.FromRgb(212, 212, 212) };
			addToLayout(fMainLayout, separator, relativeToWidth(0), relativeToHeight(1, -56), relativeToWidth(1), relativeToHeight(0, 1));

			fTabBar = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				BackgroundColor = Color.FromRgb(250, 250, 250)
			};
			fTabBar.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			for (int i = 0; i < 5; i++)
			{
				fTabBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			}
			addTabButton(0, "帳戶", PageIndex.Account, "btn_account_org", "btn_account");
			addTabButton(1, "競技場", PageIndex.Arena, "btn_arean_org", "btn_arean");
			addTabButton(2, "排行榜", PageIndex.Leaderboard, "btn_rank_org", "btn_rank");
			addTabButton(3, "討論區", PageIndex.Forum, "btn_chat_org", "btn_chat");
			addTabButton(4, "更多", PageIndex.More, "btn_more_org", "btn_more");
			addToLayout(fMainLayout, fTabBar, relativeToWidth(0), relativeToHeight(1, -Constant.TAB_BAR_HEIGHT), relativeToWidth(1), relativeToHeight(0, Constant.TAB_BAR_HEIGHT));

			fMask = new BoxView { IsVisible = false };
			var maskTap = new TapGestureRecognizer();
			maskTap.Tapped += onMaskClicked;
			fMask.GestureRecognizers.Add(maskTap);
			addToLayout(fMainLayout, fMask, relativeToWidth(0), relativeToHeightByPlatform(0, 64, -20), relativeToWidth(1), relativeToHeightByPlatform(1, -119, 20));

			fHamburgerMenu = new MobileFrontend.Screen.HamburgerMenu.HamburgerMenuView();
			addToLayout(fMainLayout, fHamburgerMenu, relativeToWidth(-0.584), relativeToHeightByPlatform(0, 64, -20), relativeToWidth(0.584), relativeToHeightByPlatform(1, -120, 20));

			fCreateAccountMainView = new CreateAccount.CreateAccountMainView { IsVisible = false };
			addToLayout(fMainLayout, fCreateAccountMainView, relativeToWidth(0), relativeToHeightByPlatform(0, 64, -20), relativeToWidth(1), relativeToHeightByPlatform(1, -119, 20));

			fLeadingView = new LeadingView { IsVisible = false };
			addToLayout(fMainLayout, fLeadingView, relativeToWidth(0), relativeToHeight(0), relativeToWidth(1), relativeToHeight(1));

			Content = fMainLayout;
		}

		/// <summary>
		/// The column must be 0–4 to fall inside the five star-width columns.
		/// </summary>
		private void addTabButton(int column, string title, PageIndex index, string tabbedImageSource, string unTabbedImageSource)
		{
			var button = new MainPageTabButton
			{
				Title = title,
				Index = index,
				TabbedImageSource = tabbedImageSource,
				UnTabbedImageSource = unTabbedImageSource
			};
			Grid.SetRow(button, 0);
			Grid.SetColumn(button, column);
			// Every tab shares one tap handler; the button's Index tells the handler which page it
			// stands for.
			button.OnTapped += onTabButtonTapped;
			fTabBar.Children.Add(button);
		}

		/// <summary>
		/// All four constraints are set before the view is added, so the first layout pass already
		/// sees them.
		/// </summary>
		private static void addToLayout(RelativeLayout layout, View view, object x, object y, object width, object height)
		{
			view.SetValue(RelativeLayout.XConstraintProperty, x);
			view.SetValue(RelativeLayout.YConstraintProperty, y);
			view.SetValue(RelativeLayout.WidthConstraintProperty, width);
			view.SetValue(RelativeLayout.HeightConstraintProperty, height);
			layout.Children.Add(view);
		}

		private static object relativeToWidth(double factor)
		{
			var extension = new RelativeToParentWidth { Factor = factor };
			// Passing a null service provider works only if the extension never reads one.
			return extension.ProvideValue(null);
		}

		/// <summary>
		/// For example, factor 1 with constant -TAB_BAR_HEIGHT gives the parent height minus the
		/// tab bar.
		/// </summary>
		private static object relativeToHeight(double factor, double constant = 0d)
		{
			var extension = new RelativeToParentHeight { Factor = factor, Constant = constant };
			return extension.ProvideValue(null);
		}

		/// <summary>
		/// The iOS factor and constant and the Android offset are all handed to the extension,
		/// which picks the layout per platform.
		/// </summary>
		private static object relativeToHeightByPlatform(double iosFactor, double iosConstant, double androidOffset)
		{
			var extension = new RelativeToParentHeightAndAutoChangeByPlatform
			{
				IosFactor = iosFactor,
				IosConstant = iosConstant,
				AndroidOffset = androidOffset
			};
			return extension.ProvideValue(null);
		}
	}
}
