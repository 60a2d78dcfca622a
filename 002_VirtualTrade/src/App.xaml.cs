/*
 * Sets up the application when it is created. The constructor computes one UI scale from the
 * screen size against a fixed design layout and passes it to font scaling. It then picks an action
 * bar offset for the platform and opens the login flow on the account page. Pages call
 * SetIPhoneXSafeArea from their constructors, after their XAML is loaded, to switch on the iOS
 * safe area for the listed notched models and add a coloured strip above their layout. The scale
 * and the model list are static, so every page shares them.
 */
using FFImageLoading.Forms;
using MobileFrontend.BaseComponent;
using MobileFrontend.Module.Interface;
using MobileFrontend.Screen;
using MobileFrontend.Visual;
using System.Collections.Generic;
using System.Linq;
using VirtualTrade.Module;
using VirtualTrade.Screen;
using VirtualTrade.Screen.Account;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using PlatformPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

// VT start
using MobileFrontend.Module;
using VirtualTrade.Screen.Web;
using FFImageLoading.Transformations;
using FFImageLoading;
using VirtualTrade.Module.VariableClass;


// VT end

namespace VirtualTrade
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Assigned once in the constructor and read-only to every other class.
        /// </summary>
        public static double GeneralUIScale { get; private set; }

        /// <summary>
        /// The running Application cast with "as", so it is null if Current is not an App.
        /// </summary>
        public static App Instance
        {
            get
            {
                return Current as App;
            }
        }

        /// <summary>
        /// Compared by exact string match with DeviceInfo.GetHardwareVersion(). Any model not
        /// listed here never gets the safe area or the strip.
        /// </summary>
        private static readonly List<string> IPHONE_BANGS_DEVICE = new List<string>()
        {
            "iPhone10,3", // iPhone X (三網通版)
            "iPhone10,6", // iPhone X (GSM版)
            "iPhone11,8", // iPhone XR (單卡雙待機)
            "iPhone11,2", // iPhone XS (雙卡雙待機)
            "iPhone11,4", // iPhone XS Max (三網通版)
            "iPhone11,6"  // iPhone XS Max (GSM版)
        };
        

        public App()
        {
            InitializeComponent();

            PropertiesController.Application = Current;

            // Takes the smaller of the width and height ratios so the design layout fits on both
            // axes. For example, a screen twice the layout width and three times its height gives
            // a scale of 2.
            GeneralUIScale = System.Math.Min((double)DeviceInfo.ScreenWidth / MobileFrontend.Module.CommonConstant.LAYOUT_WIDTH, (double)DeviceInfo.ScreenHeight / MobileFrontend.Module.CommonConstant.LAYOUT_HEIGHT);
            
            MobileFrontend.Module.Interface.DeviceInfo.FontSizeScale = GeneralUIScale;            
            // iOS gets no offset, and every other platform is shifted by -20.
            VirtualTradeMethod.ActionBarHeightOffset = MobileFrontend.Module.CommonConstant.DEVICE_ID == DeviceType.Ios ? 0 : -20;
                        
            // Runs last, so the scale and offset already hold their values when the login page is
            // built.
            VirtualTradeMethod.SetMainPageToLogin(PageIndex.Account);
        }

        public static void SetIPhoneXSafeArea(Xamarin.Forms.Page page)
        {
            if (MobileFrontend.Module.CommonConstant.DEVICE_ID == DeviceType.Ios)
            {
                // Uses the part of the OS version before the first dot, so "12.4.1" gives 12. If
                // that part is not an integer, the page is left unchanged.
                if (!int.TryParse(DeviceInfo.GetVersion().Split('.').FirstOrDefault(), out int versionHigherDigit))
                {
                    return;
                }

                string hardwareVersion = DeviceInfo.GetHardwareVersion();

                // Both conditions must hold: iOS 11 or later, and a model from the list.
                if (versionHigherDigit >= 11 && IPHONE_BANGS_DEVICE.Contains(hardwareVersion))
                {
                    // iOS 11 以上平台校正，不使用SafeArea的話，畫面會從瓦斯列開始渲染，可能會大部分被Cover住
                    page.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
                    
                    Xamarin.Forms.ContentPage contentPage = page as Xamarin.Forms.ContentPage;

                    // The safe area stays on for non-ContentPage pages, but they get no strip.
                    if (contentPage == null)
                    {
                        return;
                    }

                    RelativeLayout layout = contentPage.Content as RelativeLayout;
                    
                    if (layout != null)
                    {
                        // The strip is only added when the content is a RelativeLayout. It is 44
                        // units high, spans the parent's width and sits at y = -44, so it lies
                        // directly above the layout's top edge rather than inside it.
                        layout.Children.Add(
                            new BoxView()
                            {
                                BackgroundColor = Color.FromRgb(255, 134, 0)
                            },
                            Constraint.RelativeToParent((parent) => 0),
                            Constraint.RelativeToParent((parent) => -44),
                            Constraint.RelativeToParent((parent) => parent.Width),
                            Constraint.RelativeToParent((parent) => 44)
                            );
                    }
                }
            }
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

    }
}
