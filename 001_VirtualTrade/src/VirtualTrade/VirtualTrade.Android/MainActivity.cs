/*
 * Android entry activity that starts Xamarin.Forms, records the screen size in density-independent
 * units into DeviceInfo, then loads the shared App. It also forwards activity results to one
 * static Facebook callback manager.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using MobileFrontend.Module.Interface;
using Xamarin.Facebook;
using Xamarin.Forms.Platform.Android;

namespace VirtualTrade.Droid
{
    [Activity(Label = "股市大富翁", Icon = "@drawable/ic_launcher", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Static so code outside this activity can register with the same manager that
        /// OnActivityResult feeds.
        /// </summary>
        public static ICallbackManager FacebookCallbackManager = CallbackManagerFactory.Create();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // the app sizes its layout from these in App()
            DeviceInfo.ScreenWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);
            // Pixels divided by density give dp, so a 1080x1920 screen at density 3 gives 360 by
            // 640.
            DeviceInfo.ScreenHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);

            LoadApplication(new App());
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The result enum is cast to its int value, and every request code is passed on, not
            // only Facebook's.
            FacebookCallbackManager.OnActivityResult(requestCode, (int)resultCode, data);
        }
    }
}
