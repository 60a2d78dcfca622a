// Stand-in for Xamarin.Forms: visual elements, views and controls (headless: state, events and a measured size).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
	public class VisualElement : Element
	{
		bool fIsVisible = true, fInputTransparent;
		Color fBackgroundColor = Color.Default;
		double fWidthRequest = -1, fHeightRequest = -1, fScale = 1, fRotation, fTranslationX, fTranslationY, fX, fY, fWidth, fHeight;
		Style fStyle;

		public bool IsVisible { get { return fIsVisible; } set { Change(ref fIsVisible, value, true); } }
		public bool InputTransparent { get { return fInputTransparent; } set { Change(ref fInputTransparent, value); } }
		public Color BackgroundColor { get { return fBackgroundColor; } set { Change(ref fBackgroundColor, value); } }
		public double WidthRequest { get { return fWidthRequest; } set { Change(ref fWidthRequest, value, true); } }
		public double HeightRequest { get { return fHeightRequest; } set { Change(ref fHeightRequest, value, true); } }
		public double Scale { get { return fScale; } set { Change(ref fScale, value); } }
		public double Rotation { get { return fRotation; } set { Change(ref fRotation, value); } }
		public double TranslationX { get { return fTranslationX; } set { Change(ref fTranslationX, value); } }
		public double TranslationY { get { return fTranslationY; } set { Change(ref fTranslationY, value); } }
		public double X => fX;
		public double Y => fY;
		public double Width => fWidth;
		public double Height => fHeight;
		public bool IsFocused { get; private set; }
		public INavigation Navigation => Internals.Platform.Navigation;
		public Style Style { get { return fStyle; } set { fStyle = value; value?.Apply(this); OnPropertyChanged(); } }

		public event EventHandler SizeChanged;
		public event EventHandler<FocusEventArgs> Focused;
		public event EventHandler<FocusEventArgs> Unfocused;

		/// <summary>
		/// Focus here always succeeds at once and returns true; in Xamarin.Forms the request goes
		/// to the platform, which may refuse it, and the call then returns false.
		/// </summary>
		public bool Focus() {
			if (IsFocused) return true;
			Internals.Platform.FocusedElement?.Unfocus();
			Internals.Platform.FocusedElement = this;
			IsFocused = true;
			Focused?.Invoke(this, new FocusEventArgs(this, true));
			return true;
		}

		public void Unfocus() {
			if (!IsFocused) return;
			IsFocused = false;
			if (Internals.Platform.FocusedElement == this) Internals.Platform.FocusedElement = null;
			Unfocused?.Invoke(this, new FocusEventArgs(this, false));
		}

		protected void InvalidateMeasure() => Internals.Platform.RequestLayout(this);

		// Gives this element its bounds (relative to its parent), lays out its children, then raises SizeChanged.
		internal void Layout(double x, double y, double width, double height) {
			Change(ref fX, x, false, nameof(X));
			Change(ref fY, y, false, nameof(Y));
			bool sized = Change(ref fWidth, Math.Max(0, double.IsNaN(width) ? 0 : width), false, nameof(Width))
				| Change(ref fHeight, Math.Max(0, double.IsNaN(height) ? 0 : height), false, nameof(Height));
			LayoutChildren();
			if (sized) SizeChanged?.Invoke(this, EventArgs.Empty);
		}

		internal virtual void LayoutChildren() { }

		// Requested size, else the natural size for the given room (margins not included).
		internal Size Measure(double widthConstraint, double heightConstraint) {
			var n = WidthRequest >= 0 && HeightRequest >= 0 ? new Size()
				: NaturalSize(WidthRequest >= 0 ? WidthRequest : widthConstraint, HeightRequest >= 0 ? HeightRequest : heightConstraint);
			return new Size(WidthRequest >= 0 ? WidthRequest : n.Width, HeightRequest >= 0 ? HeightRequest : n.Height);
		}

		internal virtual Size NaturalSize(double widthConstraint, double heightConstraint) => new Size();

		/// <summary>
		/// Text is sized by a fixed estimate of 0.6 × font size per character and 1.2 × font size
		/// high, so "Hello" at 14 gives 42 by 16.8; Xamarin.Forms has the platform measure the
		/// text.
		/// </summary>
		internal static Size TextSize(string text, double fontSize) => new Size((text?.Length ?? 0) * fontSize * 0.6, fontSize * 1.2);
	}

	public class View : VisualElement
	{
		LayoutOptions fHorizontalOptions = LayoutOptions.Fill, fVerticalOptions = LayoutOptions.Fill;
		Thickness fMargin;

		public View() { GestureRecognizers = new ElementCollection<IGestureRecognizer>(g => Adopt(g as Element), g => Release(g as Element)); }

		public LayoutOptions HorizontalOptions { get { return fHorizontalOptions; } set { Change(ref fHorizontalOptions, value, true); } }
		public LayoutOptions VerticalOptions { get { return fVerticalOptions; } set { Change(ref fVerticalOptions, value, true); } }
		public Thickness Margin { get { return fMargin; } set { Change(ref fMargin, value, true); } }
		public IList<IGestureRecognizer> GestureRecognizers { get; }

		internal override IEnumerable<Element> ContextChildren => LogicalChildren.Concat(GestureRecognizers.OfType<Element>());
	}

	// A child list that tells its owner about each child added or removed; adding a present child moves it.
	public class ElementCollection<T> : Collection<T>
	{
		readonly Action<T> fAdded, fRemoved;
		internal ElementCollection(Action<T> added, Action<T> removed) { fAdded = added; fRemoved = removed; }

		protected override void InsertItem(int index, T item) {
			int old = IndexOf(item);
			if (old >= 0) { base.RemoveItem(old); if (old < index) index--; }
			base.InsertItem(index, item);
			fAdded(item);
		}

		protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); fRemoved(item); }

		protected override void SetItem(int index, T item) { var old = this[index]; base.SetItem(index, item); fRemoved(old); fAdded(item); }

		protected override void ClearItems() { var old = this.ToArray(); base.ClearItems(); foreach (var item in old) fRemoved(item); }

		internal void Move(T item, int index) { int old = IndexOf(item); if (old >= 0) { base.RemoveItem(old); base.InsertItem(Math.Min(index, Count), item); } }
	}

	[ContentProperty("Text")]
	public class Label : View
	{
		string fText;
		Color fTextColor = Color.Default;
		double fFontSize = 14;
		FontAttributes fFontAttributes;
		TextAlignment fHorizontalTextAlignment, fVerticalTextAlignment;
		LineBreakMode fLineBreakMode = LineBreakMode.WordWrap;
		FormattedString fFormattedText;

		public string Text { get { return fText; } set { Change(ref fText, value, true); } }
		public Color TextColor { get { return fTextColor; } set { Change(ref fTextColor, value); } }
		public double FontSize { get { return fFontSize; } set { Change(ref fFontSize, value, true); } }
		public FontAttributes FontAttributes { get { return fFontAttributes; } set { Change(ref fFontAttributes, value); } }
		public TextAlignment HorizontalTextAlignment { get { return fHorizontalTextAlignment; } set { Change(ref fHorizontalTextAlignment, value); } }
		public TextAlignment VerticalTextAlignment { get { return fVerticalTextAlignment; } set { Change(ref fVerticalTextAlignment, value); } }
		public LineBreakMode LineBreakMode { get { return fLineBreakMode; } set { Change(ref fLineBreakMode, value); } }
		public FormattedString FormattedText { get { return fFormattedText; } set { Change(ref fFormattedText, value, true); } }

		internal override Size NaturalSize(double w, double h) => TextSize(Text ?? FormattedText?.ToString(), FontSize);
	}

	[ContentProperty("Spans")]
	public class FormattedString : Element
	{
		public IList<Span> Spans { get; } = new List<Span>();
		public override string ToString() => string.Concat(Spans.Select(s => s.Text));
	}

	[ContentProperty("Text")]
	public class Span : Element
	{
		public string Text { get; set; }
		public Color ForegroundColor { get; set; } = Color.Default;
	}

	public class Button : View
	{
		string fText;
		Color fTextColor = Color.Default, fBorderColor = Color.Default;
		double fFontSize = 14, fBorderWidth;
		FontAttributes fFontAttributes;
		int fBorderRadius;

		public string Text { get { return fText; } set { Change(ref fText, value, true); } }
		public Color TextColor { get { return fTextColor; } set { Change(ref fTextColor, value); } }
		public double FontSize { get { return fFontSize; } set { Change(ref fFontSize, value, true); } }
		public FontAttributes FontAttributes { get { return fFontAttributes; } set { Change(ref fFontAttributes, value); } }
		public Color BorderColor { get { return fBorderColor; } set { Change(ref fBorderColor, value); } }
		public double BorderWidth { get { return fBorderWidth; } set { Change(ref fBorderWidth, value); } }
		public int BorderRadius { get { return fBorderRadius; } set { Change(ref fBorderRadius, value); } }
		public event EventHandler Clicked;

		public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);

		internal override Size NaturalSize(double w, double h) => TextSize(Text, FontSize);
	}

	/// <summary>
	/// There is no natural size here, so an Image with no size request measures 0 by 0;
	/// Xamarin.Forms sizes it from the loaded image.
	/// </summary>
	public class Image : View
	{
		ImageSource fSource;
		Aspect fAspect;
		public ImageSource Source { get { return fSource; } set { Change(ref fSource, value); } }
		public Aspect Aspect { get { return fAspect; } set { Change(ref fAspect, value); } }
	}

	public class BoxView : View
	{
		Color fColor = Color.Default;
		public Color Color { get { return fColor; } set { Change(ref fColor, value); } }
		internal override Size NaturalSize(double w, double h) => new Size(40, 40);
	}

	public class ActivityIndicator : View
	{
		Color fColor = Color.Default;
		bool fIsRunning;
		public Color Color { get { return fColor; } set { Change(ref fColor, value); } }
		public bool IsRunning { get { return fIsRunning; } set { Change(ref fIsRunning, value); } }
	}

	/// <summary>
	/// Empty in this stub; the Xamarin.Forms Slider has Minimum, Maximum, Value and ValueChanged.
	/// </summary>
	public class Slider : View { }

	// Entry and Editor share their text members here.
	public class InputView : View
	{
		string fText, fPlaceholder;
		Color fTextColor = Color.Default, fPlaceholderColor = Color.Default;
		double fFontSize = 14;
		bool fIsPassword;

		public string Text {
			get { return fText; }
			set {
				var old = fText;
				if (Change(ref fText, value, true)) TextChanged?.Invoke(this, new TextChangedEventArgs(old, value));
			}
		}
		public string Placeholder { get { return fPlaceholder; } set { Change(ref fPlaceholder, value); } }
		public Color TextColor { get { return fTextColor; } set { Change(ref fTextColor, value); } }
		public Color PlaceholderColor { get { return fPlaceholderColor; } set { Change(ref fPlaceholderColor, value); } }
		public double FontSize { get { return fFontSize; } set { Change(ref fFontSize, value, true); } }
		public bool IsPassword { get { return fIsPassword; } set { Change(ref fIsPassword, value); } }
		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler Completed;

		public void SendCompleted() => Completed?.Invoke(this, EventArgs.Empty);

		internal override Size NaturalSize(double w, double h) => TextSize(Text ?? Placeholder, FontSize);
	}

	public class Entry : InputView { }

	public class Editor : InputView { }

	public class WebView : View
	{
		WebViewSource fSource;
		internal readonly List<string> EvaluatedScripts = new List<string>();
		internal string Url;

		public WebViewSource Source {
			get { return fSource; }
			set { fSource = value; OnPropertyChanged(); if (value is UrlWebViewSource u) NavigateTo(u.Url); }
		}
		public event EventHandler<WebNavigatingEventArgs> Navigating;
		public event EventHandler<WebNavigatedEventArgs> Navigated;

		/// <summary>
		/// This only records the script in EvaluatedScripts; Xamarin.Forms runs it as JavaScript in
		/// the loaded page.
		/// </summary>
		public void Eval(string script) => EvaluatedScripts.Add(script);

		// Navigating (cancellable), then Navigated; the device calls it for a link followed inside the page.
		internal bool NavigateTo(string url) {
			var e = new WebNavigatingEventArgs(Source, url);
			Navigating?.Invoke(this, e);
			if (e.Cancel) return false;
			Url = url;
			Navigated?.Invoke(this, new WebNavigatedEventArgs(Source, url));
			return true;
		}
	}

	public abstract class ImageSource : Element
	{
		public static ImageSource FromFile(string file) => new FileImageSource { File = file };
		public static ImageSource FromUri(Uri uri) => new UriImageSource { Uri = uri };
		/// <summary>
		/// Here only absolute URIs whose scheme starts with "http" become a UriImageSource;
		/// Xamarin.Forms makes one from any absolute URI that is not file:, so an ftp: string
		/// becomes a FileImageSource only in this stub.
		/// </summary>
		public static implicit operator ImageSource(string source) =>
			source == null ? null : Uri.TryCreate(source, UriKind.Absolute, out var u) && u.Scheme.StartsWith("http") ? FromUri(u) : FromFile(source);
	}

	public sealed class FileImageSource : ImageSource
	{
		public string File { get; set; }
		public override string ToString() => File;
	}

	public sealed class UriImageSource : ImageSource
	{
		public Uri Uri { get; set; }
		public override string ToString() => Uri?.ToString();
	}

	public abstract class WebViewSource : BindableObject
	{
		public static implicit operator WebViewSource(string url) => new UrlWebViewSource { Url = url };
	}

	public class UrlWebViewSource : WebViewSource
	{
		public string Url { get; set; }
		public override string ToString() => Url;
	}

	public interface IGestureRecognizer { }

	public class GestureRecognizer : Element, IGestureRecognizer { }

	public class TapGestureRecognizer : GestureRecognizer
	{
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }
		public event EventHandler Tapped;

		public void SendTapped(View sender) {
			if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
			Tapped?.Invoke(sender, EventArgs.Empty);
		}
	}

	public class Command : ICommand
	{
		readonly Action fExecute;
		/// <summary>
		/// There is no null check here; Xamarin.Forms throws ArgumentNullException for a null
		/// execute action.
		/// </summary>
		public Command(Action execute) { fExecute = execute; }
		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter) => true;
		public void Execute(object parameter) => fExecute();
	}
}
