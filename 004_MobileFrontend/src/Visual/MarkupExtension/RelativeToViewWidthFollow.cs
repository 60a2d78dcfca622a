/*
 * Constraint that places a view after the one named ElementName, looked up through the parent at
 * each layout. When that view isn't found the result is just Constant; X 10, width 100 and
 * Constant 8 give 118.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileFrontend.Visual.MarkupExtension {
	/// <summary>
	/// 緊接在 ElementName 指定的 View 右邊：view.X + view.Width + Constant
	/// </summary>
	public class RelativeToViewWidthFollow : IMarkupExtension {
		public string ElementName { get; set; }
		public double Constant { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider) {
			string elementName = ElementName;
			double constant = Constant;
			return Constraint.RelativeToParent(parent => {
				View view = parent.FindByName<View>(elementName);
				return view == null ? constant : view.X + view.Width + constant;
			});
		}
	}
}
