/*
 * Converts a TimeSpan to total nanoseconds or microseconds as doubles by scaling
 * TotalMilliseconds.
 */
using System;

namespace Seldavex.PowerTools
{
    public static class TimeSpanExtensions
    {
        public static double GetTotalNanoseconds(this TimeSpan duration)
        {
            // Example: 2.5 ms yields 2,500,000.
            return duration.TotalMilliseconds * 1000 * 1000;
        }

        public static double GetTotalMicroseconds(this TimeSpan duration)
        {
            return duration.TotalMilliseconds * 1000;
        }
    }
}
