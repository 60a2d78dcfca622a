// Stand-in for Plugin.VersionTracking: version and build of the app's assembly.
using System;
using System.Reflection;

namespace Plugin.VersionTracking {
    /// <summary>
    /// Reads versions from the assembly, not the app package.
    /// </summary>
    public class CrossVersionTracking {
        public static CrossVersionTracking Current { get; } = new CrossVersionTracking();
        static Version AppVersion => (Xamarin.Forms.Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly()).GetName().Version;
        public string CurrentVersion => AppVersion.ToString(3);
        public string CurrentBuild => AppVersion.Build.ToString();
    }
}
