using System;

namespace Seldavex.PowerTools
{
    public static class TimeSpanHelper
    {
        /// <summary>
        /// Returns the smallest time. Will not evalute nullable timespans.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static TimeSpan Min(TimeSpan a, TimeSpan? b)
        {
            // A null b is ignored and a is returned. When the two are equal, a wins.
            return (b.HasValue && b.Value < a) ? b.Value : a;
        }

        /// <summary>
        /// Returns the smallest time.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static TimeSpan? Min(TimeSpan? a, TimeSpan? b)
        {
            // Null is returned only when both a and b are null. Otherwise the value that is
            // present, or the smaller of the two, is returned.
            return a.HasValue ? Min(a.Value, b) : b;
        }

        /// <summary>
        /// Returns the largets time. Will not evalute nullable timespans.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static TimeSpan Max(TimeSpan a, TimeSpan? b)
        {
            // A null b is ignored and a is returned. When the two are equal, a wins.
            return (b.HasValue && b.Value > a) ? b.Value : a;
        }

        /// <summary>
        /// Returns the second time if it is larger.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static TimeSpan? Max(TimeSpan? a, TimeSpan? b)
        {
            // Null is returned only when both a and b are null. Otherwise the value that is
            // present, or the larger of the two, is returned.
            return a.HasValue ? Max(a.Value, b) : b;
        }
    }
}
