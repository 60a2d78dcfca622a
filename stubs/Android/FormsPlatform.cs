// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init, the Forms activity, renderers registered with ExportRenderer.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Platform.Android;
using FormsPlatform = Xamarin.Forms.Internals.Platform;

namespace Xamarin.Forms {
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute {
        public ExportRendererAttribute(Type element, Type renderer) { Element = element; Renderer = renderer; }
        internal Type Element { get; }
        internal Type Renderer { get; }
    }

    public static class Forms {
        static readonly Dictionary<Type, Type> fRenderers = new Dictionary<Type, Type>();

        public static Context Context { get; private set; }

        // Registers the renderers of the loaded assemblies; an element added to a shown page gets the renderer of its nearest registered type.
        public static void Init(Context activity, Bundle bundle) {
            Context = activity;
            Device.RuntimePlatform = Device.Android;
            var metrics = activity.Resources.DisplayMetrics;
            FormsPlatform.ScreenWidth = metrics.WidthPixels / metrics.Density;
            FormsPlatform.ScreenHeight = metrics.HeightPixels / metrics.Density;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (Array.Exists(assembly.GetReferencedAssemblies(), r => r.Name == "Mono.Android"))
                    foreach (var export in assembly.GetCustomAttributes<ExportRendererAttribute>()) fRenderers[export.Element] = export.Renderer;
            FormsPlatform.RendererFactory = CreateRenderer;
        }

        static object CreateRenderer(Element element) {
            for (var type = element.GetType(); type != null; type = type.BaseType)
                if (fRenderers.TryGetValue(type, out var rendererType)) {
                    var renderer = (IVisualElementRenderer)Activator.CreateInstance(rendererType, Context);
                    renderer.SetElement((VisualElement)element);
                    return renderer;
                }
            return null;
        }
    }
}

namespace Xamarin.Forms.Platform.Android {
    public class FormsAppCompatActivity : global::Android.App.Activity {
        /// <summary>
        /// LoadApplication here only calls SendStart, whereas the Xamarin.Forms version also makes
        /// the application current and shows its MainPage.
        /// </summary>
        protected void LoadApplication(Application application) => application.SendStart();

        public override void OnBackPressed() {
            if (!FormsPlatform.SendBackPressed()) base.OnBackPressed();
        }
    }

    public static class ColorExtensions {
        public static global::Android.Graphics.Color ToAndroid(this Color self) =>
            new global::Android.Graphics.Color((int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B), (int)(255 * self.A));
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer {
        // the native view a tap goes to
        global::Android.Views.View View { get; }
        void SetElement(VisualElement element);
    }

    public abstract class VisualElementRenderer<TElement> : IVisualElementRenderer where TElement : VisualElement {
        protected VisualElementRenderer(Context context) { }
        public TElement Element { get; private set; }
        /// <summary>
        /// View is null here, whereas in Xamarin.Forms a VisualElementRenderer is itself an Android
        /// view group and returns itself.
        /// </summary>
        public virtual global::Android.Views.View View => null;

        public void SetElement(VisualElement element) {
            var old = Element;
            Element = (TElement)element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View {
        protected ViewRenderer(Context context) : base(context) { }
        public TNativeView Control { get; private set; }
        /// <summary>
        /// View gives Control here, whereas in Xamarin.Forms it gives the renderer's own view
        /// group, which holds Control.
        /// </summary>
        public override global::Android.Views.View View => Control;
        protected void SetNativeControl(TNativeView control) { Control = control; }
    }

    /// <summary>
    /// This ButtonRenderer never creates a native button, so Control and View stay null, whereas
    /// the Xamarin.Forms one creates it when its element is set.
    /// </summary>
    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button> {
        public ButtonRenderer(Context context) : base(context) { }
    }
}
