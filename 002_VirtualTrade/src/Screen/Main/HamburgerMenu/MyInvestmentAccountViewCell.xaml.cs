/*
 * A Xamarin.Forms list cell whose views come from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main.HamburgerMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyInvestmentAccountViewCell : ViewCell
    {
        public MyInvestmentAccountViewCell()
        {
            // Without this call the views declared in the XAML are never created.
            InitializeComponent();
        }
    }
}
