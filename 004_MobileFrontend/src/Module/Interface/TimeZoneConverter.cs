using System;
using Xamarin.Forms;

namespace MobileFrontend.Module.Interface {
	/// <summary>
	/// Time zone converter.
	/// </summary>
	public static class TimeZoneConverter {
		/// <summary>
		/// 轉換成指定的時區時間
		/// </summary>
		/// <returns>The convert.</returns>
		/// <param name="originTime">Origin time.</param>
		/// <param name="timeZoneID">Time zone ID.</param>
		public static DateTime Convert(DateTime originTime, string timeZoneID) {
			// The platform implementation does the conversion, so the format accepted for
			// timeZoneID is whatever it supports.
			return DependencyService.Get<ITimeZoneConverter>().Convert(originTime, timeZoneID);
		}
	}
}
