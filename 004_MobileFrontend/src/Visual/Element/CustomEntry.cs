using Xamarin.Forms;

namespace MobileFrontend.Visual.Element {
	/// <summary>
	/// 無邊框的 Entry (樣式由平台 renderer 處理)
	/// </summary>
	public class CustomEntry : Entry {
	}
}
