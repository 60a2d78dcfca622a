/*
 * A self-dismissing view: both button handlers remove it from its parent, but only when that
 * parent is a RelativeLayout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main.CreateAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountNoGoldView : ContentView
    {
        public CreateAccountNoGoldView()
        {
            InitializeComponent();
        }
        void onConfirmBtn(object sender, System.EventArgs e)
        {
            // Under any other kind of parent the view is left in place and the tap has no effect.
            if (this.Parent is RelativeLayout)
            {
                (this.Parent as RelativeLayout).Children.Remove(this);
            }
        }

        /// <summary>
        /// Same removal as the confirm handler.
        /// </summary>
        void onCloseBtn(object sender, System.EventArgs e)
        {
            if (this.Parent is RelativeLayout)
            {
                (this.Parent as RelativeLayout).Children.Remove(this);
            }
        }
    }
}
