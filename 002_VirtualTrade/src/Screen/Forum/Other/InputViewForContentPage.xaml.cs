/*
 * Builds a message input bar with a send button. The editor is created in code and placed inside
 * the XAML container `fEditorBackground`, and the bar's height follows the text up to a fifth of
 * the screen height. Focus and unfocus switch the placeholder, the background colour and the send
 * image between a default look and an inputted look. On Android the editor sits directly in the
 * container and the bar resizes on each text change. On iOS the editor is wrapped in a scroll view
 * and the bar is sized from the first size change after each text change. `OnSendBtn` receives the
 * current text, and `ResetEditorAndButton` returns the bar to its empty look.
 */
using System;
using System.Runtime.CompilerServices;
using MobileFrontend.Module;
using MobileFrontend.Module.Interface;
using MobileFrontend.Visual.Element;
using Xamarin.Forms.Xaml;

namespace VirtualTrade.Screen.Forum.Other
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputViewForContentPage : Xamarin.Forms.ContentView
    {
        #region Fields

        private Xamarin.Forms.ImageSource fDefaultSendImage;
        private Xamarin.Forms.ImageSource fInputtedSendImage;

        private Xamarin.Forms.Color fDefaultEditorBackgroundColor;
        private Xamarin.Forms.Color fInputtedEditorBackgroundColor;

        private ExtendedEditor fEditor;

        private double fDefaultInputViewHeight;
        private double fEditorMaxHeight;

        /// <summary>
        /// Only used on iOS: each text change sets it to true so that only the next SizeChanged
        /// resizes the bar. That handler then sets it to false, so later size changes, including
        /// those caused by its own height requests, are ignored.
        /// </summary>
        private bool fIsFirstSizeChange = true;

        #endregion

        #region Public Field

        /// <summary>
        /// Called with the editor text when send is tapped. The text can be empty, and nothing
        /// happens if no handler is set.
        /// </summary>
        public Action<string> OnSendBtn;

        #endregion

        #region Constructor

        public InputViewForContentPage()
        {
            this.InitializeComponent();

            fDefaultSendImage = Xamarin.Forms.ImageSource.FromFile("btn_send_big");
            fInputtedSendImage = Xamarin.Forms.ImageSource.FromFile("btn_send_big_org");

            fDefaultEditorBackgroundColor = Xamarin.Forms.Color.FromHex("#D9D9D9");
            fInputtedEditorBackgroundColor = Xamarin.Forms.Color.FromHex("#E8E8E8");

            fDefaultInputViewHeight = 50;

            // Caps the editor's visible height at 20% of the screen height, for example 800 gives
            // 160.
            fEditorMaxHeight = DeviceInfo.ScreenHeight * 0.2;

            // Must run after InitializeComponent, because it uses the XAML elements
            // fEditorBackground, fPlaceHolderLayout and fSendImage.
            this.initializeEditor();
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Clears the text, shows the placeholder and restores the default send image. Focus and
        /// the background colour are left as they are.
        /// </summary>
        public void ResetEditorAndButton()
        {
            fEditor.Text = string.Empty;
            fPlaceHolderLayout.IsVisible = true;
            fSendImage.Source = fDefaultSendImage;
        }

        public void SetIsFocus(bool IsFocus)
        {
            if (IsFocus == true)
                fEditor.Focus();
            else
                fEditor.Unfocus();
        }

        #endregion

        #region Private Method

        private void onSendBtnClicked(object sender, EventArgs e)
        {
            // Sends the text as it is and does not clear it; the caller resets the bar through
            // ResetEditorAndButton.
            this.OnSendBtn?.Invoke(fEditor.Text);
        }

        private void initializeEditor()
        {
            fEditor = new ExtendedEditor()
            {
                TextColor = Xamarin.Forms.Color.FromHex("#5E5E5E"),
                FontSize = 16,
                BackgroundColor = Xamarin.Forms.Color.Transparent,
                VerticalOptions = Xamarin.Forms.LayoutOptions.Fill,
                WidthRequest = DeviceInfo.ScreenWidth - 91
            };

            fEditor.Focused += (sender, e) =>
            {
                fPlaceHolderLayout.IsVisible = false;
                fEditorBackground.BackgroundColor = fInputtedEditorBackgroundColor;
                fSendImage.Source = fInputtedSendImage;
            };

            // Reverts the look only when the editor is empty, so typed text keeps the inputted
            // look after focus leaves.
            fEditor.Unfocused += (sender, e) =>
            {
                if (string.IsNullOrEmpty(fEditor.Text))
                {
                    fPlaceHolderLayout.IsVisible = true;
                    fEditorBackground.BackgroundColor = fDefaultEditorBackgroundColor;
                    fSendImage.Source = fDefaultSendImage;
                }
            };

            // Device types other than iOS and Android get no container content, so the editor is
            // never shown.
            switch (CommonConstant.DEVICE_ID)
            {
                case DeviceType.Ios:
                    initializeEditorInIOS();
                    break;
                case DeviceType.Android:
                    initializeEditorInAndroid();
                    break;
                default:
                    break;
            }
        }

        private void initializeEditorInAndroid()
        {
            fEditorBackground.Content = fEditor;

            fEditor.TextChanged += (sender, e) =>
            {
                if (string.IsNullOrEmpty(fEditor.Text))
                {
                    // An empty editor returns the bar to its base height, 50 + 7 = 57.
                    this.HeightRequest = fDefaultInputViewHeight + 7;
                }
                else
                {
                    // Height 0 (before layout) is skipped. Once the editor reaches the maximum
                    // height, the last height request is kept and the bar stops growing.
                    if (fEditor.Height > 0 && fEditor.Height < fEditorMaxHeight)
                    {
                        this.HeightRequest = fEditorBackground.Height + 30;
                    }
                }
            };
        }

        private void initializeEditorInIOS()
        {
            Xamarin.Forms.ScrollView editorScroll = new Xamarin.Forms.ScrollView()
            {
                Content = fEditor
            };

            fEditorBackground.Content = editorScroll;

            fEditor.Focused += (sender, e) =>
            {
                // Runs after the shared Focused handler and keeps the scroll view at its top.
                editorScroll.ScrollToAsync(0, 0, false);
            };

            fEditor.Unfocused += (sender, e) =>
            {
                editorScroll.ScrollToAsync(0, 0, false);
            };

            // While the editor is empty, any scroll snaps back to the top.
            editorScroll.Scrolled += async (sender, e) =>
            {
                if (string.IsNullOrEmpty(fEditor.Text))
                    await editorScroll.ScrollToAsync(0, 0, false);
            };

            fEditor.TextChanged += (sender, e) =>
            {
                fIsFirstSizeChange = true ;
                // Setting -1 clears the container's fixed height so it can measure the editor
                // again before SizeChanged fixes it once more.
                fEditorBackground.HeightRequest = -1;
                if (string.IsNullOrEmpty(fEditor.Text))
                {
                    this.HeightRequest = fDefaultInputViewHeight + 7;
                }
                else
                {
                    // Editor taller than the cap: the bar is pinned at the cap plus the
                    // container's vertical padding and margin.
                    if (fEditor.Height > fEditorMaxHeight)
                    {
                        double extraHeight = fEditorBackground.Padding.Top + fEditorBackground.Padding.Bottom + fEditorBackground.Margin.Top + fEditorBackground.Margin.Bottom;
                        this.HeightRequest = fEditorMaxHeight + extraHeight;
                    }
                }
            };

            fEditor.SizeChanged += (sender, e) => 
            {
                if(fIsFirstSizeChange == false)
                    return;

                double extraHeight = fEditorBackground.Padding.Top + fEditorBackground.Padding.Bottom + fEditorBackground.Margin.Top + fEditorBackground.Margin.Bottom;
                // Example: editor 200, cap 160, padding 5 and 5, margin 0 gives a bar of 170 and a
                // container of 170.
                double editorHeight = Math.Min(fEditor.Height, fEditorMaxHeight);
                this.HeightRequest = editorHeight + extraHeight; 
                fEditorBackground.HeightRequest = editorHeight + fEditorBackground.Padding.Top + fEditorBackground.Padding.Bottom;
                fIsFirstSizeChange = false;
            };
        }

        #endregion
    }
}
