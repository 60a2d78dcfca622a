using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Module;
using VirtualTrade.Module;
using VirtualTrade.ViewModels;
using VirtualTrade.Module.VariableClass;

namespace VirtualTrade.Screen.Main.HamburgerMenu
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MyInvestmentAccountView : MobileFrontend.Visual.Element.CustomContentView
	{
        public event Action<InvestmentAccountType, string> OnAccountItemTapped;
		public Action<string> OnItemToUrl;
		public Action OnAddAccount;
        public Action OnMyInvestmentAccountClicked;
        AccountData fLastSelectAccount = new AccountData{ AccountUrl = string.Empty };
        ObservableCollection<MyInvestmentAccountViewModel> fViewModels = new ObservableCollection<MyInvestmentAccountViewModel>();

		public MyInvestmentAccountView ()
		{
			InitializeComponent ();

            fMainLayout.SizeChanged += onMainLayoutSizeChanged;
		}

        void onMainLayoutSizeChanged(object sender, EventArgs e)
        {
            fAccountList.RowHeight = (int)fAccountList.Height / 3;
        }

        void onAddAccountClicked(object sender, EventArgs e)
        {
			OnAddAccount?.Invoke();
        }

        void onAccountItemTapped(object sender, ItemTappedEventArgs e)
        {
            fAccountList.SelectedItem = null;

            foreach (var swLoop in fViewModels)
            {
                swLoop.IsSelected = false;
            }

			var lSelectVM = e.Item as MyInvestmentAccountViewModel;

            if (lSelectVM != null)
            {
                
                lSelectVM.IsSelected = true;

                OnAccountItemTapped?.Invoke(lSelectVM.AccountType, lSelectVM.AccountName);
                OnItemToUrl?.Invoke(UserCacheData.ServerUrl + lSelectVM.AccountUrl);

                fViewModels.Move(fViewModels.IndexOf(lSelectVM), 0);
                fLastSelectAccount = lSelectVM.Data;
                fAccountList.ScrollTo(lSelectVM, ScrollToPosition.Start, false);
            }
        }

        void onMyInvestmentAccountClicked(object sender, EventArgs e)
        {
            OnMyInvestmentAccountClicked?.Invoke();
        }

        public void SetFirstItemSelect()
        {
            foreach (var gLoop in fViewModels)
            {
                gLoop.IsSelected = false;
            }

            if (fViewModels.Count > 0)
            {
                fViewModels.First().IsSelected = true;
                fLastSelectAccount = fViewModels.First().Data;
            }
        }

        public void SetLastItemSelect()
        {
            foreach (var gLoop in fViewModels)
            {
                gLoop.IsSelected = false;
            }

            if (fViewModels.Count > 0)
            {
                fViewModels.Last().IsSelected = true;
                fLastSelectAccount = fViewModels.Last().Data;
            }
        }

        public AccountData GetSelectAccount()
        {
            return fLastSelectAccount;
        }

        public void SetData(List<AccountData> allAccountData)
        {
            fViewModels = new ObservableCollection<MyInvestmentAccountViewModel>();

            foreach (var sLoop in allAccountData)
            {
                var gData = new MyInvestmentAccountViewModel(sLoop);
                gData.IsSelected = string.Equals(sLoop.AccountUrl, fLastSelectAccount.AccountUrl);

                if (gData.IsSelected)
                {
                    fViewModels.Insert(0, gData);
                    fLastSelectAccount = sLoop;
                }
                else
                {
                    fViewModels.Add(gData);
                }
            }

            fAccountList.ItemsSource = fViewModels;
        }
	}
}
