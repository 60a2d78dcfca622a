/*
 * Code-behind for a XAML view that passes its text, background color and login callback on to its
 * child elements.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileFrontend.Visual.Element {
	public partial class FacebookLoginButton : ContentView {
		Action<object, FacebookEventArgs> fOnLogin;
		public Action<object, FacebookEventArgs> OnLogin {
			get {
				return fOnLogin;
			}
			set {
				// Removing the old delegate before adding the new one leaves only the latest
				// handler attached to the inner button. This only works after InitializeComponent
				// has run.
				FacebookButton.OnLogin -= fOnLogin;
				fOnLogin = value;
				FacebookButton.OnLogin += fOnLogin;
			}
		}

		public string Text {
			get {
				return label.Text;
			}
			set {
				label.Text = value;
			}
		}

		public Color BtnBackgroundColor {
			set {
				fBtnBackground.BackgroundColor = value;
			}
		}

		public void Login(object sender, FacebookEventArgs args) {
			OnLogin?.Invoke(sender, args);
		}

		public FacebookLoginButton() {
			InitializeComponent();
		}
	}
}
