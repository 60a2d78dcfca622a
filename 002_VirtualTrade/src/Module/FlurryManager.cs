/*
 * Sends analytics events to Flurry through one shared instance, which Instance creates on first
 * use. Every overload ends in AnalyticsApi.LogEvent. The plain overload sends only the event id.
 * The key-value overload wraps its single pair in a dictionary and hands it to the dictionary
 * overload.
 */
using System.Collections.Generic;

namespace VirtualTrade.Module
{
    using Flurry.Analytics.Portable;

    public class FlurryManager
    {
        //---------- Initialize ----------
        #region Singleton

        private static FlurryManager fInstance;

        public static FlurryManager Instance
        {
            get
            {
                if (fInstance == null)
                {
                    fInstance = new FlurryManager();
                }
                return fInstance;
            }
        }

        #endregion Singleton

        private FlurryManager()
        {
        }

        public void LogEvent(string eventId)
        {
            AnalyticsApi.LogEvent(eventId);
        }

        /// <summary>
        /// ------------ 如果要用此方法，請確認 paraKey 在 Flurry官網是否註冊過 -------------
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="paramKey"></param>
        /// <param name="paramValue"></param>
        public void LogEvent(string eventId, string paramKey, string paramValue)
        {
            // Capacity is 1 because exactly one pair is added; a null paramKey would make Add
            // throw before anything is logged.
            var paras = new Dictionary<string, string>(1);
            paras.Add(paramKey, paramValue);
            LogEvent(eventId, paras);
        }

        public void LogEvent(string eventId, Dictionary<string, string> parameters)
        {
            AnalyticsApi.LogEvent(eventId, parameters);
        }
    }
}
