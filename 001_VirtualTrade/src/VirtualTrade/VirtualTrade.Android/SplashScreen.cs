/*
 * Launcher activity shown with the splash theme that starts MainActivity at once; with NoHistory
 * set it leaves no entry in the back stack, so Back never comes back to it.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Content;

namespace VirtualTrade.Droid
{
    [Activity(Label = "股市大富翁", Icon = "@drawable/ic_launcher", Theme = "@style/SplashTheme", MainLauncher = true, NoHistory = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // start activity here
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(0, 0); //0, 0 is to prevent animation
        }
    }
}
