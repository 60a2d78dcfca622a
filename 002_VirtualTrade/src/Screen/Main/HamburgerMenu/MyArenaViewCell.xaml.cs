/*
 * A Xamarin.Forms list cell whose layout comes only from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main.HamburgerMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyArenaViewCell : ViewCell
    {
        public MyArenaViewCell()
        {
            // Builds the controls declared in the XAML; without this call the cell has no view.
            InitializeComponent();

        }
	}
}
