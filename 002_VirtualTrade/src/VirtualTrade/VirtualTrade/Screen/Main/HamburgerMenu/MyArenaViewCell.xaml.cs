using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Pages;

namespace VirtualTrade.Screen.Main.HamburgerMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyArenaViewCell : ViewCell
    {
        public MyArenaViewCell()
        {
            InitializeComponent();

        }
	}
}
