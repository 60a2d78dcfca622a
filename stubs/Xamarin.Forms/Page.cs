// Stand-in for Xamarin.Forms: Application, pages, navigation and platform configuration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public class Application : Element
	{
		Page fMainPage;
		IDictionary<string, object> fProperties;

		public Application() { Current = this; }

		public static Application Current { get; set; }

		/// <summary>
		/// A null page is accepted here: it hides the old page and clears the parent link, whereas
		/// Xamarin.Forms throws ArgumentNullException for a null MainPage.
		/// </summary>
		public Page MainPage {
			get { return fMainPage; }
			set {
				if (fMainPage == value) return;
				var old = fMainPage;
				fMainPage = value;
				if (value != null) value.Parent = this;
				Platform.SetMainPage(old, value);
				OnPropertyChanged();
			}
		}

		// Loaded from Platform.PropertiesPath at first use; written by SavePropertiesAsync.
		public IDictionary<string, object> Properties => fProperties ?? (fProperties = Platform.LoadProperties());

		public Task SavePropertiesAsync() { Platform.SaveProperties(Properties); return Task.CompletedTask; }

		internal override IEnumerable<Element> LogicalChildren => fMainPage == null ? Enumerable.Empty<Element>() : new Element[] { fMainPage };

		protected virtual void OnStart() { }
		protected virtual void OnSleep() { }
		protected virtual void OnResume() { }
		internal void SendStart() => OnStart();
		internal void SendSleep() => OnSleep();
		internal void SendResume() => OnResume();
	}

	public interface INavigation
	{
		IReadOnlyList<Page> ModalStack { get; }
		Task PushModalAsync(Page page);
		Task<Page> PopModalAsync();
		Task<Page> PopAsync();
	}

	public class Page : VisualElement
	{
		string fTitle;
		internal bool IsShown;

		public string Title { get { return fTitle; } set { Change(ref fTitle, value); } }

		protected virtual void OnAppearing() { }
		protected virtual void OnDisappearing() { }
		internal virtual void SendAppearing() => OnAppearing();
		internal virtual void SendDisappearing() => OnDisappearing();

		public Task DisplayAlert(string title, string message, string cancel) => Platform.ShowAlert(title, message, null, cancel);

		public Task<bool> DisplayAlert(string title, string message, string accept, string cancel) => Platform.ShowAlert(title, message, accept, cancel);

		public PlatformConfiguration.IPlatformElementConfiguration<T, Page> On<T>() => new PlatformConfiguration.ElementConfiguration<T, Page>(this);
	}

	[ContentProperty("Content")]
	public class ContentPage : Page
	{
		View fContent;
		public View Content { get { return fContent; } set { SetChild(ref fContent, value); } }
		internal override IEnumerable<Element> LogicalChildren => fContent == null ? Enumerable.Empty<Element>() : new Element[] { fContent };
		internal override void LayoutChildren() { if (fContent != null) Xamarin.Forms.Layout.Arrange(fContent, 0, 0, Width, Height); }
	}

	/// <summary>
	/// Empty in this stub, unlike Xamarin.Forms, where TabbedPage holds a collection of child pages
	/// shown as tabs and tracks the current one.
	/// </summary>
	public class TabbedPage : Page { }

	public class NavigationPage : Page
	{
		public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
		public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);
		public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);

		readonly List<Page> fStack = new List<Page>();
		Color fBarBackgroundColor = Color.Default, fBarTextColor = Color.Default;

		public NavigationPage(Page root) { fStack.Add(root); Adopt(root); }

		public Color BarBackgroundColor { get { return fBarBackgroundColor; } set { Change(ref fBarBackgroundColor, value); } }
		public Color BarTextColor { get { return fBarTextColor; } set { Change(ref fBarTextColor, value); } }
		public Page CurrentPage => fStack.LastOrDefault();
		internal override IEnumerable<Element> LogicalChildren => fStack.Skip(fStack.Count - 1);

		internal override void SendAppearing() { base.SendAppearing(); CurrentPage?.SendAppearing(); }
		internal override void SendDisappearing() { CurrentPage?.SendDisappearing(); base.SendDisappearing(); }
		internal override void LayoutChildren() => CurrentPage?.Layout(0, 0, Width, Height);

		internal Task<Page> Pop() {
			if (fStack.Count < 2) return Task.FromResult<Page>(null);
			var page = CurrentPage;
			fStack.Remove(page);
			if (IsShown) page.SendDisappearing();
			Release(page);
			if (IsShown) { Platform.Realize(CurrentPage); CurrentPage.SendAppearing(); }
			return Task.FromResult(page);
		}
	}
}

namespace Xamarin.Forms.PlatformConfiguration
{
	public sealed class iOS { }

	public interface IPlatformElementConfiguration<out TPlatform, out TElement> where TElement : Element
	{
		TElement Element { get; }
	}

	sealed class ElementConfiguration<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement> where TElement : Element
	{
		public ElementConfiguration(TElement element) { Element = element; }
		public TElement Element { get; }
	}
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
	public static class Page
	{
		/// <summary>
		/// The flag is ignored and the configuration is returned as is, unlike Xamarin.Forms, which
		/// stores it on the page so iOS insets content to the safe area.
		/// </summary>
		public static IPlatformElementConfiguration<iOS, Xamarin.Forms.Page> SetUseSafeArea(this IPlatformElementConfiguration<iOS, Xamarin.Forms.Page> config, bool value) => config;
	}
}
