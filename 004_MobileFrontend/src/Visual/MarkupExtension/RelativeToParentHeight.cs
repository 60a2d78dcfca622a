/*
 * Gives a RelativeLayout constraint computed at each layout as parent height × Factor + Constant,
 * using values copied at ProvideValue. Factor 0.5, Constant 10 and height 568 give 294.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileFrontend.Visual.MarkupExtension {
	/// <summary>
	/// 父容器高度 * Factor + Constant
	/// </summary>
	[ContentProperty("Factor")]
	public class RelativeToParentHeight : IMarkupExtension {
		public double Factor { get; set; }
		public double Constant { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider) {
			double factor = Factor, constant = Constant;
			return Constraint.RelativeToParent(parent => parent.Height * factor + constant);
		}
	}
}
