using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// One tick per tick timestamp of the chart range: the tick given for that time, or the
    /// default value where none is given.
    /// </summary>
    public class TimeSeriesTickCollection : ITimeSeriesTickCollection
    {
        private readonly IReadOnlyList<TimeSeriesTick> _ticks;

        public TimeSeriesTickCollection(ChartDateRange chartRange, IEnumerable<TimeSeriesTick> ticks, decimal? defaultValue = null)
        {
            ChartRange = chartRange ?? throw new ArgumentNullException(nameof(chartRange));
            var byTime = new Dictionary<DateTime, TimeSeriesTick>();
            foreach (var tick in ticks ?? Enumerable.Empty<TimeSeriesTick>())
            {
                byTime[tick.Time] = tick;
            }

            _ticks = chartRange.TickTimestamps()
                .Select(time => byTime.TryGetValue(time, out var tick) ? tick : new TimeSeriesTick(time, defaultValue))
                .ToList();
        }

        public ChartDateRange ChartRange { get; }

        public int Count => _ticks.Count;

        public TimeSeriesTick this[int index] => _ticks[index];

        /// <summary>
        /// Fits spans to the chart ticks: a tick takes the aggregate of the values of all spans
        /// whose time range holds the tick timestamp.
        /// </summary>
        public static TimeSeriesTickCollection FromTickSpans(ChartDateRange chartRange, IEnumerable<TimeSeriesTickSpan> spans,
            Func<IEnumerable<decimal>, decimal> aggregate, decimal? defaultValue = null)
        {
            var spanList = spans.Where(x => x.Value.HasValue).ToList();
            var ticks = chartRange.TickTimestamps()
                .Select(time => new
                {
                    Time = time,
                    Values = spanList.Where(x => x.TimeRange.Contains(time)).Select(x => x.Value.Value).ToList()
                })
                .Where(x => x.Values.Count > 0)
                .Select(x => new TimeSeriesTick(x.Time, aggregate(x.Values)));
            return new TimeSeriesTickCollection(chartRange, ticks, defaultValue);
        }

        /// <summary>
        /// The aggregate of the ticks that have a value, or null when none has.
        /// </summary>
        public static decimal? GetAggregateValue(IEnumerable<TimeSeriesTick> ticks, Func<IEnumerable<decimal>, decimal> aggregate)
        {
            var values = (ticks ?? Enumerable.Empty<TimeSeriesTick>()).Where(x => x.Value.HasValue).Select(x => x.Value.Value).ToList();
            return values.Count == 0 ? null : aggregate(values);
        }

        public IEnumerator<TimeSeriesTick> GetEnumerator() => _ticks.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
