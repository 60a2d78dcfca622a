/*
 * Reads the running app's version and build through the version-tracking plugin and opens the
 * platform share UI for a URL through the share plugin.
 */
using Plugin.VersionTracking;
using Plugin.Share;
using Plugin.Share.Abstractions;

namespace MobileFrontend.Module {
	public class PluginMethod {
		
		
		public static string GetVersion() {
			return CrossVersionTracking.Current.CurrentVersion;
		}

		public static string GetBuild() {
			return CrossVersionTracking.Current.CurrentBuild;
		}

		public static void Share(string url) {
			CrossShare.Current.Share(new ShareMessage() {
				Url = url
			}, null);
		}
	}
}
