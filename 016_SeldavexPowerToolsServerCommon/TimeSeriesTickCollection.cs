using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Puts values on the ticks of a chart range; ticks without a value get the default value.
    /// </summary>
    public sealed class TimeSeriesTickCollection : ITimeSeriesTickCollection
    {
        private readonly IReadOnlyList<TimeSeriesTick> _ticks;

        /// <param name="ticks">Values by time; a value whose time is not a tick of the range is dropped.</param>
        public TimeSeriesTickCollection(ChartDateRange chartRange, IEnumerable<TimeSeriesTick> ticks, decimal? defaultValue = null)
        {
            ChartRange = chartRange ?? throw new ArgumentNullException(nameof(chartRange));
            var valuesByTime = new Dictionary<DateTime, decimal?>();
            foreach (var tick in ticks ?? Enumerable.Empty<TimeSeriesTick>())
            {
                valuesByTime[tick.Time] = tick.Value;
            }
            _ticks = chartRange.TickTimestamps()
                .Select(time => new TimeSeriesTick(time, valuesByTime.TryGetValue(time, out var value) ? value : defaultValue))
                .ToList();
        }

        public ChartDateRange ChartRange { get; }

        /// <summary>
        /// Each tick gets the aggregate of the values of the spans that contain it, or the default value when none does.
        /// </summary>
        public static TimeSeriesTickCollection FromTickSpans(ChartDateRange chartRange, IEnumerable<TimeSeriesTickSpan> spans,
            Func<IEnumerable<decimal>, decimal> aggregate, decimal? defaultValue = null)
        {
            var spanList = spans.Where(s => s.Value.HasValue).ToList();
            var ticks = chartRange.TickTimestamps()
                .Select(time => (time, values: spanList.Where(s => s.TimeRange.Contains(time)).Select(s => s.Value.Value).ToList()))
                .Where(x => x.values.Count > 0)
                .Select(x => new TimeSeriesTick(x.time, aggregate(x.values)));
            return new TimeSeriesTickCollection(chartRange, ticks, defaultValue);
        }

        /// <summary>
        /// The aggregate of the ticks that have a value; null when none has.
        /// </summary>
        public static decimal? GetAggregateValue(IEnumerable<TimeSeriesTick> ticks, Func<IEnumerable<decimal>, decimal> aggregate)
        {
            var values = ticks.Where(t => t.Value.HasValue).Select(t => t.Value.Value).ToList();
            return values.Count == 0 ? null : aggregate(values);
        }

        public IEnumerator<TimeSeriesTick> GetEnumerator() => _ticks.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
