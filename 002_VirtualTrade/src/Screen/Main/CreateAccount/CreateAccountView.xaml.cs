/*
 * Lets the user choose a stock or option investment account type and then create that account. The
 * two type handlers set SelectAccountType and mark only the matching subview as selected. The
 * create handler passes that type and OutputLayout to VirtualTradeDataCenter.CreateAccount. On
 * success it runs the refresh and success callbacks, then closes. Closing hides the view and runs
 * the callback registered through SetClose.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VirtualTrade.Module;

namespace VirtualTrade.Screen.Main.CreateAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountView : ContentView
    {
        public InvestmentAccountType SelectAccountType;
        Action fCloseParent;
        
        public RelativeLayout OutputLayout;
        public Action RefreshAccountList;
        public Action CreateSuccess;
        
        public CreateAccountView()
        {
            InitializeComponent();
            SelectAccountType = InvestmentAccountType.Stock;
            fStockView.SetAccountType(InvestmentAccountType.Stock);
            fOptionView.SetAccountType(InvestmentAccountType.Option);
        }
        
        /// <summary>
        /// Until this is called, the close button and image are not made visible here, and closing
        /// only hides the view.
        /// </summary>
        public void SetClose( Action closeParent )
        {
            fCloseParent = closeParent;
            fCloseBtn.IsVisible = true;
            fCloseImage.IsVisible = true;
        }
        
        void onStockBtn(object sender, EventArgs e)
        {
            SelectAccountType = InvestmentAccountType.Stock;
            fStockView.SetIsSelect(true);
            fOptionView.SetIsSelect(false);
        }
        
        void onOptionBtn(object sender, EventArgs e)
        {
            SelectAccountType = InvestmentAccountType.Option;
            fStockView.SetIsSelect(false);
            fOptionView.SetIsSelect(true);
        }
        
        async void onCreateAccountBtn(object sender, EventArgs e)
        {
            if (await VirtualTradeDataCenter.CreateAccount(OutputLayout, SelectAccountType))
            {
                // On success the account list is refreshed first, then CreateSuccess runs, and
                // only then does the view close.
                RefreshAccountList?.Invoke();
                CreateSuccess?.Invoke();
                onCloseBtn(null, null);
            }
            else
            {
                // The view closes even when creation fails, so it never stays open after an
                // attempt.
                onCloseBtn(null, null);
            }
        }
        
        void onCloseBtn(object sender, EventArgs e)
        {
            IsVisible = false;
            fCloseParent?.Invoke();
        }
    }
}
