using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// A date range drawn as a time-series chart: the range plus the interval between two ticks
    /// (chosen from the length of the range unless given).
    /// </summary>
    public class ChartDateRange
    {
        public ChartDateRange(DateRange dateRange, TimeSpan? tickInterval = null)
        {
            DateRange = dateRange;
            TickInterval = tickInterval ?? DefaultTickInterval(dateRange.Duration);
        }

        public ChartDateRange(DateTime startDate, DateTime endDate, TimeSpan? tickInterval = null)
            : this(new DateRange(startDate, endDate), tickInterval)
        {
        }

        public DateRange DateRange { get; }

        public DateTime StartDate => DateRange.StartDate;

        public DateTime EndDate => DateRange.EndDate;

        /// <summary>
        /// Time between two chart ticks.
        /// </summary>
        public TimeSpan TickInterval { get; }

        /// <summary>
        /// The tick timestamps: from the start floored to the tick interval, one per interval, up to the end.
        /// </summary>
        public IEnumerable<DateTime> TickTimestamps()
        {
            var tick = new DateTime(StartDate.Ticks - StartDate.Ticks % TickInterval.Ticks, StartDate.Kind);
            for (; tick <= EndDate; tick = tick.Add(TickInterval))
            {
                yield return tick;
            }
        }

        /// <summary>
        /// About 60 to 120 ticks for ranges of an hour and more, whole minutes below.
        /// </summary>
        private static TimeSpan DefaultTickInterval(TimeSpan duration)
        {
            if (duration <= TimeSpan.FromHours(2)) return TimeSpan.FromMinutes(1);
            if (duration <= TimeSpan.FromHours(12)) return TimeSpan.FromMinutes(5);
            if (duration <= TimeSpan.FromDays(1)) return TimeSpan.FromMinutes(15);
            if (duration <= TimeSpan.FromDays(3)) return TimeSpan.FromMinutes(30);
            if (duration <= TimeSpan.FromDays(7)) return TimeSpan.FromHours(1);
            if (duration <= TimeSpan.FromDays(31)) return TimeSpan.FromHours(6);
            return TimeSpan.FromDays(1);
        }

        public static explicit operator DateRange(ChartDateRange range) => range.DateRange;

        public override string ToString() => $"{StartDate:o} - {EndDate:o} ({TickInterval})";
    }
}
