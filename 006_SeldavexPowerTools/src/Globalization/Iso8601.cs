using System;
using System.Globalization;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// ISO 8601 date and time text, e.g. "2021-02-03T21:05:07Z". In the core namespace, since
    /// some callers import no Globalization namespace.
    /// </summary>
    public static class Iso8601
    {
        private static readonly string[] Formats =
        {
            "yyyy-MM-dd'T'HH:mm:ss.FFFFFFFK",
            "yyyy-MM-dd'T'HH:mmK",
            "yyyy-MM-dd",
        };

        /// <summary>
        /// Writes the time in UTC to the second; an unspecified kind is taken as UTC.
        /// </summary>
        public static string ToIso8601(this DateTime dateTime)
        {
            var utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
            return utc.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads ISO 8601 text into a UTC time. With assumeUniversal, text with no offset is taken
        /// as UTC; otherwise as local time. False for null or any other text.
        /// </summary>
        public static bool TryParseFromIso8601(string value, out DateTime dateTime, bool assumeUniversal = false)
        {
            var styles = DateTimeStyles.AdjustToUniversal |
                (assumeUniversal ? DateTimeStyles.AssumeUniversal : DateTimeStyles.AssumeLocal);
            return DateTime.TryParseExact(value?.Trim(), Formats, CultureInfo.InvariantCulture, styles, out dateTime);
        }

        /// <summary>
        /// The parsed UTC time, or null when the text is not ISO 8601.
        /// </summary>
        public static DateTime? TryParseFromIso8601(this string value, bool assumeUniversal = false)
        {
            return TryParseFromIso8601(value, out var dateTime, assumeUniversal) ? dateTime : null;
        }
    }
}
