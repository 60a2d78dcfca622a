/*
 * A view that collects an email address and relays its confirm and cancel button clicks to
 * handlers the host assigns, exposing the typed text through Email.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPasswordView : ContentView
    {
        /// <summary>
        /// If left unassigned, a confirm click does nothing because the handler uses a
        /// null-conditional invoke.
        /// </summary>
        public Action OnClickConfirm;
        public Action OnClickCancel;

        public ForgetPasswordView()
        {
            InitializeComponent();
            // InitializeComponent must run first so that fContent exists before its text is set.
            fContent.Text = "請輸入您的電子郵件帳號\n我們將發送一封\n重設密碼的郵件給您";
        }

        /// <summary>
        /// Reads the entry at call time rather than caching it, so it reflects the latest typed
        /// text.
        /// </summary>
        public string Email => fEntry.Text;

        private void onClickConfirm(object sender, EventArgs e)
        {
            OnClickConfirm?.Invoke();
        }

        private void onClickCancel(object sender, EventArgs e)
        {
            OnClickCancel?.Invoke();
        }
    }
}
