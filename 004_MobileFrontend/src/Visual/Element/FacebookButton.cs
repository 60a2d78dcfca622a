/*
 * Event data for a Facebook login, and a Button that passes that data to whatever delegate is
 * stored in OnLogin.
 */
using System;
using Xamarin.Forms;

namespace MobileFrontend.Visual.Element {
	public class FacebookEventArgs:EventArgs {
		public string UserId { get; set; }
		public string Email { get; set; }
		public string AccessToken { get; set; }
		public DateTime TokenExpiration { get; set; }
	}

	public class FacebookButton : Button {
		public Action<object, FacebookEventArgs> OnLogin;

		public void Login(object sender, FacebookEventArgs args) {
			// Does nothing when no delegate is assigned.
			OnLogin?.Invoke(sender, args);
		}
	}
}
