/*
 * Static factory for Xamarin.Forms confirmation dialogs built on ConfirmView. Every public method
 * builds its buttons and a subtitle label, fixes the window width at 284 times App.GeneralUIScale,
 * and passes a white bold title from getTitleView to SetTitle, the body views to SetBody and the
 * buttons to SetSelect. The shorter overloads forward to fuller ones with fixed button texts or a
 * zero character limit. The entry variant styles the caller's CustomEntry in place through
 * machiningEntry, so the caller reads the typed text from its own reference.
 */
using MobileFrontend.Module.Interface;
using MobileFrontend.Screen.ConfirmView;
using MobileFrontend.Visual.Element;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace VirtualTrade.Screen.SharingView {
    public static class ConfirmViewGenerator {
        // 點選文字.
        public static Color OrangeTextColor {
            get {
                // The double casts keep each channel fractional: 134 / 255 in integer math would
                // be 0, while here it is about 0.525, giving an orange of (1.0, 0.525, 0.0). A new
                // Color is returned on each get.
                return new Color((double)255 / 255, (double)134 / 255, (double)0 / 255);
            }
        }

        // 確認文字.
        public static Color ConfirmTextColor {
            get {
                return new Color((double)108 / 255, (double)108 / 255, (double)108 / 255);
            }
        }

        // 取消文字.
        public static Color CancelTextColor {
            get {
                return new Color((double)108 / 255, (double)108 / 255, (double)108 / 255);
            }
        }

        /// <summary>
        /// Fill of the rounded Frame that machiningEntry places behind the input field.
        /// </summary>
        private static readonly Color fDefaultEntryBackgroundColor = Color.FromHex("#FFE8D1");

        /// <summary>
        /// 取得唯一確認視窗
        /// </summary>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        /// <param name="onConfirmClicked"></param>
        /// <returns></returns>
        public static ConfirmView GetOnlyConfirmWindow(string title, string subTitle, EventHandler onConfirmClicked) {
            var confirmBtn = new Button() {
                Text = "確定",
                TextColor = ConfirmTextColor,
                FontSize = DeviceInfo.FontSizeScale * 17,
                FontAttributes = FontAttributes.Bold,
            };
            // The single button carries the caller's handler, so it is the dialog's only action.
            confirmBtn.Clicked += onConfirmClicked;
            var subTitleLabel = new Label() {
                Text = subTitle,
                TextColor = Color.FromHex("#5E5E5E"),
                FontSize = DeviceInfo.FontSizeScale * 15,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };

            var confirmWindow = new ConfirmView() {
                WindowWidth = 284 * App.GeneralUIScale,
            };
            confirmWindow.SetTitle(getTitleView(title));
            confirmWindow.SetBody(new List<View>() { subTitleLabel });
            // The button list holds just one entry, unlike the other methods, which pass cancel
            // then confirm.
            confirmWindow.SetSelect(new List<Button>() { confirmBtn });

            return confirmWindow;
        }

        /// <summary>
        /// 取得一般確認視窗
        /// </summary>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        /// <param name="onConfirmClicked"></param>
        /// <param name="subTitleAlignment"></param>
        /// <returns></returns>
        public static ConfirmView GetGeneralConfirmWindow(string title, string subTitle, EventHandler onConfirmClicked, TextAlignment subTitleAlignment = TextAlignment.Center) {
            // Cancel is passed a null handler, so this method gives the cancel button no click
            // action of its own.
            return GetGeneralConfirmWindow(title, subTitle, ("確認", onConfirmClicked), ("取消", null), subTitleAlignment);
        }

        /// <summary>
        /// 取得一般確認視窗
        /// </summary>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        /// <param name="confirmBtnSetting"></param>
        /// <param name="cancelBtnSetting"></param>
        /// <param name="subTitleAlignment"></param>
        /// <returns></returns>
        public static ConfirmView GetGeneralConfirmWindow(string title, string subTitle, (string text, EventHandler onClicked)confirmBtnSetting, (string text, EventHandler onClicked)cancelBtnSetting, TextAlignment subTitleAlignment = TextAlignment.Center) {
            var confirmBtn = new Button() {
                Text = confirmBtnSetting.text,
                TextColor = OrangeTextColor,
                FontSize = DeviceInfo.FontSizeScale * 17,
                FontAttributes = FontAttributes.Bold,
            };
            confirmBtn.Clicked += confirmBtnSetting.onClicked;
            var cancelBtn = new Button() {
                Text = cancelBtnSetting.text,
                TextColor = CancelTextColor,
                FontSize = DeviceInfo.FontSizeScale * 17,
            };
            cancelBtn.Clicked += cancelBtnSetting.onClicked;
            var subTitleLabel = new Label() {
                Text = subTitle,
                TextColor = Color.FromHex("#5E5E5E"),
                FontSize = DeviceInfo.FontSizeScale * 15,
                HorizontalTextAlignment = subTitleAlignment,
                VerticalTextAlignment = subTitleAlignment
            };

            var confirmWindow = new ConfirmView() {
                WindowWidth = 284 * App.GeneralUIScale,
            };
            confirmWindow.SetTitle(getTitleView(title));
            confirmWindow.SetBody(new List<View>() { subTitleLabel });
            // Cancel is listed before confirm, the same order the other two-button methods use.
            confirmWindow.SetSelect(new List<Button>() { cancelBtn, confirmBtn });

            return confirmWindow;
        }

        /// <summary>
        /// 取得一般確認視窗 (含輸入匡)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        /// <param name="placeholder"></param>
        /// <param name="onConfirmClicked"></param>
        /// <param name="customEntry"></param>
        /// <param name="subTitleAlignment"></param>
        /// <returns></returns>
        public static ConfirmView GetGeneralConfirmWindowWithEntry(string title, string subTitle, string placeholder, 
            EventHandler onConfirmClicked, CustomEntry customEntry, TextAlignment subTitleAlignment = TextAlignment.Center) {
            // A limit of 0 disables trimming, because machiningEntry only hooks TextChanged when
            // the limit is above zero.
            return GetGeneralConfirmWindowWithEntry(title, subTitle, placeholder, 0, onConfirmClicked, customEntry, subTitleAlignment);
        }

        /// <summary>
        /// 取得一般確認視窗 (含輸入匡)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        /// <param name="placeholder"></param>
        /// <param name="inputCharLimit"></param>
        /// <param name="onConfirmClicked"></param>
        /// <param name="customEntry"></param>
        /// <param name="subTitleAlignment"></param>
        /// <returns></returns>
        public static ConfirmView GetGeneralConfirmWindowWithEntry(string title, string subTitle, string placeholder, int inputCharLimit,
            EventHandler onConfirmClicked, CustomEntry customEntry, TextAlignment subTitleAlignment = TextAlignment.Center) {
            var confirmBtn = new Button() {
                Text = "確定",
                TextColor = OrangeTextColor,
                FontSize = DeviceInfo.FontSizeScale * 17,
                FontAttributes = FontAttributes.Bold,
            };

            var cancelBtn = new Button() {
                Text = "取消",
                TextColor = CancelTextColor,
                FontSize = DeviceInfo.FontSizeScale * 17,
            };

            var subTitleLabel = new Label() {
                Text = subTitle,
                TextColor = Color.FromHex("#5E5E5E"),
                FontSize = DeviceInfo.FontSizeScale * 15,
                HorizontalTextAlignment = subTitleAlignment,
                VerticalTextAlignment = subTitleAlignment
            };

            var confirmWindow = new ConfirmView() {
                WindowWidth = 284 * App.GeneralUIScale,
            };
            confirmWindow.SetTitle(getTitleView(title));
            // The caller's CustomEntry instance itself goes into the body, wrapped in a Grid
            // beneath the subtitle. The caller therefore reads the input through the object it
            // passed in, since the confirm handler receives no text.
            confirmWindow.SetBody(new List<View>() { subTitleLabel, machiningEntry(placeholder, customEntry, inputCharLimit) });
            confirmWindow.SetSelect(new List<Button>() { cancelBtn, confirmBtn });

            // The confirm handler is attached after the window is assembled; the cancel button
            // here gets no handler from this method.
            confirmBtn.Clicked += onConfirmClicked;
            return confirmWindow;
        }


        public static ConfirmView GetCreateAccountConfirmWindow(
            string title,
            FormattedString subTitle,
            (string text, EventHandler onClicked) confirmBtnSetting,
            (string text, EventHandler onClicked) cancelBtnSetting) {
            var confirmBtn = new Button() {
                Text = confirmBtnSetting.text,
                TextColor = OrangeTextColor,
                FontSize = DeviceInfo.FontSizeScale * 17,
                FontAttributes = FontAttributes.Bold,
            };
            confirmBtn.Clicked += confirmBtnSetting.onClicked;
            var cancelBtn = new Button() {
                Text = cancelBtnSetting.text,
                TextColor = CancelTextColor,
                FontSize = DeviceInfo.FontSizeScale * 17,
            };
            cancelBtn.Clicked += cancelBtnSetting.onClicked;
            // No TextColor is set, so colour comes from the spans of the FormattedString or the
            // label default. Start alignment with word wrap suits multi-line text.
            var subTitleLabel = new Label() {
                FormattedText = subTitle,
                FontSize = DeviceInfo.FontSizeScale * 15,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap
            };

            var confirmWindow = new ConfirmView() {
                WindowWidth = 284 * App.GeneralUIScale,
            };
            confirmWindow.SetTitle(getTitleView(title));
            confirmWindow.SetBody(new List<View>() { subTitleLabel });
            confirmWindow.SetSelect(new List<Button>() { cancelBtn, confirmBtn });

            return confirmWindow;
        }




        /// <summary>
        /// Shared by every dialog. Text alignment centres the lines inside the label, while the
        /// Center layout options centre the label itself in its parent.
        /// </summary>
        static ExtendedLabel getTitleView(string title) {
            var titleView = new ExtendedLabel() {
                Text = title,
                TextColor = Color.White,
                FontSize = DeviceInfo.FontSizeScale * 18,
                FontAttributes = FontAttributes.Bold,
                LetterSpacing = 2f,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            titleView.HorizontalOptions = LayoutOptions.Center;
            titleView.VerticalOptions = LayoutOptions.Center;

            return titleView;
        }

        /// <summary>
        /// Mutates the passed CustomEntry in place, setting font, placeholder and margin, and
        /// returns a Grid that layers it over a rounded background.
        /// </summary>
        static View machiningEntry(string placeholder, CustomEntry customEntry, int inputCharLimit = 0) {
            customEntry.FontSize = DeviceInfo.FontSizeScale * 13;

            customEntry.Placeholder = placeholder;
            customEntry.PlaceholderColor = Color.FromHex("#9C9C9C");

            // Two-value Thickness is horizontal then vertical: 9 left and right, 2 top and bottom.
            customEntry.Margin = new Thickness(9, 2);

            if (inputCharLimit > 0) {
                // Each call adds a new handler to the entry, and it stays attached for the entry's
                // lifetime.
                customEntry.TextChanged += (object sender, TextChangedEventArgs e) => {
                    CustomEntry view = (sender as CustomEntry);
                    int length = view.Text.Length;
                    if (length > inputCharLimit) {
                        // Keeps the first inputCharLimit characters: with a limit of 10 and 13
                        // typed, Remove(10, 3) leaves 10. Setting Text fires TextChanged again,
                        // but the length then equals the limit, so the handler stops.
                        view.Text = view.Text.Remove(inputCharLimit, length - inputCharLimit);
                    }
                };
            }



            // Children with no row or column share cell 0,0, and later children draw on top.
            var grid = new Grid();
            // Added before the entry so the frame sits underneath it as its background.
            grid.Children.Add(new Frame() {
                CornerRadius = 8,
                BackgroundColor = fDefaultEntryBackgroundColor,
                HasShadow = false,
            });
            // Added last so it draws above the frame and receives the input.
            grid.Children.Add(customEntry);


            return grid;
        }
    }

}
