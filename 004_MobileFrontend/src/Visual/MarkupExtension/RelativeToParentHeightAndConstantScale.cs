/*
 * Constraint of parent height × Factor + Constant × DeviceInfo.FontSizeScale. The scale is read at
 * every layout, while Factor and Constant are copied once. Factor 0, Constant 20 and scale 1.5
 * give 30.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Module.Interface;

namespace MobileFrontend.Visual.MarkupExtension {
	/// <summary>
	/// 父容器高度 * Factor + Constant * 字型縮放比例
	/// </summary>
	public class RelativeToParentHeightAndConstantScale : IMarkupExtension {
		public double Factor { get; set; }
		public double Constant { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider) {
			double factor = Factor, constant = Constant;
			return Constraint.RelativeToParent(parent => parent.Height * factor + constant * DeviceInfo.FontSizeScale);
		}
	}
}
