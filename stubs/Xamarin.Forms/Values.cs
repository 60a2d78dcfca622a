// Stand-in for Xamarin.Forms: value types, enums, event arguments, constraints and the string conversions XAML needs.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
	public struct Color
	{
		public Color(double r, double g, double b) : this(r, g, b, 1) { }
		/// <summary>
		/// Components are stored exactly as given, unlike Xamarin.Forms, which clamps each of them
		/// to the range 0 to 1.
		/// </summary>
		public Color(double r, double g, double b, double a) { R = r; G = g; B = b; A = a; }
		public double R { get; }
		public double G { get; }
		public double B { get; }
		public double A { get; }

		public static readonly Color Default = new Color(-1, -1, -1, -1);
		public static readonly Color Transparent = new Color(1, 1, 1, 0);
		public static readonly Color White = new Color(1, 1, 1);
		public static readonly Color Black = new Color(0, 0, 0);
		public static readonly Color Red = new Color(1, 0, 0);
		public static readonly Color Blue = new Color(0, 0, 1);
		public static readonly Color Gray = FromRgb(128, 128, 128);

		public static Color FromRgb(int r, int g, int b) => new Color(r / 255.0, g / 255.0, b / 255.0);

		// #RGB, #RRGGBB, #AARRGGBB, with or without '#'.
		public static Color FromHex(string hex) {
			hex = hex.Trim().TrimStart('#');
			if (hex.Length == 3) hex = string.Concat(hex.Select(c => new string(c, 2)));
			if (hex.Length == 6) hex = "FF" + hex;
			// Only 3, 6 or 8 digits are read; a 4-digit "#ARGB" string gives Default here, while
			// Xamarin.Forms reads it as alpha plus RGB.
			if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return Default;
			return new Color((v >> 16 & 255) / 255.0, (v >> 8 & 255) / 255.0, (v & 255) / 255.0, (v >> 24) / 255.0);
		}

		/// <summary>
		/// Gives "#AARRGGBB" text here, unlike Xamarin.Forms, whose ToString lists the A, R, G and
		/// B components and the hue, saturation and luminosity.
		/// </summary>
		public override string ToString() => A < 0 ? "Default" : $"#{(int)(A * 255):X2}{(int)(R * 255):X2}{(int)(G * 255):X2}{(int)(B * 255):X2}";
	}

	public struct Thickness
	{
		public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
		public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize) { }
		public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }
		public double HorizontalThickness => Left + Right;
		public double VerticalThickness => Top + Bottom;
	}

	public enum LayoutAlignment { Start, Center, End, Fill }

	public struct LayoutOptions
	{
		public LayoutOptions(LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }
		public LayoutAlignment Alignment { get; set; }
		public bool Expands { get; set; }
		public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
		public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
		public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
		public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
		public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
		public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
		public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
		public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
	}

	public enum GridUnitType { Absolute, Star, Auto }

	public struct GridLength
	{
		public GridLength(double value) : this(value, GridUnitType.Absolute) { }
		public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
		public double Value { get; }
		public GridUnitType GridUnitType { get; }
		public bool IsAbsolute => GridUnitType == GridUnitType.Absolute;
		public bool IsAuto => GridUnitType == GridUnitType.Auto;
		public bool IsStar => GridUnitType == GridUnitType.Star;
		public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);
		public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
	}

	public struct Size
	{
		public Size(double width, double height) { Width = width; Height = height; }
		public double Width { get; set; }
		public double Height { get; set; }
	}

	public enum TextAlignment { Start, Center, End }
	[Flags] public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }
	public enum LineBreakMode { NoWrap, WordWrap, CharacterWrap, HeadTruncation, TailTruncation, MiddleTruncation }
	public enum Aspect { AspectFit, AspectFill, Fill }
	public enum ScrollToPosition { MakeVisible, Start, Center, End }
	public enum StackOrientation { Vertical, Horizontal }
	public enum SeparatorVisibility { Default, None }

	public class FocusEventArgs : EventArgs
	{
		public FocusEventArgs(VisualElement visualElement, bool isFocused) { VisualElement = visualElement; IsFocused = isFocused; }
		public VisualElement VisualElement { get; }
		public bool IsFocused { get; }
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
		public string OldTextValue { get; }
		public string NewTextValue { get; }
	}

	public class ItemTappedEventArgs : EventArgs
	{
		public ItemTappedEventArgs(object group, object item) { Group = group; Item = item; }
		public object Group { get; }
		public object Item { get; }
	}

	public class SelectedItemChangedEventArgs : EventArgs
	{
		public SelectedItemChangedEventArgs(object selectedItem) { SelectedItem = selectedItem; }
		public object SelectedItem { get; }
	}

	public class ScrolledEventArgs : EventArgs
	{
		public ScrolledEventArgs(double x, double y) { ScrollX = x; ScrollY = y; }
		public double ScrollX { get; }
		public double ScrollY { get; }
	}

	public class WebNavigatingEventArgs : EventArgs
	{
		public WebNavigatingEventArgs(WebViewSource source, string url) { Source = source; Url = url; }
		public WebViewSource Source { get; }
		public string Url { get; }
		public bool Cancel { get; set; }
	}

	public class WebNavigatedEventArgs : EventArgs
	{
		public WebNavigatedEventArgs(WebViewSource source, string url) { Source = source; Url = url; }
		public WebViewSource Source { get; }
		public string Url { get; }
	}

	// A RelativeLayout constraint; null means "no constraint" (the child's requested or measured size).
	public sealed class Constraint
	{
		internal Func<RelativeLayout, double> Compute;
		internal View View;
		public static Constraint Constant(double size) => new Constraint { Compute = p => size };
		public static Constraint RelativeToParent(Func<RelativeLayout, double> measure) => new Constraint { Compute = measure };
		public static Constraint RelativeToView(View view, Func<RelativeLayout, View, double> measure) =>
			new Constraint { Compute = p => measure(p, view), View = view };
	}

	public static class TypeConversion
	{
		public static object Convert(object value, Type target) {
			while (value is IOnPlatform op) value = op.Value;
			if (target == null || target == typeof(object)) return value;
			if (value == null) return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
			if (target.IsInstanceOfType(value)) return value;
			target = Nullable.GetUnderlyingType(target) ?? target;
			if (value is string s) {
				s = s.Trim();
				if (target == typeof(Color))
					return (typeof(Color).GetField(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)?.GetValue(null)) ?? Color.FromHex(s);
				if (target == typeof(LayoutOptions)) return typeof(LayoutOptions).GetField(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).GetValue(null);
				if (target == typeof(Thickness)) {
					var n = s.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
					return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
				}
				if (target == typeof(GridLength)) {
					if (s.Equals("Auto", StringComparison.OrdinalIgnoreCase)) return GridLength.Auto;
					if (s.EndsWith("*")) return new GridLength(s.Length == 1 ? 1 : double.Parse(s.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
					return new GridLength(double.Parse(s, CultureInfo.InvariantCulture));
				}
				if (target.IsEnum) return Enum.Parse(target, s, true);
				if (target == typeof(ImageSource)) return (ImageSource)s;
				if (target == typeof(WebViewSource)) return (WebViewSource)s;
				if (target == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
				if (target == typeof(Type)) return typeof(Element).Assembly.GetType("Xamarin.Forms." + s) ?? Type.GetType(s);
			}
			if (target == typeof(string)) return value.ToString();
			var op2 = target.GetMethods(BindingFlags.Public | BindingFlags.Static).Concat(value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static))
				.FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == target && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
			if (op2 != null) return op2.Invoke(null, new[] { value });
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
			return value;
		}
	}
}
