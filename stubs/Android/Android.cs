// Stand-in for Mono.Android: the Android and Java types the head and MobileFrontend.Droid call, run on the console device.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AndroidDevice")]

namespace Java.Lang {
    public class Object { }
    public class Throwable : Exception {
        public Throwable Cause { get; }
    }
}

namespace Android.Runtime {
    public static class ResourceIdManager {
        public static void UpdateIdValues() { }
    }
    public static class Extensions {
        public static TResult JavaCast<TResult>(this Java.Lang.Object instance) where TResult : class => (TResult)(object)instance;
    }
}

namespace Android.OS {
    public class Bundle : Java.Lang.Object { }
    public static class Build {
        public static readonly string Model = "Console Device", Device = "console";
        public static class VERSION { public static readonly string Release = "9"; }
    }
}

namespace Android.Net {
    public class Uri : Java.Lang.Object {
        /// <summary>
        /// The string is ignored and a blank Uri is returned, whereas Android's Uri.parse keeps it.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri();
    }
}

namespace Android.Content.PM {
    [Flags] public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.Content.Res {
    public class Resources : Java.Lang.Object {
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();
    }
}

namespace Android.Util {
    // The console device's screen: 640x1136 pixels at density 2, i.e. 320x568 in Forms units.
    public class DisplayMetrics : Java.Lang.Object {
        public int WidthPixels = 640, HeightPixels = 1136;
        public float Density = 2;
    }
}

namespace Android.Content {
    public class ActivityNotFoundException : Java.Lang.Throwable { }

    public class Intent : Java.Lang.Object {
        public const string ActionView = "android.intent.action.VIEW";
        internal object Extra;
        public Intent() { }
        /// <summary>
        /// Action and uri are dropped here; Android's Intent stores both.
        /// </summary>
        public Intent(string action, Net.Uri uri) { }
    }

    public class Context : Java.Lang.Object {
        public Res.Resources Resources { get; } = new Res.Resources();
        // The console device has no app that handles an implicit intent.
        public virtual void StartActivity(Intent intent) { throw new ActivityNotFoundException(); }
    }
}

namespace Android.App {
    using Android.Content;
    using Android.OS;

    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context {
        // The activity stack of the device, top last: Android starts an activity on the main thread after the caller returns.
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static Activity Top => Stack.Count > 0 ? Stack[Stack.Count - 1] : null;

        internal static void Start(Type type) {
            var activity = (Activity)System.Activator.CreateInstance(type);
            var top = Top;
            if (top != null && Attribute.GetCustomAttribute(top.GetType(), typeof(ActivityAttribute)) is ActivityAttribute a && a.NoHistory) Stack.Remove(top);
            Stack.Add(activity);
            // Only OnCreate runs, with a null bundle; Android would go on to OnStart and OnResume
            // and pause the activity below.
            activity.OnCreate(null);
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        internal void SendActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        public virtual void OnBackPressed() => Finish();
        /// <summary>
        /// Only removes the activity from the stack; Android would also call OnDestroy and resume
        /// the activity below.
        /// </summary>
        public void Finish() => Stack.Remove(this);
        public void StartActivity(Type type) => Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Start(type));
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }
    }
}

namespace Android.Graphics {
    public struct Color {
        public byte R, G, B, A;
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
    }
}

namespace Android.Graphics.Drawables {
    public class Drawable : Java.Lang.Object { }
}

namespace Android.Views {
    public class View : Java.Lang.Object {
        public Content.Context Context { get; }
        public View(Content.Context context) { Context = context; }
        public event EventHandler Click;
        public virtual bool PerformClick() { Click?.Invoke(this, EventArgs.Empty); return Click != null; }
        public void SetBackgroundColor(Graphics.Color color) { }
    }
}

namespace Android.Widget {
    public class TextView : Views.View {
        public TextView(Content.Context context) : base(context) { }
        public void SetTextColor(Graphics.Color color) { }
        public void SetCompoundDrawables(Graphics.Drawables.Drawable left, Graphics.Drawables.Drawable top, Graphics.Drawables.Drawable right, Graphics.Drawables.Drawable bottom) { }
    }
    public class Button : TextView {
        public Button(Content.Context context) : base(context) { }
    }
}

namespace Android.Gms.Ads.Identifier {
    // Stand-in for Google Play services' advertising id: one id per device run.
    public static class AdvertisingIdClient {
        public sealed class Info : Java.Lang.Object { public string Id { get; internal set; } }
        static readonly Info fInfo = new Info { Id = Guid.NewGuid().ToString() };
        /// <summary>
        /// There is no main-thread check here, unlike Play services, which throws when called on
        /// the main thread.
        /// </summary>
        public static Info GetAdvertisingIdInfo(Content.Context context) => fInfo;
    }
}
