// Stand-in for Xamarin.Forms.Xaml's run-time loader: builds the tree of a class's embedded .xaml onto the object being initialised.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
	public static class Extensions
	{
		static readonly Dictionary<Assembly, Dictionary<string, XElement>> sXaml = new Dictionary<Assembly, Dictionary<string, XElement>>();

		public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
		{
			XElement root;
			lock (sXaml) {
				// Pages are found by scanning every embedded .xaml of the assembly for its x:Class
				// and caching the result per assembly; Xamarin.Forms maps the type to its resource
				// through XamlResourceIdAttribute instead.
				if (!sXaml.TryGetValue(callingType.Assembly, out var pages))
					sXaml[callingType.Assembly] = pages = ReadXaml(callingType.Assembly);
				if (!pages.TryGetValue(callingType.FullName, out root))
					throw new XamlParseException("No embedded .xaml has x:Class=\"" + callingType.FullName + "\"");
			}
			var loader = new XamlLoader(callingType.Assembly, view);
			if (view is Element element)
				loader.fNames = element.NameScope ?? (element.NameScope = new Dictionary<string, object>());
			loader.Fill(view, root, null);
			return view;
		}

		static Dictionary<string, XElement> ReadXaml(Assembly assembly)
		{
			var pages = new Dictionary<string, XElement>();
			foreach (var name in assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
				using (var stream = assembly.GetManifestResourceStream(name)) {
					var root = XDocument.Load(stream, LoadOptions.SetLineInfo).Root;
					var cls = (string)root.Attribute(XamlLoader.X + "Class");
					if (cls != null)
						pages[cls] = root;
				}
			return pages;
		}
	}

	// One load of one XAML tree; it is its own IServiceProvider/IProvideValueTarget for markup extensions.
	sealed class XamlLoader : IServiceProvider, IProvideValueTarget
	{
		internal const string FormsNs = "http://xamarin.com/schemas/2014/forms";
		internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
		static readonly Dictionary<Assembly, List<Assembly>> sReferenced = new Dictionary<Assembly, List<Assembly>>();
		static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();
		readonly Assembly fAssembly;
		readonly object fRoot;
		readonly List<object> fBuilding = new List<object>();
		internal Dictionary<string, object> fNames = new Dictionary<string, object>();
		object fTarget, fTargetProperty;

		internal XamlLoader(Assembly assembly, object root)
		{
			fAssembly = assembly;
			fRoot = root;
		}

		public object TargetObject => fTarget;
		public object TargetProperty => fTargetProperty;
		public object GetService(Type serviceType) => serviceType == typeof(IProvideValueTarget) ? this : null;

		object Create(XElement e)
		{
			try {
				var type = ResolveType(e.Name, e, (string)e.Attribute(X + "TypeArguments"));
				if (type == typeof(DataTemplate)) {
					var content = e.Elements().First();
					return new DataTemplate(() => {
						var loader = new XamlLoader(fAssembly, fRoot);
						var view = loader.Create(content);
						if (view is Element element && loader.fNames.Count > 0)
							element.NameScope = loader.fNames;
						return view;
					});
				}
				var text = TextOf(e);
				if (text != null && ContentProperty(type) == null)
					return Convert(text, type);
				var obj = Activator.CreateInstance(type);
				Fill(obj, e, fBuilding.LastOrDefault());
				return obj;
			}
			catch (Exception ex) when (!(ex is XamlParseException)) {
				throw new XamlParseException($"{e.Name.LocalName} (line {((IXmlLineInfo)e).LineNumber}): {ex.GetBaseException().Message}", ex);
			}
		}

		internal void Fill(object obj, XElement e, object parent)
		{
			var name = (string)e.Attribute(X + "Name");
			if (name != null) {
				fNames[name] = obj;
				if (obj is Element element)
					element.StyleId = name;
			}
			fBuilding.Add(obj);
			if (obj is Setter setter)
				FillSetter(setter, e, (parent as Style)?.TargetType);
			else
				foreach (var a in e.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace != X))
					SetAttribute(obj, a.Name, a.Value, e);
			var text = TextOf(e);
			if (text != null)
				Put(obj, ContentProperty(obj.GetType()), null, text);
			foreach (var c in e.Elements()) {
				int dot = c.Name.LocalName.IndexOf('.');
				if (dot < 0) {
					Put(obj, ContentProperty(obj.GetType()), Key(c), Create(c));
					continue;
				}
				// Property element <Type.Prop>: its children are the value, or the items of a collection property.
				var p = FindProperty(obj.GetType(), c.Name.LocalName.Substring(dot + 1))
					?? throw new XamlParseException($"{obj.GetType().Name} has no property {c.Name.LocalName}");
				foreach (var v in c.Elements())
					Put(obj, p, Key(v), Create(v));
			}
			fBuilding.RemoveAt(fBuilding.Count - 1);
		}

		void SetAttribute(object obj, XName attribute, string value, XElement e)
		{
			var type = obj.GetType();
			string name = attribute.LocalName;
			int dot = name.IndexOf('.');
			if (dot > 0) {
				// Attached property (Grid.Row, RelativeLayout.XConstraint): the owner's static <Name>Property, set on the target.
				var ns = attribute.NamespaceName.Length == 0 ? e.GetDefaultNamespace() : attribute.Namespace;
				var owner = ResolveType(ns + name.Substring(0, dot), e, null);
				name = name.Substring(dot + 1);
				var bp = owner.IsInstanceOfType(obj) && FindProperty(type, name) != null ? null : Bindable(owner, name);
				if (bp != null) {
					((BindableObject)obj).SetValue(bp, Convert(Value(value, e, obj, bp, bp.ReturnType), bp.ReturnType));
					return;
				}
			}
			var p = FindProperty(type, name);
			if (p != null) {
				SetProperty(obj, p, Value(value, e, obj, p, p.PropertyType));
				return;
			}
			var ev = type.GetEvent(name);
			if (ev == null)
				throw new XamlParseException($"{type.Name} has no property or event {name}");
			ev.AddEventHandler(obj, Handler(ev.EventHandlerType, value));
		}

		// Setter.Property: attached "Owner.Prop" or the TargetType's <Prop>Property field become a BindableProperty, else the CLR name.
		void FillSetter(Setter setter, XElement e, Type target)
		{
			var name = (string)e.Attribute("Property");
			int dot = name.IndexOf('.');
			var bp = dot > 0 ? Bindable(ResolveTypeName(name.Substring(0, dot), e), name.Substring(dot + 1)) : target == null ? null : Bindable(target, name);
			Type type;
			if (bp != null) {
				setter.Property = bp;
				type = bp.ReturnType;
			}
			else {
				setter.PropertyName = name;
				type = (target == null ? null : FindProperty(target, name))?.PropertyType ?? typeof(object);
			}
			var value = (string)e.Attribute("Value");
			if (value != null)
				setter.Value = Convert(Value(value, e, setter, (object)bp ?? name, type), type);
		}

		// Sets a property, or adds to the collection (or keyed dictionary) it holds, or to obj itself when p is null.
		void Put(object obj, PropertyInfo p, string key, object value)
		{
			if (p != null && p.CanWrite && key == null
				&& (value == null || value is Binding || p.PropertyType.IsInstanceOfType(value) || Adder(p.PropertyType, value, false) == null)) {
				SetProperty(obj, p, value);
				return;
			}
			var target = p == null ? obj : p.GetValue(obj);
			var add = target == null ? null : Adder(target.GetType(), value, key != null)
				?? throw new XamlParseException($"Cannot add {value?.GetType().Name} to {obj.GetType().Name}.{p?.Name}");
			add.Invoke(target, key == null ? new[] { value } : new[] { key, value });
		}

		static MethodInfo Adder(Type type, object value, bool keyed) => type == typeof(string) ? null
			: type.GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == (keyed ? 2 : 1) && m.GetParameters().Last().ParameterType.IsInstanceOfType(value));

		void SetProperty(object obj, PropertyInfo p, object value)
		{
			if (value is Binding binding && p.PropertyType != typeof(Binding))
				((BindableObject)obj).SetBinding(p.Name, binding);
			else
				p.SetValue(obj, Convert(value, p.PropertyType));
		}

		// An attribute's value before conversion: a markup extension's result, a Type, a handler of the root, or the text.
		object Value(string text, XElement e, object obj, object property, Type type)
		{
			if (text.StartsWith("{}", StringComparison.Ordinal))
				return text.Substring(2);
			if (text.StartsWith("{", StringComparison.Ordinal))
				return Provide(text, e, obj, property);
			if (type == typeof(Type))
				return ResolveTypeName(text, e);
			if (typeof(Delegate).IsAssignableFrom(type))
				return Handler(type, text);
			return text;
		}

		object Provide(string text, XElement e, object obj, object property)
		{
			var body = text.Substring(1, text.Length - 2).Trim();
			int space = body.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
			string name = space < 0 ? body : body.Substring(0, space);
			var args = (space < 0 ? "" : body.Substring(space + 1)).Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).Select(a => {
				int eq = a.IndexOf('=');
				return new KeyValuePair<string, string>(eq < 0 ? null : a.Substring(0, eq).Trim(), (eq < 0 ? a : a.Substring(eq + 1)).Trim().Trim('\'', '"'));
			}).ToList();
			int colon = name.IndexOf(':');
			var ns = (colon < 0 ? e.GetDefaultNamespace() : e.GetNamespaceOfPrefix(name.Substring(0, colon)))?.NamespaceName;
			name = name.Substring(colon + 1);
			string Arg(string key) => args.FirstOrDefault(a => a.Key == null || a.Key == key).Value;
			// {Binding} keeps only its path, which is the first positional argument or Path=.
			// Mode, Converter, StringFormat and the other arguments are dropped, whereas
			// Xamarin.Forms applies them. Arguments are split on commas with no regard to braces,
			// so a nested extension such as Source={x:Reference a} is not parsed as Xamarin.Forms
			// would.
			if (ns == FormsNs && name == "Binding")
				return new Binding(Arg("Path"));
			if (ns == FormsNs && name == "StaticResource")
				return Resource(Arg("Key"));
			var type = FindType(ns, name, 0);
			if (type == null || !typeof(IMarkupExtension).IsAssignableFrom(type))
				type = FindType(ns, name + "Extension", 0) ?? throw new XamlParseException("Unknown markup extension " + text);
			var extension = (IMarkupExtension)Activator.CreateInstance(type);
			foreach (var a in args) {
				var p = a.Key == null ? ContentProperty(type) : FindProperty(type, a.Key);
				if (p == null)
					throw new XamlParseException($"{type.Name} has no property {a.Key ?? "[ContentProperty]"}");
				p.SetValue(extension, Convert(a.Value, p.PropertyType));
			}
			fTarget = obj;
			fTargetProperty = property;
			return extension.ProvideValue(this);
		}

		// {StaticResource}: the resources of the elements being built, innermost first, then the application's.
		object Resource(string key)
		{
			for (int i = fBuilding.Count - 1; i >= 0; i--)
				if (fBuilding[i] is Element element && TryResource(element.Resources, key, out var value))
					return value;
			if (Application.Current != null && TryResource(Application.Current.Resources, key, out var appValue))
				return appValue;
			throw new XamlParseException("No resource " + key);
		}

		static bool TryResource(ResourceDictionary resources, string key, out object value)
		{
			value = null;
			return resources != null && resources.TryGetValue(key, out value);
		}

		// A delegate of any shape calling the root's method: directly when the signature fits, else through an expression.
		Delegate Handler(Type delegateType, string name)
		{
			MethodInfo m = null;
			for (var t = fRoot.GetType(); m == null && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			if (m == null)
				throw new XamlParseException($"{fRoot.GetType().Name} has no method {name}");
			var handler = Delegate.CreateDelegate(delegateType, fRoot, m, false);
			if (handler != null)
				return handler;
			// When the root's method does not fit the event's delegate, it is still wired up. Each
			// parameter is converted, extra method parameters get their default value and surplus
			// event arguments are ignored. Xamarin.Forms instead rejects a handler whose signature
			// does not match.
			var ps = delegateType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
			var args = m.GetParameters().Select((p, i) => i < ps.Length ? Expression.Convert(ps[i], p.ParameterType) : (Expression)Expression.Default(p.ParameterType));
			return Expression.Lambda(delegateType, Expression.Call(Expression.Constant(fRoot), m, args), ps).Compile();
		}

		Type ResolveType(XName name, XElement e, string typeArguments)
		{
			var args = typeArguments?.Split(',').Select(a => ResolveTypeName(a.Trim(), e)).ToArray();
			var type = FindType(name.NamespaceName, name.LocalName, args?.Length ?? 0) ?? throw new XamlParseException("Unknown type " + name);
			return args == null ? type : type.MakeGenericType(args);
		}

		Type ResolveTypeName(string name, XElement e)
		{
			int colon = name.IndexOf(':');
			var ns = colon < 0 ? e.GetDefaultNamespace() : e.GetNamespaceOfPrefix(name.Substring(0, colon));
			return ResolveType(ns + name.Substring(colon + 1), e, null);
		}

		// Forms default namespace, x: (x:Int32...), or clr-namespace:NS[;assembly=A]: A, the calling assembly, the loaded ones,
		// then those the calling assembly references (transitively).
		Type FindType(string ns, string name, int arity)
		{
			if (arity > 0)
				name += "`" + arity;
			// x: names resolve only to System types such as x:Int32 or x:String. {x:Static},
			// {x:Reference}, {x:Type} and {x:Null} find no type here and end in "Unknown markup
			// extension", while Xamarin.Forms supports them.
			if (ns == X.NamespaceName)
				return typeof(int).Assembly.GetType("System." + name);
			if (ns == FormsNs)
				return typeof(Element).Assembly.GetType("Xamarin.Forms." + name);
			if (ns == null || !ns.StartsWith("clr-namespace:", StringComparison.Ordinal))
				return null;
			var key = fAssembly.FullName + "|" + ns + "|" + name;
			lock (sTypes) {
				if (sTypes.TryGetValue(key, out var type))
					return type;
				var parts = ns.Substring(14).Split(';').Select(p => p.Trim()).ToArray();
				var full = parts[0] + "." + name;
				var assemblyName = parts.Skip(1).FirstOrDefault(p => p.StartsWith("assembly=", StringComparison.Ordinal))?.Substring(9);
				var named = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == assemblyName).ToList();
				if (assemblyName != null && named.Count == 0)
					try { named.Add(Assembly.Load(assemblyName)); } catch (Exception) { }
				type = named.Concat(new[] { fAssembly }).Concat(AppDomain.CurrentDomain.GetAssemblies()).Concat(Referenced(fAssembly))
					.Select(a => a.GetType(full)).FirstOrDefault(t => t != null);
				return sTypes[key] = type;
			}
		}

		static List<Assembly> Referenced(Assembly root)
		{
			if (sReferenced.TryGetValue(root, out var list))
				return list;
			list = new List<Assembly> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (var n in list[i].GetReferencedAssemblies())
					if (!n.Name.StartsWith("System", StringComparison.Ordinal) && !n.Name.StartsWith("Microsoft", StringComparison.Ordinal)
						&& n.Name != "netstandard" && n.Name != "mscorlib" && list.All(a => a.GetName().Name != n.Name))
						try { list.Add(Assembly.Load(n)); } catch (Exception) { }
			return sReferenced[root] = list;
		}

		static PropertyInfo FindProperty(Type type, string name)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (p != null)
					return p;
			}
			return null;
		}

		static BindableProperty Bindable(Type owner, string name) =>
			owner.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty;

		static PropertyInfo ContentProperty(Type type)
		{
			var attribute = type.GetCustomAttribute<ContentPropertyAttribute>(true);
			return attribute == null ? null : FindProperty(type, attribute.Name);
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (type.IsPrimitive && value is IConvertible && !(value is string))
				return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			return TypeConversion.Convert(value, type);
		}

		static string Key(XElement e) => (string)e.Attribute(X + "Key");

		static string TextOf(XElement e)
		{
			var text = string.Concat(e.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
			return text.Length == 0 ? null : text;
		}
	}
}
