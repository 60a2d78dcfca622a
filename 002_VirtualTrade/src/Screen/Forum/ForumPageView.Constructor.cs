/*
 * Code-behind for the forum page view, a CustomContentView whose layout is loaded from compiled
 * XAML and which adds no behaviour beyond building it.
 */
using MobileFrontend.Screen;
using MobileFrontend.Visual.Element;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Visual.MarkupExtension;
using MobileFrontend.Module.DataService.VariableClass;
using VirtualTrade.Screen.Forum.ForumList;
using VirtualTrade.Screen.Forum.AskStockBar;
using MobileFrontend.Module;
using FFImageLoading;
using VirtualTrade.Module;
using VirtualTrade.Screen.Forum.MyInventoryBar;
using VirtualTrade.Screen.Forum.Other;
using System.Net.NetworkInformation;
using MobileFrontend.Module.Interface;
using VirtualTrade.Screen.Stock.StockInformation;

namespace VirtualTrade.Screen.Forum {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForumPageView : CustomContentView {
        public ForumPageView ()
        {
            // Builds the XAML-declared layout and its named elements; any code touching those
            // elements must run after this call.
            InitializeComponent ();
        }
    }
}
