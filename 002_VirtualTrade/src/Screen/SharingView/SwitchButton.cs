/*
 * A transparent button that shows ☑ or ☐. Setting IsTrigger stores the state and swaps the glyph,
 * and the constructor starts the button unchecked.
 */
using Xamarin.Forms;

namespace VirtualTrade.Screen.SharingView
{
    // 開關按鈕：IsTrigger 為開或關，顯示 ☑ / ☐
    public class SwitchButton : Button
    {
        private bool fIsTrigger;

        public SwitchButton()
        {
            BackgroundColor = Color.Transparent;
            IsTrigger = false;
        }

        public bool IsTrigger
        {
            get { return fIsTrigger; }
            set
            {
                fIsTrigger = value;
                Text = value ? "☑" : "☐";
            }
        }
    }
}
