/*
 * A Label with two extra bindable properties, letter spacing (default 0) and underline (default
 * false). They live in the bindable store, so bindings, styles and XAML can set them; nothing here
 * draws them.
 */
using Xamarin.Forms;

namespace MobileFrontend.Visual.Element {
	/// <summary>
	/// 可設定字距與底線的 Label (由平台 renderer 繪製)
	/// </summary>
	public class ExtendedLabel : Label {
		public static readonly BindableProperty LetterSpacingProperty = BindableProperty.Create(nameof(LetterSpacing), typeof(float), typeof(ExtendedLabel), 0f);
		public float LetterSpacing {
			get { return (float)GetValue(LetterSpacingProperty); }
			set { SetValue(LetterSpacingProperty, value); }
		}

		public static readonly BindableProperty IsUnderlineProperty = BindableProperty.Create(nameof(IsUnderline), typeof(bool), typeof(ExtendedLabel), false);
		public bool IsUnderline {
			get { return (bool)GetValue(IsUnderlineProperty); }
			set { SetValue(IsUnderlineProperty, value); }
		}
	}
}
