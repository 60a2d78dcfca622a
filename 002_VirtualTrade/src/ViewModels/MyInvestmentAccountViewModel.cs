/*
 * View model for one investment account row, wrapping an AccountData. The name, URL and type are
 * read straight from Data. The type badge colour and label are fixed in the constructor. The name
 * colour follows the selection state: the type's own colour when selected, grey otherwise.
 */
using MobileFrontend.BaseComponent;
using MobileFrontend.Screen;
using MobileFrontend.Visual;

using VirtualTrade.Screen;

// VT start
using VirtualTrade.Module;
using VirtualTrade.Module.VariableClass;

using Xamarin.Forms;
// VT end


namespace VirtualTrade.ViewModels
{
    public class MyInvestmentAccountViewModel : ViewModelBase
    {
        // VT start

        private bool fIsSelected = false;

        public string AccountUrl
        {
            get
            {                
                return Data.AccountUrl;
            }
        }        

        public Color AccountTypeBackgroundColor { get; private set; }

        public string AccountTypeText { get; private set; }

        public string AccountName
        {
            get
            {
                return Data.Name;
            }
        }

        public bool IsSelected
        {
            get
            {
                return fIsSelected;
            }

            set
            {
                // When the row is selected and the type is neither Stock nor Option, no case
                // matches. AccountNameColor then keeps its previous value, but both notifications
                // are still raised.
                fIsSelected = value;

                if (fIsSelected)
                {
                    switch (AccountType)
                    {
                        case InvestmentAccountType.Stock:
                            this.AccountNameColor = ColorDefine.ACCOUNT_TYPE_STOCK_COLOR;
                            break;

                        case InvestmentAccountType.Option:
                            this.AccountNameColor = ColorDefine.ACCOUNT_TYPE_OPTION_COLOR;
                            break;
                    }                    
                }
                else
                {
                    this.AccountNameColor = Color.FromHex("#7C7979");
                }

                OnPropertyChanged("IsSelected");
                OnPropertyChanged("AccountNameColor");
            }
        }

        public Color AccountNameColor { get; private set; }

        public InvestmentAccountType AccountType
        {
            get
            {
                return Data.AccountType;
            }
        }

        /// <summary>
        /// Assigned only in the constructor. The pass-through properties read from it on every
        /// access, and changes inside it raise no notifications here.
        /// </summary>
        public AccountData Data { get; private set; }

        

        public MyInvestmentAccountViewModel(AccountData data)
        {
            this.Data = data;

            // Only Stock and Option set the badge. For any other type, the badge colour keeps its
            // default value and the label stays null.
            switch (data.AccountType)
            {
                case InvestmentAccountType.Stock:
                    this.AccountTypeBackgroundColor = ColorDefine.ACCOUNT_TYPE_STOCK_COLOR;
                    this.AccountTypeText = "股票";
                    break;

                case InvestmentAccountType.Option:
                    this.AccountTypeBackgroundColor = ColorDefine.ACCOUNT_TYPE_OPTION_COLOR;
                    this.AccountTypeText = "期權";
                    break;
            }

            // Must come after Data is assigned, because the setter reads AccountType through Data.
            // This sets the initial grey name colour.
            IsSelected = false;
        }
        // VT end
    }
}
