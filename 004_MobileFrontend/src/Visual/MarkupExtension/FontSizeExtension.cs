/*
 * Markup extension that returns FontSize times DeviceInfo.FontSizeScale as a double when the XAML
 * loads. With 13 and a scale of 1.2 it gives 15.6, fixed thereafter.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Module.Interface;

namespace MobileFrontend.Visual.MarkupExtension {
	/// <summary>
	/// 字型大小 * 字型縮放比例 ({extension:FontSize 13} 與 {extension:FontSizeExtension FontSize=13})
	/// </summary>
	[ContentProperty("FontSize")]
	public class FontSizeExtension : IMarkupExtension {
		public double FontSize { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider) {
			return FontSize * DeviceInfo.FontSizeScale;
		}
	}
}
