using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd
{
    public static class TimeZoneInfoParser
    {
        private static readonly Regex OFFSET_PATTERN = new Regex(@"^(?:GMT|UTC)?\s*(?<sign>[+-])(?<hours>\d{1,2}):?(?<minutes>\d{2})?$", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The time zone a log names: a system (IANA or Windows) id, <c>GMT</c>/<c>UTC</c>, or an offset such as <c>+0100</c>,
        /// <c>-05:00</c> or <c>GMT+2</c>. Null when the name is none of these.
        /// </summary>
        public static TimeZoneInfo GetTimeZoneInfoFromName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }
            name = name.Trim();

            if (string.Equals(name, "GMT", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "UTC", StringComparison.OrdinalIgnoreCase)
                || name == "Z")
            {
                return TimeZoneInfo.Utc;
            }

            var match = OFFSET_PATTERN.Match(name);
            if (match.Success)
            {
                var hours = int.Parse(match.Groups["hours"].Value, CultureInfo.InvariantCulture);
                var minutes = match.Groups["minutes"].Success ? int.Parse(match.Groups["minutes"].Value, CultureInfo.InvariantCulture) : 0;
                var offset = new TimeSpan(hours, minutes, 0);
                if (match.Groups["sign"].Value == "-")
                {
                    offset = offset.Negate();
                }
                return offset == TimeSpan.Zero
                    ? TimeZoneInfo.Utc
                    : TimeZoneInfo.CreateCustomTimeZone(name, offset, name, name);
            }

            return TimeZoneInfo.TryFindSystemTimeZoneById(name, out var timeZone) ? timeZone : null;
        }
    }
}
