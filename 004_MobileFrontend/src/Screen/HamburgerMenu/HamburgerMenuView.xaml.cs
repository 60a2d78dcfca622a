/*
 * Provides a slide-in panel that records whether it is shown. It adds children to its main layout
 * through VisualMethod and animates itself sideways by its own width to open and back to zero to
 * close.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileFrontend.Visual;

namespace MobileFrontend.Screen.HamburgerMenu {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HamburgerMenuView : ContentView {
		
		#region UI props
		public Color ContentBackgroundColor{
			get{ return fMainLayout.BackgroundColor;}
			set{ fMainLayout.BackgroundColor = value;}
		}
		#endregion
	
		#region local props
		/// <summary>
		/// Starts as Disappear, so a first MoveOut returns without animating and a first MoveIn
		/// runs.
		/// </summary>
		private HamburgerMenuStatus fHamburgerMenuStatus = HamburgerMenuStatus.Disappear;
		public HamburgerMenuStatus NowStatus{get{return fHamburgerMenuStatus;}}
		#endregion

		#region constructor
		public HamburgerMenuView(){
			InitializeComponent ();
		}
		#endregion

		#region public methods
		public void AddView(View oneView,double[] realtiveToParent,double[] offset){
			VisualMethod.AddChildren (fMainLayout,oneView,realtiveToParent,offset);
		}

		public void MoveIn(){
			if(fHamburgerMenuStatus == HamburgerMenuStatus.Appear){
				return;
			}

			// TranslateTo is not awaited, so the status becomes Appear at once while the 150 ms
			// animation is still running.
			this.TranslateTo (Width, 0, 150);
			fHamburgerMenuStatus = HamburgerMenuStatus.Appear;
		}

		public void MoveOut(){
			if(fHamburgerMenuStatus == HamburgerMenuStatus.Disappear){
				return;
			}

			this.TranslateTo (0,0, 150);
			fHamburgerMenuStatus = HamburgerMenuStatus.Disappear;
		}
		#endregion
	}
}
