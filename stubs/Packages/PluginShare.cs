// Stand-in for Plugin.Share: the message is handed to the device.
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions {
    /// <summary>
    /// Logs the URL, returns true, shows no share sheet.
    /// </summary>
    public class ShareMessage {
        public string Url { get; set; }
    }
    public class ShareOptions { }
}

namespace Plugin.Share {
    public class CrossShare {
        public static CrossShare Current { get; } = new CrossShare();
        public Task<bool> Share(ShareMessage message, ShareOptions options) {
            Packages.DeviceLog.Write("share: " + message.Url);
            return Task.FromResult(true);
        }
    }
}
