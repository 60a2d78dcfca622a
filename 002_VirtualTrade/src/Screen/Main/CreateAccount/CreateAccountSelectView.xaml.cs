/*
 * Builds a selectable tile for choosing an investment account type, showing a title, an icon and a
 * highlight state. Callers use SetAccountType to fill the tile, which also sets its initial
 * highlight, then SetIsSelect to toggle the highlight later.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main.CreateAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountSelectView : ContentView
    {
        public CreateAccountSelectView()
        {
            InitializeComponent ();
        }

        public void SetAccountType(Module.InvestmentAccountType accountType)
        {
            // Any account type other than Stock or Option leaves the title, icon and highlight
            // unchanged.
            switch(accountType)
            {
                case Module.InvestmentAccountType.Stock:
                    fTitle.Text = "股票";
                    fIcon.Source = ImageSource.FromFile("btn_stock");
                    // Stock tiles start highlighted and Option tiles start plain, so a later
                    // SetIsSelect call overrides this default.
                    SetIsSelect(true);
                    break;
                case Module.InvestmentAccountType.Option:
                    fTitle.Text = "期權";
                    fIcon.Source = ImageSource.FromFile("btn_option");
                    SetIsSelect(false);
                    break;
            }
        }

        public void SetIsSelect(bool isSelect)
        {
            // Selected and unselected states share one colour between the border and the title,
            // and show exactly one of the two icon borders.
            if(isSelect)
            {
                fLayoutBorder.BackgroundColor = Color.FromHex("ce353c");
                fIconRedBorder.IsVisible = true;
                fIconBlackBorder.IsVisible = false;
                fTitle.TextColor = Color.FromHex("ce353c");
            }
            else
            {
                fLayoutBorder.BackgroundColor = Color.FromHex("a3a3a3");
                fIconRedBorder.IsVisible = false;
                fIconBlackBorder.IsVisible = true;
                fTitle.TextColor = Color.FromHex("a3a3a3");
            }
        }
    }
}
