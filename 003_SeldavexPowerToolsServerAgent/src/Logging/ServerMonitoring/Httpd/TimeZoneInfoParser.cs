using System;
using TimeZoneConverter;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    /// <summary>
    /// Turns the zone text of an access-log timestamp into a time zone.
    /// </summary>
    public static class TimeZoneInfoParser
    {
        /// <summary>
        /// Returns the zone named by an IANA or Windows id, or UTC for <c>GMT</c>, <c>UTC</c>, <c>UT</c> and <c>Z</c>;
        /// null when the name is empty or unknown.
        /// </summary>
        public static TimeZoneInfo GetTimeZoneInfoFromName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            name = name.Trim();
            switch (name.ToUpperInvariant())
            {
                case "GMT":
                case "UTC":
                case "UT":
                case "Z":
                    return TimeZoneInfo.Utc;
            }

            return TZConvert.TryGetTimeZoneInfo(name, out var timeZone) ? timeZone : null;
        }
    }
}
