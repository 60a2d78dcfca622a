using Xamarin.Forms;

namespace MobileFrontend.Visual.Element {
	/// <summary>
	/// 分頁用的 ContentView：宿主顯示時呼叫 Appear，隱藏時呼叫 Disappear
	/// </summary>
	public class CustomContentView : ContentView {
		/// <summary>
		/// Both hooks do nothing here; subclasses override only what they need.
		/// </summary>
		public virtual void Appear() {
		}

		public virtual void Disappear() {
		}
	}
}
