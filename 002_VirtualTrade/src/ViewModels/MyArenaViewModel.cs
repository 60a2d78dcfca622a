/*
 * View model for one arena row. Whoever creates it assigns the callback fields, and any left null
 * are skipped. Both commands mark the row as selected, run their navigation callback, then pass
 * the row's group info URL to RecordLastSelect.
 */
using System;

using MobileFrontend.BaseComponent;

using Xamarin.Forms;

namespace VirtualTrade.ViewModels
{
    public class MyArenaViewModel : ViewModelBase
    {
        private bool fIsSelected;
        private string fGroupInfoUrl;

        public string ArenaName { get; private set; }

        public Action ToMyArenaPerformance;

        public Action ToArenaDetail;

        public Action ClearSelect;

        public Action<string> RecordLastSelect;

        /// <summary>
        /// The getter builds a new Command on every read. The row is selected before the navigation
        /// callback runs.
        /// </summary>
        public Command OnMyArenaPerformance
        {
            get
            {
                return new Command(() =>
                {
                    this.IsSelected = true;

                    this.ToMyArenaPerformance?.Invoke();
                    this.RecordLastSelect?.Invoke(fGroupInfoUrl);
                });
            }
        }

        public Command OnArenaDetail
        {
            get
            {
                return new Command(() =>
                {
                    this.IsSelected = true;

                    this.ToArenaDetail?.Invoke();
                    this.RecordLastSelect?.Invoke(fGroupInfoUrl);
                });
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
                // ClearSelect runs before the new value is stored. A handler that deselects every
                // row therefore cannot undo this row's selection. Setting false never calls it,
                // including the initial set in the constructor.
                if (value == true)
                {
                    this.ClearSelect?.Invoke();
                }

                fIsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public MyArenaViewModel(string name, string groupInfoUrl)
        {
            this.ArenaName = name;
            fGroupInfoUrl = groupInfoUrl;

            IsSelected = false;
        }
    }
}
