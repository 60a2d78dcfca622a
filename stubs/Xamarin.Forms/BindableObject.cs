// Stand-in for Xamarin.Forms: bindable objects, bindings, the element tree, resources, styles, templates.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AndroidDevice")]
[assembly: InternalsVisibleTo("Mono.Android")]
[assembly: InternalsVisibleTo("VirtualTrade.Tests")]

namespace Xamarin.Forms
{
	public sealed class BindableProperty
	{
		public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
		public string PropertyName { get; private set; }
		public Type ReturnType { get; private set; }
		public Type DeclaringType { get; private set; }
		public object DefaultValue { get; private set; }
		internal BindingPropertyChangedDelegate Changed;

		public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null, BindingPropertyChangedDelegate propertyChanged = null) {
			if (defaultValue == null && returnType.IsValueType) defaultValue = Activator.CreateInstance(returnType);
			return new BindableProperty { PropertyName = propertyName, ReturnType = returnType, DeclaringType = declaringType, DefaultValue = defaultValue, Changed = propertyChanged };
		}

		public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null, BindingPropertyChangedDelegate propertyChanged = null) =>
			Create(propertyName, returnType, declaringType, defaultValue, propertyChanged);
	}

	public sealed class Binding
	{
		public Binding() { }
		public Binding(string path) { Path = path; }
		public string Path { get; set; }
	}

	public abstract class BindableObject : INotifyPropertyChanged
	{
		readonly Dictionary<BindableProperty, object> fValues = new Dictionary<BindableProperty, object>();
		Dictionary<string, Binding> fBindings;
		object fContext;
		bool fOwnContext;

		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler BindingContextChanged;

		public object BindingContext {
			get { return fContext; }
			set { fOwnContext = value != null; SetContext(value); }
		}

		internal void InheritContext(object context) { if (!fOwnContext) SetContext(context); }

		void SetContext(object value) {
			if (ReferenceEquals(fContext, value)) return;
			if (fContext is INotifyPropertyChanged o) o.PropertyChanged -= OnSourceChanged;
			fContext = value;
			if (value is INotifyPropertyChanged n && fBindings != null) n.PropertyChanged += OnSourceChanged;
			ApplyBindings(null);
			OnBindingContextChanged();
			OnPropertyChanged(nameof(BindingContext));
		}

		protected virtual void OnBindingContextChanged() => BindingContextChanged?.Invoke(this, EventArgs.Empty);

		public object GetValue(BindableProperty property) => fValues.TryGetValue(property, out var v) ? v : property.DefaultValue;

		public void SetValue(BindableProperty property, object value) {
			value = TypeConversion.Convert(value, property.ReturnType);
			var old = GetValue(property);
			if (Equals(old, value) && fValues.ContainsKey(property)) return;
			OnPropertyChanging(property.PropertyName);
			fValues[property] = value;
			property.Changed?.Invoke(this, old, value);
			OnPropertyChanged(property.PropertyName);
		}

		/// <summary>
		/// This OnPropertyChanging raises nothing because the stub has no PropertyChanging event,
		/// whereas in Xamarin.Forms it raises BindableObject.PropertyChanging.
		/// </summary>
		protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null) { }

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		internal bool Change<T>(ref T field, T value, bool layout = false, [CallerMemberName] string name = null) {
			if (EqualityComparer<T>.Default.Equals(field, value)) return false;
			OnPropertyChanging(name);
			field = value;
			OnPropertyChanged(name);
			if (layout && this is Element e) Internals.Platform.RequestLayout(e);
			return true;
		}

		/// <summary>
		/// Bindings here target a CLR property by name and only copy values from the source to this
		/// object, whereas Xamarin.Forms binds BindableProperties and also supports two-way modes.
		/// </summary>
		public void SetBinding(string clrPropertyName, Binding binding) {
			if (fBindings == null) {
				fBindings = new Dictionary<string, Binding>();
				if (fContext is INotifyPropertyChanged n) n.PropertyChanged += OnSourceChanged;
			}
			fBindings[clrPropertyName] = binding;
			Apply(clrPropertyName, binding);
		}

		void OnSourceChanged(object sender, PropertyChangedEventArgs e) => ApplyBindings(e.PropertyName);

		void ApplyBindings(string changed) {
			if (fBindings == null) return;
			foreach (var kv in fBindings.ToArray())
				if (string.IsNullOrEmpty(changed) || (kv.Value.Path ?? "").Split('.')[0] == changed) Apply(kv.Key, kv.Value);
		}

		void Apply(string target, Binding binding) {
			if (fContext == null) return;
			object value = fContext;
			if (!string.IsNullOrEmpty(binding.Path) && binding.Path != ".")
				foreach (var part in binding.Path.Split('.')) value = value == null ? null : Prop(value.GetType(), part)?.GetValue(value);
			var p = Prop(GetType(), target);
			p?.SetValue(this, TypeConversion.Convert(value, p.PropertyType));
		}

		// The most derived public instance property of that name (tolerates `new` re-declarations).
		internal static PropertyInfo Prop(Type type, string name) {
			for (var t = type; t != null; t = t.BaseType) {
				var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (p != null) return p;
			}
			return null;
		}
	}

	public class Element : BindableObject
	{
		Element fParent;
		ResourceDictionary fResources;
		internal Dictionary<string, object> NameScope;
		internal object Renderer;
		internal bool Realized;

		public Element Parent {
			get { return fParent; }
			set {
				if (fParent == value) return;
				fParent = value;
				InheritContext(value?.BindingContext);
				OnPropertyChanged();
			}
		}

		public string StyleId { get; set; }

		public ResourceDictionary Resources {
			get { return fResources ?? (fResources = new ResourceDictionary()); }
			set { fResources = value; }
		}

		internal virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

		internal virtual IEnumerable<Element> ContextChildren => LogicalChildren;

		protected override void OnBindingContextChanged() {
			base.OnBindingContextChanged();
			foreach (var child in ContextChildren.ToArray()) child.InheritContext(BindingContext);
		}

		internal void SetChild<T>(ref T field, T value, [CallerMemberName] string name = null) where T : Element {
			if (field == value) return;
			var old = field;
			OnPropertyChanging(name);
			field = value;
			Release(old);
			Adopt(value);
			OnPropertyChanged(name);
		}

		// Called by the owner when a child joins or leaves this element.
		internal void Adopt(Element child) {
			if (child == null) return;
			child.Parent = this;
			Internals.Platform.Attached(child);
		}

		internal void Release(Element child) {
			if (child == null) return;
			if (child.Parent == this) child.Parent = null;
			Internals.Platform.RequestLayout(this, true);
		}
	}

	public static class NameScopeExtensions
	{
		public static T FindByName<T>(this Element element, string name) {
			for (var e = element; e != null; e = e.Parent)
				if (e.NameScope != null && e.NameScope.TryGetValue(name, out var v)) return v is T t ? t : default(T);
			return default(T);
		}
	}

	public class ResourceDictionary : Dictionary<string, object> { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ContentPropertyAttribute : Attribute
	{
		public ContentPropertyAttribute(string name) { Name = name; }
		public string Name { get; private set; }
	}

	[ContentProperty("Setters")]
	public class Style
	{
		public Style() { }
		public Style(Type targetType) { TargetType = targetType; }
		public Type TargetType { get; set; }
		public IList<Setter> Setters { get; } = new List<Setter>();

		/// <summary>
		/// Setters become ordinary local values here, so a style overwrites values set earlier,
		/// whereas in Xamarin.Forms style values rank below local values and do not replace them.
		/// </summary>
		internal void Apply(BindableObject target) {
			foreach (var s in Setters) {
				if (s.Property != null) { target.SetValue(s.Property, s.Value); continue; }
				var p = BindableObject.Prop(target.GetType(), s.PropertyName);
				p?.SetValue(target, TypeConversion.Convert(s.Value, p.PropertyType));
			}
		}
	}

	public class Setter
	{
		public BindableProperty Property { get; set; }
		internal string PropertyName;
		public object Value { get; set; }
	}

	public class DataTemplate
	{
		readonly Func<object> fLoad;
		public DataTemplate(Func<object> loadTemplate) { fLoad = loadTemplate; }
		public DataTemplate(Type type) : this(() => Activator.CreateInstance(type)) { }
		public object CreateContent() => fLoad();
	}

	interface IOnPlatform { object Value { get; } }

	public class OnPlatform<T> : IOnPlatform
	{
		T fIos, fAndroid;
		bool fHasIos, fHasAndroid;
		public T iOS { get { return fIos; } set { fIos = value; fHasIos = true; } }
		public T Android { get { return fAndroid; } set { fAndroid = value; fHasAndroid = true; } }
		public T Default { get; set; }
		object IOnPlatform.Value => (T)this;

		public static implicit operator T(OnPlatform<T> onPlatform) =>
			Device.RuntimePlatform == Device.Android && onPlatform.fHasAndroid ? onPlatform.fAndroid
			: Device.RuntimePlatform == Device.iOS && onPlatform.fHasIos ? onPlatform.fIos : onPlatform.Default;
	}
}
