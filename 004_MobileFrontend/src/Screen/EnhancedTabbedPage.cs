/*
 * Extends TabbedPage with a FixedMode flag and three bar colours, which default to black selected,
 * red unselected and white background; nothing here reads them.
 */
using Xamarin.Forms;

namespace MobileFrontend.Screen
{
	public class EnhancedTabbedPage : TabbedPage
	{
        public bool FixedMode {
            get;
            set;
        }

        // Add a property to allow custom colouring
        public Color CustomBarItemSelected { get; set; } = Color.Black;
        public Color CustomBarItemNoSelected { get; set; } = Color.Red;
        public Color CustomBarBackground { get; set; } = Color.White;

        public EnhancedTabbedPage() : base (){
		}
	}
}
