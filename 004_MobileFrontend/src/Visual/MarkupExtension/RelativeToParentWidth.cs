/*
 * Constraint of parent width × Factor + Constant, with values copied at ProvideValue. Factor is
 * the content property, so a bare XAML value sets it; 0.5 on width 320 gives 160.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileFrontend.Visual.MarkupExtension {
	/// <summary>
	/// 父容器寬度 * Factor + Constant
	/// </summary>
	[ContentProperty("Factor")]
	public class RelativeToParentWidth : IMarkupExtension {
		public double Factor { get; set; }
		public double Constant { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider) {
			double factor = Factor, constant = Constant;
			return Constraint.RelativeToParent(parent => parent.Width * factor + constant);
		}
	}
}
