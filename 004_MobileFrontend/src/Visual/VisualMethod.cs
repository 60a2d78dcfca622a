/*
 * Helpers that place views in a RelativeLayout by fractions of the parent's size plus fixed
 * offsets. They also show a one-button message box as a full-size overlay that removes itself when
 * confirmed.
 */
using System.Collections.Generic;
using MobileFrontend.Screen;
using Xamarin.Forms;

namespace MobileFrontend.Visual {
	public static class VisualMethod {
		/// <summary>
		/// 加入子View：x = W*r[0]+o[0], y = H*r[1]+o[1], w = W*r[2]+o[2], h = H*r[3]+o[3] (預設滿版)
		/// </summary>
		public static void AddChildren(this RelativeLayout layout, View view, double[] relativeToParent = null, double[] offset = null) {
			// The default fractions fill the parent. For example, r = {0.5,0,0.5,1} with o =
			// {10,0,-10,0} in a 400-wide parent gives x = 210 and width = 190.
			double[] r = relativeToParent ?? new double[] { 0, 0, 1, 1 };
			double[] o = offset ?? new double[4];
			layout.Children.Add(view,
				Constraint.RelativeToParent(parent => parent.Width * r[0] + o[0]),
				Constraint.RelativeToParent(parent => parent.Height * r[1] + o[1]),
				Constraint.RelativeToParent(parent => parent.Width * r[2] + o[2]),
				Constraint.RelativeToParent(parent => parent.Height * r[3] + o[3]));
		}

		public static void AddInternetDisconnectedAlert(RelativeLayout layout) {
			// Marshalled to the main thread because UI children must change there. The box is
			// added last, so it is drawn over the earlier children.
			Device.BeginInvokeOnMainThread(() => {
				MessageBoxView messageBox = CreateConfirmMessageBox("錯誤訊息", "網路連線已中斷");
				SetClickConfirmToRemoveSelf(layout, messageBox);
				layout.AddChildren(messageBox);
			});
		}

		public static MessageBoxView CreateConfirmMessageBox(string title, string message) {
			return new MessageBoxView(title, new List<View> { new Label { Text = message, HorizontalTextAlignment = TextAlignment.Center } }, MessageBoxView.ButtonType.Confirm);
		}

		public static void SetClickConfirmToRemoveSelf(RelativeLayout layout, MessageBoxView messageBox) {
			messageBox.OnClickConfirm += () => layout.Children.Remove(messageBox);
		}
	}
}
