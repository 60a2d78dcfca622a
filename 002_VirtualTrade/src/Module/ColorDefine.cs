/*
 * Holds the fixed Xamarin.Forms colors that tell stock accounts apart from option accounts.
 */
using Xamarin.Forms;

namespace VirtualTrade.Module
{
    public static class ColorDefine
    {
        public static readonly Color ACCOUNT_TYPE_STOCK_COLOR = Color.FromHex("#EC185F");
        public static readonly Color ACCOUNT_TYPE_OPTION_COLOR = Color.FromHex("#1BB193");
    }
}
