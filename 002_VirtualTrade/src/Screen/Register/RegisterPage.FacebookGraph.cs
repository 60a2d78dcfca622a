/*
 * Wires the Facebook button so a tap sends a Graph "me" request, with a "Bearer" string built from
 * the tap's access token, and passes the response to a handler that decodes it and logs it to the
 * console.
 */
using MobileFrontend.Input;

using VirtualTrade.Firebase;
using VirtualTrade.Facebook;
using VirtualTrade.Screen.Login;
using VirtualTrade.Screen.Base;
using VirtualTrade.Screen.MainStage;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Net;
using MobileFrontend.Visual.Component;
using FFImageLoading;
using MobileFrontend.Visual.Element;
using MobileFrontend.Main;

namespace VirtualTrade.Screen.Register
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegisterPage : ContentPage
	{
		#region ctor

		public RegisterPage()
		{
			InitializeComponent();

			fFacebookButton.TappedString = (pSender, pArgs) =>
			{
				var query = new Tuple<string, HttpWebResponse>[1];
				// The response slot of the single entry starts as null.
				query[0] = new Tuple<string, HttpWebResponse>("Bearer " + pArgs.AccessToken.TokenString, null);
				// The commas in the field list are URL-encoded as %2C, and the picture is
				// requested at 800 by 800.
				FacebookAPIHelper.GetResource("/v3.1/me?fields=name%2Cid%2Cemail%2Cbirthday%2Cpicture.width(800).height(800)",
					query,
					pResponse => FacebookLogin(pResponse));
			};
		}

		#endregion ctor

		#region Function

		private void FacebookLogin(HttpWebResponse pResponse)
        {
			// The decoded data is only logged: nothing is stored and no page is opened.
			var data = PlainJsonHelper.Decoder(pResponse);
			Console.WriteLine("data" + data);
		}

		#endregion Function
	}
}
