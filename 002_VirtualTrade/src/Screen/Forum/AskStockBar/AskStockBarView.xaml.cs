/*
 * Shows how many members have asked for a stock's weekly tendency, with a button that lets the
 * user add their own ask once per day. SetOutputLayoutAndStockId must be called first: with no
 * stock id, both RefreshAskStock and the button do nothing. RefreshAskStock hides the bar, loads
 * the ask count and today's ask state from VirtualTradeDataCenter, and shows the bar only if both
 * calls succeed. A button tap logs an ask, records an analytics event, then refreshes.
 */
using System;
using FFImageLoading.Transformations;
using MobileFrontend.Module.DataService.VariableClass;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VirtualTrade.Module;

namespace VirtualTrade.Screen.Forum.AskStockBar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AskStockBarView : MobileFrontend.Visual.Element.CustomContentView
    {
        #region Field
        private bool fIsTodayAskDone = false;
        private RelativeLayout fOutputLayout = null;
        
        private string fStockId = null;
        #endregion

        #region Property
        public bool IsTodayAskDone
        {
            get { return fIsTodayAskDone; }
            set
            {
                // The setter restyles the button as well as storing the flag: true gives grey done
                // text, false gives the orange prompt.
                fAskBtn.Text = (value) ? "今日已求" : "我也想求";
                fAskBtn.BackgroundColor = (value) ? new Color(0.863, 0.863, 0.863) : new Color(1.0, 0.541, 0.0);
                fIsTodayAskDone = value;
            }
        }
        #endregion

        #region Constructor
        public AskStockBarView()
        {
            InitializeComponent();

            // Goes through the setter so the button, created by InitializeComponent, gets its
            // initial style.
            IsTodayAskDone = false;
        }
        #endregion

        #region Public Method
        public void SetOutputLayoutAndStockId(RelativeLayout outputLayout, string stockId)
        {
            fOutputLayout = outputLayout;
            fStockId = stockId;
        }

        public override void Appear()
        {
            base.Appear();
        }

        public async System.Threading.Tasks.Task RefreshAskStock()
        {
            if (String.IsNullOrEmpty(fStockId))
            {
                return;
            }

            // If either request fails, the bar stays hidden; for example, a good count with a null
            // response leaves it hidden.
            this.IsVisible = false;
            bool refreshResult = await VirtualTradeDataCenter.RefreshAskStockTendencyAmount(fOutputLayout, fStockId);
            if (refreshResult)
            {
                int memberCount;
                // If the shared dictionary has no entry for this stock, the label keeps its
                // previous text.
                if (VirtualTradeDataCenter.CommKey2StockTendency.TryGetValue(fStockId, out memberCount))
                {
                    SetAskMemberCount(memberCount);
                }
            }
            IsTodayAskedStockTendencyResponse response = await VirtualTradeDataCenter.IsTodayAskedStockTendency(fOutputLayout, fStockId);
            if (response != null)
            {
                // A null response leaves the flag and button style unchanged.
                IsTodayAskDone = response.IsAsked;
            }

            if (refreshResult && response != null)
            {
                this.IsVisible = true;
            }
        }

        public void SetAskMemberCount(int memberCount)
        {
            fMemberCount.Text = memberCount + "人跪求分享本週運勢！";
        }
        #endregion

        #region Event
        async void onAskBtn(System.Object sender, System.EventArgs e)
        {
            // Blocks a second ask on the same day and taps before a stock id is set.
            if (IsTodayAskDone || String.IsNullOrEmpty(fStockId))
            {
                return;
            }

            var response = await VirtualTradeDataCenter.AddAskStockTendnecyLog(fOutputLayout, fStockId);
            if (response != null)
            {
                FlurryManager.Instance.LogEvent("我也想求");
                // The refresh runs only after a non-null response, so the count and button state
                // come from the server.
                await RefreshAskStock();
            }
        }
        #endregion
    }
}
