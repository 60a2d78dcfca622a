/*
 * Builds a chat-style message input bar: a text editor with a placeholder layer and a send icon
 * that swaps between a default and an "inputted" image. Focus shows the typed-state look; losing
 * focus with empty text restores the placeholder and default icon. The editor is placed into the
 * layout by a per-platform initializer that also resizes the bar as text changes, keeping it at a
 * fixed height when empty. Pressing send hands the current text to OnSendBtnClicked, and the owner
 * is expected to call ResetEditorAndButton afterwards.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Visual.Element;
using MobileFrontend.Module;
using MobileFrontend.Module.Interface;

namespace VirtualTrade.Screen.Forum.Other
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputViewForPageView : ContentView
    {
        #region Parameter

        private ImageSource fDefaultSendImage;
        private ImageSource fInputtedSendImage;
        private ExtendedEditor fEditor;

        #region 因輸入框高度差異的參數

        private double fDefaultInputViewHeight = 42;
        /// <summary>
        /// Height threshold for growth, set in the constructor to 20% of screen height, e.g. 160 on
        /// an 800-unit screen.
        /// </summary>
        private double fEditorMaxHeight = 0;
        /// <summary>
        /// Gates the iOS SizeChanged handler; each text change re-arms it, so only the first size
        /// change after an edit resizes the bar.
        /// </summary>
        private bool fIsFirstSizeChange = true;

        #endregion

        #endregion

        /// <summary>
        /// Receives the editor text as is, which may be empty; the view does not clear itself after
        /// sending.
        /// </summary>
        public Action<string> OnSendBtnClicked;

        public InputViewForPageView()
        {
            this.InitializeComponent();

            fDefaultSendImage = ImageSource.FromFile("btn_send");
            fInputtedSendImage = ImageSource.FromFile("btn_send_org");
            fEditorMaxHeight = DeviceInfo.ScreenHeight * 0.2;
            initializeEditor();
        }

        public void ResetEditorAndButton()
        {
            // Clearing non-empty text also raises TextChanged, whose handler shrinks the bar back
            // to its default height.
            fEditor.Text = string.Empty;
            fPlaceHolderLayout.IsVisible = true;
            fSendImage.Source = fDefaultSendImage;
        }

        public void SetIsFocus(bool IsFocus)
        {
            if (IsFocus)
                fEditor.Focus();

            else
                fEditor.Unfocus();
        }

        #region Private Function

        private void onSendBtnClicked(object sender, EventArgs e)
        {
            OnSendBtnClicked?.Invoke(fEditor.Text);
        }

        private void initializeEditor()
        {
            fEditor = new ExtendedEditor()
            {
                TextColor = Color.FromHex("#5E5E5E"),
                FontSize = 16,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Fill,
                WidthRequest = DeviceInfo.ScreenWidth - 85
            };

            fEditor.Focused += (sender, e) =>
            {
                fPlaceHolderLayout.IsVisible = false;
                fSendImage.Source = fInputtedSendImage;
            };

            // Only empty text reverts the look, so a typed draft keeps the inputted icon after
            // focus leaves.
            fEditor.Unfocused += (sender, e) =>
            {
                if (String.IsNullOrEmpty(fEditor.Text))
                {
                    fPlaceHolderLayout.IsVisible = true;
                    fSendImage.Source = fDefaultSendImage;
                }
            };

            // The editor only gets attached to fEditorBackground inside these platform
            // initializers.
            switch (CommonConstant.DEVICE_ID)
            {
                case DeviceType.Ios: initializeEditorInIOS(); break;
                case DeviceType.Android: initializeEditorInAndroid(); break;
            }
        }

        private void initializeEditorInAndroid()
        {
            fEditorBackground.Content = fEditor;

            fEditor.TextChanged += (sender, e) =>
            {
                if (String.IsNullOrEmpty(fEditor.Text))
                {
                    // Empty text pins the bar at 42 + 7 = 49.
                    HeightRequest = fDefaultInputViewHeight + 7;
                    return;
                }

                // Height is 0 before first layout; once the editor reaches the cap the bar stops
                // tracking it and keeps its last height.
                if (fEditor.Height > 0 && fEditor.Height < fEditorMaxHeight)
                {
                    // Bar height follows the editor background plus 22 of surrounding space.
                    HeightRequest = fEditorBackground.Height + 22;
                }

            };
        }

        private void initializeEditorInIOS()
        {
            // ScrollView->Editor No Change HeightTest
            var editorScroll = new ScrollView() { Content = fEditor };

            fEditorBackground.Content = editorScroll;

            // Editor Focused
            fEditor.Focused += (sender, e) =>
            {
                editorScroll.ScrollToAsync(0, 0, false);
            };

            fEditor.Unfocused += (sender, e) =>
            {
                editorScroll.ScrollToAsync(0, 0, false);
            };

            // 防止發生scrollView的抖動
            editorScroll.Scrolled += async (sender, e) =>
            {
                if (String.IsNullOrEmpty(fEditor.Text))
                {
                    await editorScroll.ScrollToAsync(0, 0, false);
                }

            };

            //TextCHanged時記得更改HeightRequest，不然會發生大小沒辦法回到最初
            fEditor.TextChanged += (sender, e) =>
            {
                fIsFirstSizeChange = true;
                // Setting -1 removes the fixed height from the previous SizeChanged so the
                // background can re-measure to the new text.
                fEditorBackground.HeightRequest = -1;

                //在iOS的文本為空的情形下
                if (String.IsNullOrEmpty(fEditor.Text))
                {
                    HeightRequest = fDefaultInputViewHeight + 7;
                    return;
                }

                //在iOS的文本改變情形下且大小超過最大高度要求
                if (fEditor.Height > fEditorMaxHeight)
                {
                    double ExtraPaddingHeight = (fEditorBackground.Padding.Top
                                               + fEditorBackground.Padding.Bottom
                                               + fEditorBackground.Margin.Top
                                               + fEditorBackground.Margin.Bottom);

                    HeightRequest = fEditor.Height + ExtraPaddingHeight;
                }

            };

            fEditor.SizeChanged += (sender, e) =>
            {
                //在iOS的大小改變情形下
                if (!fIsFirstSizeChange) return;

                double ExtraPaddingHeight = (fEditorBackground.Padding.Top
                                        + fEditorBackground.Padding.Bottom
                                        + fEditorBackground.Margin.Top
                                        + fEditorBackground.Margin.Bottom);

                HeightRequest = fEditor.Height + ExtraPaddingHeight;

                // The background is fixed to editor height plus its own padding only; its margin
                // is already counted in the bar height above.
                fEditorBackground.HeightRequest = fEditor.Height + fEditorBackground.Padding.Top + fEditorBackground.Padding.Bottom;

                fIsFirstSizeChange = false;
            };
        }

        #endregion
    }
}
