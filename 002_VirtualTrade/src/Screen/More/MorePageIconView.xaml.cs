/*
 * Shows an icon whose write-only IconSource goes straight to fIcon.Source, and turns clicks
 * handled by onViewClicked into the argument-free Clicked event.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.More
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MorePageIconView : ContentView
    {
        public string IconSource { set { fIcon.Source = value; } }
        public string Title { set { } }

        public event Action Clicked;

        public MorePageIconView ()
        {
            InitializeComponent ();
        }

        private void onViewClicked(object sender, EventArgs e)
        {
            // The null-conditional call does nothing when no handler is subscribed.
            Clicked?.Invoke();
        }
    }
}
