/*
 * Shows a list of investment accounts, keeps one of them marked as selected, and reports taps to
 * the host through public callbacks. SetData rebuilds the view-model collection from account data
 * and carries the earlier selection over by matching AccountUrl. A tap clears every flag, marks
 * the tapped item, raises both callbacks, moves the item to the top and records it.
 * GetSelectAccount returns whichever account the tap or setter methods last recorded.
 */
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
        /// <summary>
        /// Starts as a placeholder with an empty AccountUrl, so SetData can read
        /// fLastSelectAccount.AccountUrl before anything has been selected.
        /// </summary>
        AccountData fLastSelectAccount = new AccountData{ AccountUrl = string.Empty };
        ObservableCollection<MyInvestmentAccountViewModel> fViewModels = new ObservableCollection<MyInvestmentAccountViewModel>();

		public MyInvestmentAccountView ()
		{
			InitializeComponent ();

            fMainLayout.SizeChanged += onMainLayoutSizeChanged;
		}

        void onMainLayoutSizeChanged(object sender, EventArgs e)
        {
            // Sizes each row to a third of the list height, with the fraction cut off. For
            // example, a height of 451.5 gives rows of 150.
            fAccountList.RowHeight = (int)fAccountList.Height / 3;
        }

        void onAddAccountClicked(object sender, EventArgs e)
        {
			OnAddAccount?.Invoke();
        }

        void onAccountItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the ListView's own selection drops its highlight, so the IsSelected flags
            // alone track which item is chosen.
            fAccountList.SelectedItem = null;

            foreach (var vViewModel in fViewModels)
            {
                vViewModel.IsSelected = false;
            }

			var vSelectViewModel = e.Item as MyInvestmentAccountViewModel;

            if (vSelectViewModel != null)
            {
                
                vSelectViewModel.IsSelected = true;

                OnAccountItemTapped?.Invoke(vSelectViewModel.AccountType, vSelectViewModel.AccountName);
                OnItemToUrl?.Invoke(UserCacheData.ServerUrl + vSelectViewModel.AccountUrl);

                // Moves the tapped item to the front, so [A,B,C] becomes [C,A,B] after tapping C.
                // This matches SetData's rule of putting the selected item first.
                fViewModels.Move(fViewModels.IndexOf(vSelectViewModel), 0);
                fLastSelectAccount = vSelectViewModel.Data;
                fAccountList.ScrollTo(vSelectViewModel, ScrollToPosition.Start, false);
            }
        }

        void onMyInvestmentAccountClicked(object sender, EventArgs e)
        {
            OnMyInvestmentAccountClicked?.Invoke();
        }

        /// <summary>
        /// Marks the first item without reordering. An empty list leaves fLastSelectAccount
        /// unchanged.
        /// </summary>
        public void SetFirstItemSelect()
        {
            foreach (var vViewModel in fViewModels)
            {
                vViewModel.IsSelected = false;
            }

            if (fViewModels.Count > 0)
            {
                fViewModels.First().IsSelected = true;
                fLastSelectAccount = fViewModels.First().Data;
            }
        }

        public void SetLastItemSelect()
        {
            foreach (var vViewModel in fViewModels)
            {
                vViewModel.IsSelected = false;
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
            // Builds a new collection, which is why ItemsSource is reassigned at the end.
            fViewModels = new ObservableCollection<MyInvestmentAccountViewModel>();

            foreach (var vAccountData in allAccountData)
            {
                var vViewModel = new MyInvestmentAccountViewModel(vAccountData);
                // If several accounts match, each is inserted at index 0 and stays selected, so
                // the last match ends up first and recorded. If none match, nothing is selected
                // and the previous account stays recorded.
                vViewModel.IsSelected = string.Equals(vAccountData.AccountUrl, fLastSelectAccount.AccountUrl);

                if (vViewModel.IsSelected)
                {
                    fViewModels.Insert(0, vViewModel);
                    fLastSelectAccount = vAccountData;
                }
                else
                {
                    fViewModels.Add(vViewModel);
                }
            }

            fAccountList.ItemsSource = fViewModels;
        }
	}
}
