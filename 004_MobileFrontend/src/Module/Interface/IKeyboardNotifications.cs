/*
 * Keyboard show and hide events; the show event carries a double. Events arrive only between
 * StartListening and StopListening.
 */
using System;
using Xamarin.Forms;

namespace MobileFrontend.Module.Interface
{
    public interface IKeyboardNotifications
    {
        event Action<double> OnKeyboardWillShow;
        event Action OnKeyboardWillHide;
        void StartListening();
        void StopListening();
    }
}
