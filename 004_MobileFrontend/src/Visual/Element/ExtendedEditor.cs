/*
 * An Editor that asks its layout to re-measure whenever Text changes, so the control can resize to
 * fit its content.
 */
using Xamarin.Forms;

namespace MobileFrontend.Visual.Element {
    public class ExtendedEditor : Editor {
        protected override void OnPropertyChanging(string propertyName = null) {
            base.OnPropertyChanging(propertyName);

            if (propertyName == "Text") {
                InvalidateMeasure();
            }
        }
    }
}
