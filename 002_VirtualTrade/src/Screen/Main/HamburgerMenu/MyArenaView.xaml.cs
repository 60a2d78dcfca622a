/*
 * Lists the user's arenas as selectable rows and turns taps into server URLs handed to the host
 * through OnItemToUrl, or into an OnAddArena request. SetData rebuilds one view model per game and
 * gives each callbacks that clear every row's selection and remember the chosen group info URL. A
 * later SetData uses that URL to mark the same arena again. Tapping the fixed my-arena entry
 * forgets it. Row height follows the list's height.
 */
using MobileFrontend.Module;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VirtualTrade.Module;
using VirtualTrade.Module.VariableClass;
using VirtualTrade.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main.HamburgerMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyArenaView : MobileFrontend.Visual.Element.CustomContentView
    {
        public Action<string> OnItemToUrl;
        public Action OnAddArena;

        private ObservableCollection<MyArenaViewModel> fViewModels = new ObservableCollection<MyArenaViewModel>();

        private string fLastSelectByGroupInfoUrl = string.Empty;

        public MyArenaView()
        {
            InitializeComponent();

            fMainLayout.SizeChanged += onMainLayoutSizeChanged;
        }

        private void onMainLayoutSizeChanged(object sender, EventArgs e)
        {
            // Integer division fits three rows in the visible list; a height of 301 gives rows of
            // 100.
            fArenaList.RowHeight = (int)fArenaList.Height / 3;
        }

        private void onMyArenaClicked(object sender, EventArgs e)
        {
            // Forgetting the arena choice means no arena row is marked after the next SetData.
            fLastSelectByGroupInfoUrl = string.Empty;
            OnItemToUrl?.Invoke(UserCacheData.ServerUrl + VirtualTradeDataCenter.MY_ARENA_URL);
        }

        private void onAddArenaClicked(object sender, EventArgs e)
        {
            OnAddArena?.Invoke();
        }

        private void clearSelect()
        {
            foreach (var vViewModel in fViewModels)
            {
                vViewModel.IsSelected = false;
            }
        }

        private void recordLastSelect(string groupInfoUrl)
        {
            fLastSelectByGroupInfoUrl = groupInfoUrl;
        }

        public void SetData(List<GameData> allGameData)
        {
            // A new collection replaces the old one, so the list must be bound to it again at the
            // end.
            fViewModels = new ObservableCollection<MyArenaViewModel>();
            foreach (var vGameData in allGameData)
            {
                var vViewModel = new MyArenaViewModel(vGameData.Name, vGameData.GroupInfoUrl);
                vViewModel.RecordLastSelect = recordLastSelect;
                vViewModel.ClearSelect = clearSelect;

                // Each closure keeps its own game, so every row opens its own account or group
                // URL.
                vViewModel.ToMyArenaPerformance = () =>
                {
                    OnItemToUrl?.Invoke(UserCacheData.ServerUrl + vGameData.AccountUrl);
                };
                vViewModel.ToArenaDetail = () =>
                {
                    OnItemToUrl?.Invoke(UserCacheData.ServerUrl + vGameData.GroupInfoUrl);
                };

                // The selection survives a refresh only through this URL match against the
                // remembered value.
                vViewModel.IsSelected = string.Equals(vGameData.GroupInfoUrl, fLastSelectByGroupInfoUrl);
                fViewModels.Add(vViewModel);
            }

            fArenaList.ItemsSource = fViewModels;
        }
    }
}
