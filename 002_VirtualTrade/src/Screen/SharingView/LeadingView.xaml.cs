/*
 * Shows a series of leading images one at a time and raises a completion event after the last one.
 * A transparent button fills the whole view, and a smaller transparent confirm button sits over
 * the lower middle. Both buttons advance the same shared index. At the end, the confirm button
 * always raises OnAllLeadingImageShowComplete. A tap elsewhere raises it only when IsForceComplete
 * is set, and otherwise raises OnAllLeadingImageShowCompleteOther. SetLeadingImage must run before
 * any tap, because taps read the image list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Module;
using MobileFrontend.Visual;

namespace VirtualTrade.Screen.SharingView
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LeadingView : ContentView
	{
		private List<ImageSource>	fImages;
		private Button				fOtherBtn;
		private Button				fConfirmBtn;
		private int					fShowIndex;

		public bool		IsForceComplete;

		public			event Action	OnAllLeadingImageShowComplete;
		public			event Action	OnAllLeadingImageShowCompleteOther;
		public LeadingView()
		{
			InitializeComponent();

			setOtherBtn();
			// The confirm button is added after the full-size button, so it sits above it and
			// takes the taps in its own area.
			setConfirmBtn();
		}

		public void SetLeadingImage(ImageSource image)
		{
			fImages = new List<ImageSource>(1);
			fImages.Add(image);
			showFirstLeadingImage();
		}

		public void SetLeadingImage(List<ImageSource> images)
		{
			fImages = images;
			showFirstLeadingImage();
		}
		#region private
		#region UI
		private void setOtherBtn()
		{
			fOtherBtn = new Button()
			{
				BackgroundColor = Color.Transparent
			};
			fOtherBtn.Clicked += onOtherBtnClick;
			fMainLayout.Children.Add(fOtherBtn,
				Constraint.RelativeToParent((parent) => 0),
				Constraint.RelativeToParent((parent) => 0),
				Constraint.RelativeToParent((parent) => parent.Width * 1),
				Constraint.RelativeToParent((parent) => parent.Height * 1)
			);
		}

		private void setConfirmBtn()
		{
			fConfirmBtn = new Button
			{
				BackgroundColor = Color.Transparent
			};
			fConfirmBtn.Clicked += onConfirmBtnClick;
			if (CommonConstant.DEVICE_ID == DeviceType.iPhone5)
			{
				fMainLayout.Children.Add(fConfirmBtn,
					Constraint.RelativeToParent((parent) => parent.Width * 0.328),
					Constraint.RelativeToParent((parent) => parent.Height * 0.767),
					Constraint.RelativeToParent((parent) => parent.Width * 0.344),
					Constraint.RelativeToParent((parent) => parent.Height * 0.083)
				);
			}
			else
			{
				// This uses the same placement as the iPhone5 branch, but the height gets 20 extra
				// units.
				fMainLayout.Children.Add(fConfirmBtn,
					Constraint.RelativeToParent((parent) => parent.Width * 0.328),
					Constraint.RelativeToParent((parent) => parent.Height * 0.767),
					Constraint.RelativeToParent((parent) => parent.Width * 0.344),
					Constraint.RelativeToParent((parent) => parent.Height * 0.083 + 20)
				);
			}
		}
		#endregion

		#region Show
		private void showFirstLeadingImage()
		{
			fShowIndex = 0;
			// First() throws on an empty list, so at least one image is required.
			fLeadingImage.Source = fImages.First();
		}

		private bool showNextLeadingImage()
		{
			// With 3 images and the index at 2, the index becomes 3, 3 <= 3 is true, and the
			// method returns false.
			fShowIndex++;
			if (fImages.Count <= fShowIndex) { return false; }
			fLeadingImage.Source = fImages[fShowIndex];
			return true;
		}

		#endregion

		#region Event
		private void onOtherBtnClick(object sender, EventArgs e)
		{
			if (showNextLeadingImage() == false)
			{
				if (IsForceComplete)
				{
					OnAllLeadingImageShowComplete?.Invoke();
				}
				else
				{
					OnAllLeadingImageShowCompleteOther?.Invoke();
				}

			}
		}

		private void onConfirmBtnClick(object sender, EventArgs e)
		{
			if (showNextLeadingImage() == false)
			{
				OnAllLeadingImageShowComplete?.Invoke();
			}
		}
		#endregion

		#endregion

	}
}
