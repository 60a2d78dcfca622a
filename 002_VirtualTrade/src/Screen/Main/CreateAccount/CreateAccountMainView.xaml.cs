/*
 * Steps the user through opening a new trading account, showing exactly one of three views: the
 * account form, a confirm window to use a key, or a confirm window to buy a key. RunProcess
 * attaches the confirm windows, hides all three views, refreshes the account list and key count,
 * and then picks which view to show. Confirming a purchase leads to the use-key window, and
 * confirming use leads to the form. A failed refresh or purchase, or any cancel, hides this whole
 * view through Close. RunProcess sets the output layout that the purchase path needs, so it runs
 * before any confirm button can act.
 */
using System;
using System.Threading.Tasks;

using MobileFrontend.Screen.ConfirmView;
using MobileFrontend.Visual;

using VirtualTrade.Module;
using VirtualTrade.Screen.SharingView;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main.CreateAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountMainView : ContentView
    {
        ConfirmView fBuyKeyView;
        ConfirmView fUseKeyView;
        CreateAccountView fCreateAccountView;

        /// <summary>
        /// Null until RunProcess stores it, then passed to every data-center call and to the form.
        /// </summary>
        RelativeLayout fOutputLayout;

        /// <summary>
        /// Both callbacks are copied into the form when RunProcess starts, so they must be assigned
        /// before that call, and a later reassignment does not reach the form.
        /// </summary>
        public Action RefreshAccountList;
        public Action CreateSuccess;

        public CreateAccountMainView()
        {
            InitializeComponent();

            initBuyKeyView();
            initUseKeyView();

            fCreateAccountView = new CreateAccountView();
            fCreateAccountView.SetClose(Close);

            // Only the form is attached here; the two confirm windows are attached in RunProcess.
            VisualMethod.AddChildren(fMainLayout, fCreateAccountView, new[] { 0.156, 0.212, 0.688, 0.545 }, new double[4]);
        }

        void initBuyKeyView()
        {
            var s = new FormattedString();
            s.Spans.Add(new Span() { Text = "您需要有", ForegroundColor = new Color(0.369, 0.369, 0.369) });
            s.Spans.Add(new Span() { Text = "開戶金鑰匙", ForegroundColor = new Color(0.588, 0.384, 0.184) });
            s.Spans.Add(new Span() { Text = "，才能新增一個全新的帳戶，此道具需要300點購物金。", ForegroundColor = new Color(0.369, 0.369, 0.369) });
            s.Spans.Add(new Span() { Text = "\n\n該帳戶啟用後可持續交易12個月，期滿後該帳戶就會進入凍結模式(資料保存，但無法交易)，除非持續使用此道具重新啟用。", ForegroundColor = new Color(0.588, 0.384, 0.184) });

            // The async lambda lets the button handler wait for the purchase without blocking its
            // caller.
            EventHandler confirmFunc = async (sender, e) =>
            {
                await runProcessBuyKeys();
            };

            EventHandler cancelFunc = (sender, e) =>
            {
                Close();
            };

            fBuyKeyView = ConfirmViewGenerator.GetCreateAccountConfirmWindow("使用道具", s, ("兌換開戶金鑰匙", confirmFunc), ("取消", cancelFunc));
        }

        void initUseKeyView()
        {
            var s = new FormattedString();
            s.Spans.Add(new Span() { Text = "使用", ForegroundColor = new Color(0.369, 0.369, 0.369) });
            s.Spans.Add(new Span() { Text = "開戶金鑰匙", ForegroundColor = new Color(0.588, 0.384, 0.184) });
            s.Spans.Add(new Span() { Text = "，新增一個全新的帳戶？", ForegroundColor = new Color(0.369, 0.369, 0.369) });
            s.Spans.Add(new Span() { Text = "\n\n該帳戶啟用後可持續交易12個月，期滿後該帳戶就會進入凍結模式(資料保存，但無法交易)，除非持續使用此道具重新啟用。", ForegroundColor = new Color(0.588, 0.384, 0.184) });

            // Hides both confirm windows before showing the form, so only one view is visible at a
            // time.
            EventHandler confirmFunc = (sender, e) =>
            {
                setAllViewHide();
                fCreateAccountView.IsVisible = true;
            };

            EventHandler cancelFunc = (sender, e) =>
            {
                Close();
            };

            fUseKeyView = ConfirmViewGenerator.GetCreateAccountConfirmWindow("使用道具", s, ("使用開戶金鑰匙", confirmFunc), ("取消", cancelFunc));
        }

        void setAllViewHide()
        {
            fBuyKeyView.IsVisible = false;
            fUseKeyView.IsVisible = false;
            fCreateAccountView.IsVisible = false;
        }

        public async Task RunProcess(RelativeLayout outputLayout)
        {
            fOutputLayout = outputLayout;

            fCreateAccountView.OutputLayout = fOutputLayout;
            fCreateAccountView.RefreshAccountList = RefreshAccountList;
            fCreateAccountView.CreateSuccess = CreateSuccess;

            VisualMethod.AddChildren(fMainLayout, fBuyKeyView);
            VisualMethod.AddChildren(fMainLayout, fUseKeyView);

            // Nothing is visible while the two refreshes are awaited, and the view closes if
            // either refresh reports failure.
            setAllViewHide();

            if (!await VirtualTradeDataCenter.RefreshAccountList(fOutputLayout))
            {
                Close();
                return;
            }

            if (!await VirtualTradeDataCenter.RefreshKeysCount(fOutputLayout))
            {
                Close();
                return;
            }

            // A free slot is checked before keys, so with a free slot and KeysCount 2 the form
            // opens directly and no key is offered.
            if (VirtualTradeDataCenter.IsAccountHasFree())
            {
                fCreateAccountView.IsVisible = true;
                return;
            }
            else if (VirtualTradeDataCenter.KeysCount > 0)
            {
                fUseKeyView.IsVisible = true;
                return;
            }
            else
            {
                fBuyKeyView.IsVisible = true;
                return;
            }
        }

        public void Close()
        {
            // Marshalled to the main thread because Close can run in continuations after awaited
            // calls.
            VirtualTradeMethod.InvokeOnMainThread(() =>
            {
                IsVisible = false;
            });
        }

        async Task runProcessBuyKeys()
        {
            // A successful purchase only switches to the use-key window, so the user confirms
            // again before the form opens.
            if (await VirtualTradeDataCenter.BuyKeyCard(fOutputLayout))
            {
                setAllViewHide();
                fUseKeyView.IsVisible = true;
            }
            else
            {
                Close();
            }
        }
    }
}
