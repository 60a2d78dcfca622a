/*
 * Shows the signed-in user's head icon, nickname and email, and passes its three button taps on to
 * subscribers as plain events. The constructor builds the layout, then fills the fields from the
 * shared UserDefault instance; the owner can later overwrite NickName or ShoppingGold.
 */
using System;
using MobileFrontend.Module;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.More
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountInfoView : MobileFrontend.Visual.Element.CustomContentView
    {
        /// <summary>
        /// Write-only: each set replaces the label with the prefixed text, and nothing reads it
        /// back.
        /// </summary>
        public string NickName
        {
            set { fNickName.Text = string.Format("暱稱：{0}", value); }
        }

        public int ShoppingGold
        {
            set { fShoppingGold.Text = string.Format("購物金：{0}", value); }
        }

        public event Action OnSetNickNameClicked;

        public event Action OnShoppingGoldTipClicked;

        public event Action OnLogOutClicked;

        public AccountInfoView()
        {
            // Must run before initializeAccountInfo, since the named elements are only assigned
            // here.
            InitializeComponent();

            initializeAccountInfo();
        }

        private void onSetNickNameBtnClicked(object sender, EventArgs e)
        {
            // With no subscriber, the tap does nothing.
            OnSetNickNameClicked?.Invoke();
        }

        private void onShoppingGoldTipBtnClicked(object sender, EventArgs e)
        {
            OnShoppingGoldTipClicked?.Invoke();
        }

        private void onLogOutBtnClicked(object sender, EventArgs e)
        {
            OnLogOutClicked?.Invoke();
        }

        private void initializeAccountInfo()
        {
            // head icon
            Uri vIconUrl;
            // Only an absolute URL is loaded; otherwise the icon is left as it is.
            if (Uri.TryCreate(UserDefault.GetInstance().IconUrl, UriKind.Absolute, out vIconUrl))
            {
                fHeadIcon.Source = ImageSource.FromUri(vIconUrl);
                fHeadIcon.ReloadImage();
            }

            // nick name.
            this.NickName = UserDefault.GetInstance().NickName;

            // account(email)
            fAccount.Text = string.Format("帳號：{0}", UserDefault.GetInstance().Email);
        }
    }
}
