// XAML machinery: the generated InitializeComponent loads first-commit views from their embedded .xaml.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MobileFrontend.BaseComponent;
using MobileFrontend.Module.DataService.VariableClass;
using MobileFrontend.Screen;
using MobileFrontend.Screen.ConfirmView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace VirtualTrade.Tests {
    /// <summary>
    /// Builds views and pages from their embedded XAML without a device and checks the named
    /// elements against the markup.
    /// </summary>
    public class XamlLoadingTests {
        [Fact]
        public void InitializeComponentBuildsTheViewFromItsEmbeddedXaml() {
            // The page is built with no content set.
            var page = new KeyboardOverlapPage();
            Assert.Null(page.Content);

            // Its constructor loads the XAML, so the named grids and layouts below already exist.
            var view = new ConfirmView();
            var main = view.FindByName<Grid>("fMainGrid");
            var center = view.FindByName<Grid>("fCenterGrid");
            var body = view.FindByName<StackLayout>("fBodyLayout");
            Assert.Same(main, view.Content);
            Assert.Same(center, main.Children[0]);
            Assert.Equal(8, center.Children.Count);
            Assert.Equal(5, center.RowDefinitions.Count);
            Assert.Equal("fBodyLayout", body.StyleId);
            Assert.Equal(2, Grid.GetRow(body));
            Assert.Equal(5, Grid.GetRowSpan(view.FindByName<Frame>("fBorderFrame")));
            Assert.Equal(-1, view.FindByName<Frame>("fBorderFrame").Margin.Left);
            // The public members below read the generated x:Name fields.
            Assert.Equal(50, view.TitleAreaHeight);
            Assert.Equal(50, view.SelectAreaHeight);
            Assert.Equal(21, view.BodyAreaPadding.Left);
            Assert.Equal(15, view.BodyAreaPadding.Top);
            // 0x80 / 255 ≈ 0.502, compared to three decimals.
            Assert.Equal(0x80 / 255.0, view.BackgroundMaskColor.A, 3);
            Assert.Equal(0xFB / 255.0, view.BodyBackgroundColor.G, 3);
        }

        // Each view and page of the app and the library is built once, without a device, and gets every x:Name field.
        [Fact]
        public void EveryXamlOfTheAppAndTheLibraryLoads() {
            // A fresh main thread and Application, as the views expect one when built.
            Platform.Reset();
            // Loaded by name before any view is built.
            Assembly.Load("MobileFrontend.Droid");
            PropertiesController.Application = new Application();
            var assemblies = new[] { typeof(App).Assembly, typeof(ConfirmView).Assembly };
            int loaded = 0;
            foreach (var assembly in assemblies)
                foreach (var resource in assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml"))) {
                    string xaml = new StreamReader(assembly.GetManifestResourceStream(resource)).ReadToEnd();
                    // The type is the one named in the resource's x:Class attribute.
                    var type = assembly.GetType(Regex.Match(xaml, "x:Class=\"([^\"]+)\"").Groups[1].Value);
                    if (type == null) continue; // its code-behind is kept out of the build
                    // The constructor with the fewest parameters is used; Sample supplies each
                    // argument.
                    var ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
                    object built = ctor.Invoke(ctor.GetParameters().Select(Sample).ToArray());
                    foreach (Match name in Regex.Matches(xaml, "x:Name=\"([^\"]+)\""))
                        Assert.NotNull(type.GetField(name.Groups[1].Value, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(built) ?? (built as Element)?.FindByName<object>(name.Groups[1].Value));
                    loaded++;
                }
            // Counts only resources whose type was found and built, across both assemblies.
            Assert.Equal(43, loaded);
            // Reset again so later tests do not inherit this Application or queued work.
            Platform.Reset();
        }

        /// <summary>
        /// A parameter's declared default wins, then fixed values for string and ArticleData; any
        /// other type is made with its parameterless constructor, which throws if it has none.
        /// </summary>
        static object Sample(ParameterInfo parameter) {
            var type = parameter.ParameterType;
            if (parameter.HasDefaultValue) return parameter.DefaultValue;
            if (type == typeof(string)) return "2330";
            if (type == typeof(ArticleData)) return new ArticleData { HeadImagePath = "http://127.0.0.1/head.png", NickName = "股神小明", Content = "看多", StockId = "2330", StockName = "台積電" };
            return Activator.CreateInstance(type);
        }
    }
}
