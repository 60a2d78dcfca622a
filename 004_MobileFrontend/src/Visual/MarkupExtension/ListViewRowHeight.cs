/*
 * Returns RowHeight times DeviceInfo.ListViewRowHeightScale, cut toward zero to an int. For
 * example, 44 with a scale of 1.15 gives 50.6, returned as 50.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Module.Interface;

namespace MobileFrontend.Visual.MarkupExtension {
	/// <summary>
	/// ListView 列高 * 列高縮放比例 (int)
	/// </summary>
	public class ListViewRowHeight : IMarkupExtension {
		public int RowHeight { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider) {
			return (int)(RowHeight * DeviceInfo.ListViewRowHeightScale);
		}
	}
}
