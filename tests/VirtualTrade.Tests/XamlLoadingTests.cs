// XAML machinery: the generated InitializeComponent loads first-commit MobileFrontend views from their embedded .xaml.
using MobileFrontend.Screen;
using MobileFrontend.Screen.ConfirmView;
using Xamarin.Forms;
using Xunit;

namespace VirtualTrade.Tests {
    public class XamlLoadingTests {
        [Fact]
        public void InitializeComponentBuildsTheViewFromItsEmbeddedXaml() {
            var page = new KeyboardOverlapPage();
            Assert.Null(page.Content);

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
            Assert.Equal(0x80 / 255.0, view.BackgroundMaskColor.A, 3);
            Assert.Equal(0xFB / 255.0, view.BodyBackgroundColor.G, 3);
        }
    }
}
