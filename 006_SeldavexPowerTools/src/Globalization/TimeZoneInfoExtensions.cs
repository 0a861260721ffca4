using System;

namespace Seldavex.PowerTools
{
    public static class TimeZoneInfoExtensions
    {
        /// <summary>
        /// The IANA id ("America/Chicago") of the zone, converting a Windows id ("Central Standard
        /// Time"); the id itself when it is already IANA or has no IANA match.
        /// </summary>
        public static string IdToIANA(this TimeZoneInfo timeZone)
        {
            if (timeZone.HasIanaId)
            {
                return timeZone.Id;
            }

            return TimeZoneInfo.TryConvertWindowsIdToIanaId(timeZone.Id, out var ianaId) ? ianaId : timeZone.Id;
        }
    }
}
