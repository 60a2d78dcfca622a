/*
 * A Xamarin Forms view that wraps an inner Facebook button with a label and a background element,
 * and passes the caller's login handler through to that inner button.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Visual.Element;

namespace VirtualTrade.Screen.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FacebookLoginButton : ContentView
    {
        private Action<object, FacebookEventArgs> fOnLogin;

        public Action<object, FacebookEventArgs> OnLogin
        {
            get { return fOnLogin; }
            set
            {
                // Detach the previous handler before storing the new one, so that repeated sets
                // leave only one handler from this property attached.
                this.FacebookButton.OnLogin -= fOnLogin;
                fOnLogin = value;
                this.FacebookButton.OnLogin += value;
            }
        }

        public String Text
        {
            get { return this.label.Text; }
            set { this.label.Text = value; }
        }

        /// <summary>
        /// This property can be set but not read.
        /// </summary>
        public Color BtnBackgroundColor
        {
            set { this.fBtnBackground.BackgroundColor = value; }
        }

        /// <summary>
        /// Calls the handler stored in OnLogin directly, and does nothing when no handler is set.
        /// </summary>
        public void Login(object sender, FacebookEventArgs args)
        {
            OnLogin?.Invoke(sender, args);
        }

        public FacebookLoginButton()
        {
            InitializeComponent();
        }
    }
}
