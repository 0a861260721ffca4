using System;
using System.Collections.Generic;
using System.Globalization;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// In the core namespace, since some callers import no Globalization namespace.
    /// </summary>
    public static class TimeSpanFormatExtensions
    {
        /// <summary>
        /// The two largest non-zero units in words: "1 hour 5 minutes", "2 seconds", "250
        /// milliseconds"; a zero span gives "0 seconds".
        /// </summary>
        public static string ToFriendlyString(this TimeSpan timeSpan)
        {
            var span = timeSpan.Duration();
            var units = new (long Value, string Name)[]
            {
                (span.Days, "day"),
                (span.Hours, "hour"),
                (span.Minutes, "minute"),
                (span.Seconds, "second"),
                (span.Milliseconds, "millisecond"),
            };

            var parts = new List<string>();
            foreach (var (value, name) in units)
            {
                if (value != 0)
                {
                    parts.Add(value.ToString(CultureInfo.InvariantCulture) + " " + name + (value == 1 ? "" : "s"));
                }
                else if (parts.Count > 0)
                {
                    // A zero unit after the largest one ends the text: "1 hour", not "1 hour 0 minutes".
                    break;
                }

                if (parts.Count == 2)
                {
                    break;
                }
            }

            var text = parts.Count == 0 ? "0 seconds" : string.Join(" ", parts);
            return timeSpan < TimeSpan.Zero ? "-" + text : text;
        }
    }
}
