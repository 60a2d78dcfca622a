/*
 * Single-method platform contract that converts a DateTime to the clock time of a target time zone
 * named by a string ID.
 */
using System;

namespace MobileFrontend.Module.Interface
{
    public interface ITimeZoneConverter
    {
        /// <summary>
        /// 转换时间
        /// </summary>
        /// <param name="originTime">原始时间</param>
        /// <param name="timeZoneID">目标时区ID，具体请参见http://unicode.org/cldr/data/api/supplemental/zone_tzid.html</param>
        DateTime Convert(DateTime originTime, string timeZoneID);
    }
}
