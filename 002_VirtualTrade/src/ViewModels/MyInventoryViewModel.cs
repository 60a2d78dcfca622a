/*
 * View model for one inventory row. It holds a commodity key and name, a combined display label,
 * and a text colour that follows the selection state.
 */
using MobileFrontend.BaseComponent;
using MobileFrontend.Screen;
using MobileFrontend.Visual;

using VirtualTrade.Module;
using VirtualTrade.Module.VariableClass;

using Xamarin.Forms;

namespace VirtualTrade.ViewModels
{
    public class MyInventoryViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor never sets IsSelected, so TextColor starts at the grey initial value.
        /// </summary>
        private bool fIsSelected = false;

        public string CommKey { get; private set; }

        public string CommName { get; private set; }
        
        public string TextColor { get; private set; } = "#5f5f5f";

        public string InventoryNameKey { get; private set; }

        public bool IsSelected
        {
            get
            {
                return fIsSelected;
            }

            // Every set switches TextColor between orange and grey. It raises change events for
            // both properties, even when the value is unchanged.
            set
            {
                fIsSelected = value;

                if (fIsSelected)
                {
                    TextColor = "#ff8a00";
                }
                else
                {
                    TextColor = "#5f5f5f";
                }

                OnPropertyChanged("TextColor");
                OnPropertyChanged("IsSelected");
            }
        }



        public MyInventoryViewModel(string commKey, string commName)
        {
            this.CommKey = commKey;
            this.CommName = commName;

            // A name "A" with key "1" gives the label "A(1)".
            this.InventoryNameKey = $"{commName}({commKey})";
        }
    }
}
