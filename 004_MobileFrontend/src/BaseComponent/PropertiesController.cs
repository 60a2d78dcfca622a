/*
 * Gives derived classes typed settings keyed by the calling member's name. They are stored in the
 * set Application's properties, else in those of Application.Current, else in a static in-memory
 * dictionary. Reads return the default on a missing key, a null value or a failed conversion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace MobileFrontend.BaseComponent {
	/// <summary>
	/// 以 Application.Properties 保存的設定值 (key 為呼叫的屬性名稱或指定的 key)
	/// </summary>
	public abstract class PropertiesController {
		private static readonly Dictionary<string, object> fLocalProperties = new Dictionary<string, object>();

		public static Application Application { get; set; }

		private static IDictionary<string, object> properties {
			get { return (Application ?? Xamarin.Forms.Application.Current)?.Properties ?? fLocalProperties; }
		}

		protected T GetProperty<T>([CallerMemberName] string key = null) {
			return GetProperty<T>(default(T), key);
		}

		protected T GetProperty<T>(T defaultValue, [CallerMemberName] string key = null) {
			if (!properties.TryGetValue(key, out object value) || value == null) {
				return defaultValue;
			}
			if (value is T) {
				return (T)value;
			}
			try {
				// For example, a stored long 5 read as int gives 5, while a string "abc" read as
				// int throws and gives the default.
				return (T)Convert.ChangeType(value, typeof(T));
			} catch {
				return defaultValue;
			}
		}

		protected void SetProperty<T>(T value, [CallerMemberName] string key = null) {
			properties[key] = value;
			(Application ?? Xamarin.Forms.Application.Current)?.SavePropertiesAsync();
		}
	}
}
