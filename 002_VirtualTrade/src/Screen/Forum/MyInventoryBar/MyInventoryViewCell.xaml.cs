/*
 * Code-behind for a Xamarin.Forms list cell whose layout comes from its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Visual.MarkupExtension;

namespace VirtualTrade.Screen.Forum.MyInventoryBar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyInventoryViewCell : ViewCell
    {
        public MyInventoryViewCell()
        {
            // Builds the cell's content from the XAML; without this call the cell has no view.
            InitializeComponent();
        }
    }
}
