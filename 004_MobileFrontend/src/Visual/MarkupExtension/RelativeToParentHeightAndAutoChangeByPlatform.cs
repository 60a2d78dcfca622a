/*
 * Like RelativeToParentHeight, but adds AndroidOffset when the platform checked at layout is
 * Android. Height 568, IosFactor 0.1, IosConstant 4 and AndroidOffset -2 give 60.8 on iOS and 58.8
 * on Android.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileFrontend.Visual.MarkupExtension {
	/// <summary>
	/// 父容器高度 * IosFactor + IosConstant，Android 再加上 AndroidOffset
	/// </summary>
	public class RelativeToParentHeightAndAutoChangeByPlatform : IMarkupExtension {
		public double IosFactor { get; set; }
		public double IosConstant { get; set; }
		public double AndroidOffset { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider) {
			double factor = IosFactor, constant = IosConstant, androidOffset = AndroidOffset;
			return Constraint.RelativeToParent(parent => parent.Height * factor + constant + (Device.RuntimePlatform == Device.Android ? androidOffset : 0));
		}
	}
}
