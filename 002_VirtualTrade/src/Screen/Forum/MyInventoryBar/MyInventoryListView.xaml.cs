/*
 * Shows the user's inventory as a list panel that can be toggled on and off. GetInventoryList
 * refreshes the data through VirtualTradeDataCenter and rebuilds the list from the result. Tapping
 * a row marks that model as the only selected one, reports its keys through the two callbacks and
 * then hides the panel. Call SetOutputLayout before GetInventoryList, because the refresh uses
 * that layout.
 */
using MobileFrontend;
using MobileFrontend.Module;
using MobileFrontend.Visual.Element;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using VirtualTrade.Module;
using VirtualTrade.ViewModels;
using VirtualTrade.Module.VariableClass;

namespace VirtualTrade.Screen.Forum.MyInventoryBar
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class MyInventoryListView: CustomContentView
    {
        private string fLastSelectByNameKey = string.Empty;
        private RelativeLayout fOutputLayout;
        private ObservableCollection<MyInventoryViewModel> fViewModels = new ObservableCollection<MyInventoryViewModel>();
        public System.Action<string,string>OnItemToChangeKey;
        public System.Action<string>OnItemToChangeNameKey;

        public MyInventoryListView()
        {
            InitializeComponent();
        }

        public void SetOutputLayout( RelativeLayout outputLayout )
        {
            fOutputLayout = outputLayout;
        }

        public override void Appear()
        {
            base.Appear();
        }

        public async Task GetInventoryList()
        {
            // The list is rebuilt only when the refresh returns true. Otherwise the items already
            // shown stay in place.
            if(await VirtualTradeDataCenter.RefreshInventorys( fOutputLayout ))
                SetData( VirtualTradeDataCenter.InventoryList );
        }

        public void ShowHide()
        {
            IsVisible = !IsVisible;
        }

        void onInventoryItemTapped( object sender, ItemTappedEventArgs e )
        {
            // Resets the control's own selection so that the highlight comes from the view models'
            // IsSelected flags alone.
            fMyInventoryList.SelectedItem = null;
            // Clearing every flag before the tapped one is set keeps at most one item selected.
            clearAllSelect();

            if(e.Item is MyInventoryViewModel tModel)
            {
                tModel.IsSelected = true;
                OnItemToChangeKey?.Invoke( tModel.CommKey, tModel.CommName );
                OnItemToChangeNameKey?.Invoke( tModel.InventoryNameKey );
                fLastSelectByNameKey = tModel.InventoryNameKey;
                // The panel was visible when the row was tapped, so this toggle hides it after
                // each pick.
                ShowHide();
            }
        }

        private void clearAllSelect()
        {
            foreach(var tModel in fViewModels)
                tModel.IsSelected = false;
        }
        
        public void SetData( List<InventoryData>allInventoryData )
        {
            // Builds a fresh collection instead of clearing the old one, so any selection flags on
            // the previous models go with them.
            fViewModels = new ObservableCollection<MyInventoryViewModel>();
            foreach(var tExternalData in allInventoryData)
            {
                fViewModels.Add( 
                    new MyInventoryViewModel(
                        tExternalData.Commkey, 
                        tExternalData.CommName ) );
            }
            fMyInventoryList.ItemsSource = fViewModels;
        }
    }
}
