/*
 * Shows a tab button that switches its icon and title color between a selected and an unselected
 * look, and reports taps as its page index. The image-source setters must run before
 * ChangeDisplay, which only reads the cached ImageSource fields. Its owner decides selection by
 * calling ChangeDisplay, usually in response to OnTapped.
 */
using MobileFrontend.Visual.MarkupExtension;
using System;
using VirtualTrade.Module;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Main {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class MainPageTabButton : ContentView {

        public event Action<PageIndex> OnTapped;
        private ImageSource fTabbedIcon;
        private ImageSource fUnTabbedIcon;
        private Color fTabbedTextColor;
        private Color fUnTabbedTextColor;
        /// <summary>
        /// Set only through ChangeDisplay, so it stays false, and taps are forwarded, until the
        /// owner marks this button selected.
        /// </summary>
        private bool fIsTapped;

        public string Title { set => fTitle.Text = value; }
        public PageIndex Index { get; set; }
        public string TabbedImageSource { set => fTabbedIcon = ImageSource.FromFile (value); }
        public string UnTabbedImageSource { set => fUnTabbedIcon = ImageSource.FromFile (value); }

        public MainPageTabButton () {
            fTabbedTextColor = Color.FromRgb (255, 110, 0);
            fUnTabbedTextColor = Color.FromRgb (140, 140, 140);
            InitializeComponent ();
        }

        public void ChangeDisplay (bool isTapped) {
            fIsTapped = isTapped;
            fIcon.Source = isTapped ? fTabbedIcon : fUnTabbedIcon;
            fTitle.TextColor = isTapped ? fTabbedTextColor : fUnTabbedTextColor;
        }

        private void onButtonTapped (object sender, EventArgs e) {
            // A tap on the tab currently shown as selected raises no event.
            if ( !fIsTapped ) {
                OnTapped?.Invoke (Index);
            }
        }

    }
}
