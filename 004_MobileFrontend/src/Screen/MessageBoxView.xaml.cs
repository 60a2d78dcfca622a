/*
 * Builds a message box: the constructor fills in a title, the caller's views and one or two
 * tappable button labels, and the host reacts through events. Each label's tap command raises
 * OnClickCancel or OnClickConfirm, and closeView raises OnCloseView. Every event is checked for
 * subscribers first, so with none a tap does nothing, and the view never removes itself.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MobileFrontend.Screen
{
    public  partial class MessageBoxView : ContentView
    {
        public enum ButtonType
        {
            Cancel,
            Confirm,
            Select
        }

        public event CloseViewDelegate OnCloseView;
        public event ClickCancelDelegate OnClickCancel;
        public event ClickConfirmDelegate OnClickConfirm;

        public delegate void CloseViewDelegate ();
        public delegate void ClickCancelDelegate();
        public delegate void ClickConfirmDelegate();



        public  MessageBoxView()
        {
            InitializeComponent ();

        }


        /// <summary>
        /// Chains to the default constructor first so the XAML elements exist before they are
        /// filled; hasAnimation grows the content from half size to full over 250 ms.
        /// </summary>
        public  MessageBoxView(string title, List<View> viewList, ButtonType type,bool hasAnimation=true):this()
        {

            if(hasAnimation)
            {
                contentLayout.Scale = 0.5;
                contentLayout.ScaleTo (1, 250);
            }

            titleLabel.Text = title;
            // A null list leaves the body empty; views are added in list order.
            if(viewList!=null)
            {
                foreach (View view in viewList)
                {
                    contentStackLayout.Children.Add (view);    
                }
            }
            // Select adds Cancel before Confirm; any other value adds no button.
            switch (type) 
            {
                case ButtonType.Cancel:
                    buttonStackLayout.Children.Add (generateCancelLabel());
                    break;
                case ButtonType.Confirm:
                     buttonStackLayout.Children.Add (generateConfirmLabel());
                    break;
                case ButtonType.Select:
                    buttonStackLayout.Children.Add (generateCancelLabel());
                    buttonStackLayout.Children.Add (generateConfirmLabel());
                    break;
                default :
                    break;
            }
        }

    

        private Label generateCancelLabel ()     
        {
            var cancelLable=new Label();
            // The style must be defined in this view's resources under this key.
            cancelLable.Style = (Style)this.Resources ["CancelLabelStyle"];
             cancelLable.GestureRecognizers.Add (new TapGestureRecognizer () { 
                Command = new Command (()=>
                {   if(OnClickCancel != null)
                    OnClickCancel();
                }) 
            } );
             return cancelLable;
        }


        private  Label generateConfirmLabel()
        {
            var confirmLabel = new Label();
            confirmLabel.Style = (Style)this.Resources ["ConfirmLabelStyle"];
            confirmLabel.GestureRecognizers.Add (new TapGestureRecognizer () { 
                Command = new Command (()=>
                {   
                    if(OnClickConfirm!=null)
                    OnClickConfirm();
                }) 
            } );
            return confirmLabel;
        }

        /// <summary>
        /// Raises OnCloseView when a subscriber exists; the view does not close itself.
        /// </summary>
        private void closeView(object sender,System.EventArgs e)
        {
            if(OnCloseView!=null)
            OnCloseView();
        }
    }
}
