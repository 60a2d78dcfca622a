// Stand-in for Flurry analytics: each event is written to the device log.
using System.Collections.Generic;
using System.Linq;

namespace Flurry.Analytics.Portable {
    public static class AnalyticsApi {
        /// <summary>
        /// Flurry sends the events to its analytics service. This stub sends nothing and only
        /// writes them to the device log.
        /// </summary>
        public static void LogEvent(string eventId) { Packages.DeviceLog.Write("analytics: " + eventId); }
        public static void LogEvent(string eventId, Dictionary<string, string> parameters) {
            Packages.DeviceLog.Write("analytics: " + eventId + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
