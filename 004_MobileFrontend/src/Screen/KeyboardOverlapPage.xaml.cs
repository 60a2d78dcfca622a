/*
 * Compiled-XAML base page exposing a layout and a scroll view that only subclasses can assign.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

namespace MobileFrontend.Screen
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeyboardOverlapPage : ContentPage
    {
        public StackLayout MovableLayout { get; protected set; }
        public ScrollView MovableScrollView { get; protected set; }
        public KeyboardOverlapPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing here, so calling it on a page with no override is harmless.
        /// </summary>
        public virtual void ScrollToBottom(bool animated)
        {
            //do nothing
        }

    }
}
