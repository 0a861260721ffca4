using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// The time span of a chart and the interval between its points: the shortest interval of a fixed ladder that gives no
    /// more than <see cref="MAX_TICKS"/> points, so charts of an hour have a point a minute and charts of a day one per 15 minutes.
    /// </summary>
    public sealed class ChartDateRange
    {
        public const int MAX_TICKS = 120;

        private static readonly TimeSpan[] TickIntervals =
        {
            TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(15), TimeSpan.FromMinutes(30),
            TimeSpan.FromHours(1), TimeSpan.FromHours(2), TimeSpan.FromHours(4), TimeSpan.FromHours(6), TimeSpan.FromHours(12),
            TimeSpan.FromDays(1), TimeSpan.FromDays(7),
        };

        public ChartDateRange(DateRange dateRange)
            : this(dateRange, ChooseTickInterval(dateRange.Duration))
        {
        }

        public ChartDateRange(DateRange dateRange, TimeSpan tickInterval)
        {
            if (tickInterval <= TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(tickInterval), tickInterval, "The tick interval must be positive.");
            }
            DateRange = dateRange;
            TickInterval = tickInterval;
        }

        public ChartDateRange(DateTime startDate, DateTime endDate)
            : this(new DateRange(startDate, endDate))
        {
        }

        public DateRange DateRange { get; }

        public DateTime StartDate => DateRange.StartDate;

        public DateTime EndDate => DateRange.EndDate;

        public TimeSpan TickInterval { get; }

        /// <summary>
        /// The chart's points: from the start, one per interval, up to the end.
        /// </summary>
        public IEnumerable<DateTime> TickTimestamps()
        {
            for (var tick = StartDate; tick <= EndDate; tick = tick.Add(TickInterval))
            {
                yield return tick;
            }
        }

        private static TimeSpan ChooseTickInterval(TimeSpan duration)
            => TickIntervals.FirstOrDefault(i => duration.Ticks / i.Ticks <= MAX_TICKS, TickIntervals[^1]);

        public static explicit operator DateRange(ChartDateRange range) => range.DateRange;

        public override string ToString() => $"{StartDate:o} - {EndDate:o} every {TickInterval}";
    }
}
