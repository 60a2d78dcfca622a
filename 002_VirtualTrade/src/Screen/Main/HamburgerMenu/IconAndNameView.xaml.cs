/*
 * Shows the stored user's icon and nickname, reading both from UserDefault each time
 * RefreshDisplay is called.
 */
using System;
using MobileFrontend.Module;
using MobileFrontend.Screen;

using FFImageLoading;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main.HamburgerMenu
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IconAndNameView : ContentView
	{
		public IconAndNameView()
		{
			InitializeComponent ();
		}

		public void RefreshDisplay()
		{
			Uri tUri;
			// TryCreate leaves tUri null for a missing or non-absolute URL, so the previous icon
			// stays shown.
			Uri.TryCreate(UserDefault.GetInstance().IconUrl, UriKind.Absolute, out tUri);
			if(tUri != null)
			{
				fHeadIcon.Source = ImageSource.FromUri(tUri);
				fHeadIcon.ReloadImage();
			}
			// The nickname is set even when the icon is skipped.
			fUserName.Text = UserDefault.GetInstance().NickName;
		}
	}
}
