/*
 * Defines a Slider subclass with three extra colors, a thumb image name and two parameterless
 * callbacks for touch down and touch up. Each one is stored in a static BindableProperty, so it
 * can be set from XAML, bindings or styles. Each getter and setter only reads or writes that
 * stored value.
 */
using System;
using Xamarin.Forms;

namespace MobileFrontend.Visual.Element {
	public class CustomSlider:Slider {
		/// <summary>
		/// Unset colors default to Color.Default, which Xamarin.Forms treats as the platform's own
		/// color rather than a fixed value.
		/// </summary>
		public static readonly BindableProperty MaxColorProperty = BindableProperty.Create(nameof(MaxColor), typeof(Color), typeof(CustomSlider), Color.Default);
		public Color MaxColor {
			get { return (Color)GetValue(MaxColorProperty); }
			set { SetValue(MaxColorProperty, value); }
		}

		public static readonly BindableProperty MinColorProperty = BindableProperty.Create(nameof(MinColor), typeof(Color), typeof(CustomSlider), Color.Default);
		public Color MinColor {
			get { return (Color)GetValue(MinColorProperty); }
			set { SetValue(MinColorProperty, value); }
		}

		public static readonly BindableProperty ThumbColorProperty = BindableProperty.Create(nameof(ThumbColor), typeof(Color), typeof(CustomSlider), Color.Default);
		public Color ThumbColor {
			get { return (Color)GetValue(ThumbColorProperty); }
			set { SetValue(ThumbColorProperty, value); }
		}

		public static readonly BindableProperty ThumbImageProperty = BindableProperty.Create(nameof(ThumbImage), typeof(String), typeof(CustomSlider), String.Empty);
		public String ThumbImage {
			get { return (String)GetValue(ThumbImageProperty); }
			set { SetValue(ThumbImageProperty, value); }
		}

		/// <summary>
		/// Both callbacks default to null, so any code that invokes them must first check that a
		/// handler is set.
		/// </summary>
		public static readonly BindableProperty TouchDownActionProperty = BindableProperty.Create(nameof(TouchDownAction), typeof(Action), typeof(CustomSlider), null);
		public Action TouchDownAction {
			get { return (Action)GetValue(TouchDownActionProperty); }
			set { SetValue(TouchDownActionProperty, value); }
		}

		public static readonly BindableProperty TouchUpActionProperty = BindableProperty.Create(nameof(TouchUpAction), typeof(Action), typeof(CustomSlider), null);
		public Action TouchUpAction {
			get { return (Action)GetValue(TouchUpActionProperty); }
			set { SetValue(TouchUpActionProperty, value); }
		}
	}
}
