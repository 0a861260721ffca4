/*
 * Collects background-job chart figures in two phases. First a query fills it through the Add*Tick
 * methods and IncrementByHistogramRange. Then one Finalize call sets the summary durations and
 * turns the buffered spans into tick collections. Until Finalize runs, TotalJobsTicks and
 * RunningJobsTicks stay null and TotalJobsByJobType stays empty, and spans added after it are not
 * seen by those properties. Histogram buckets are fixed at construction and counted in place,
 * while GetTotalJobsByJobTypes sums the finalized per-type spans at each chart tick.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class ConcurrentBackgroundJobChartDataQueryResult
    {
        public ConcurrentBackgroundJobChartDataQueryResult(ChartDateRange chartRange,
            IEnumerable<TimeSpanRange> histogramRanges,
            IEnumerable<TableauBackgroundJobType> jobTypes)
        {
            Guard.AgainstNull(histogramRanges, nameof(histogramRanges));
            Guard.AgainstNull(jobTypes, nameof(jobTypes));

            ChartRange = chartRange;

            _totalJobsTicks = new List<TimeSeriesTickSpan>();
            _runningJobsTicks = new List<TimeSeriesTickSpan>();
            // One empty list is created per job type given here, and only these types can later be
            // added or queried; a duplicate type makes ToDictionary throw ArgumentException.
            _totalJobsByJobType = jobTypes.ToDictionary(x => x, _ => new List<TimeSeriesTickSpan>());

            // Buckets are created once, sorted by lower bound and starting at zero; the list never
            // changes, only the counts inside its buckets.
            TotalJobsOverHistogramRange = histogramRanges.OrderBy(x => x.LowerBound)
                .Select(x => new DurationRangeCount(x))
                .ToImmutableList();
        }

        public ChartDateRange ChartRange { get; }

        public long FinishedJobs { get; private set; }

        public long RunningJobs { get; private set; }

        public TimeSpan TotalDuration { get; private set; }

        public TimeSpan AverageDuration { get; private set; }

        public TimeSpan MedianDuration { get; private set; }

        public TimeSpan MinDuration { get; private set; }

        public TimeSpan MaxDuration { get; private set; }

        public ITimeSeriesTickCollection TotalJobsTicks { get; private set; }

        public ITimeSeriesTickCollection RunningJobsTicks { get; private set; }

        public IImmutableDictionary<TableauBackgroundJobType, IImmutableList<TimeSeriesTickSpan>> TotalJobsByJobType
        { get; private set; } = ImmutableDictionary<TableauBackgroundJobType, IImmutableList<TimeSeriesTickSpan>>.Empty;

        public IImmutableList<DurationRangeCount> TotalJobsOverHistogramRange { get; }

        public ITimeSeriesTickCollection GetTotalJobsByJobTypes(params TableauBackgroundJobType[] jobTypes)
        {
            if (jobTypes == null)
            {
                throw new ArgumentNullException(nameof(jobTypes));
            }

            // Reads the finalized dictionary, so calling this before Finalize, or with a type not
            // given to the constructor, throws KeyNotFoundException. The sequence is lazy and is
            // enumerated again for every tick timestamp.
            var tickSpans = jobTypes.SelectMany(jobType => TotalJobsByJobType[jobType]);

            // At each chart tick timestamp, sums the non-null values of every selected span whose
            // range contains it, and drops timestamps with no such span. Example: a type A span of
            // 3 and a type B span of 2 that both cover 10:00 give one tick of 5 at 10:00.
            var ticks = ChartRange.TickTimestamps()
                .Select(tickTimestamp => new
                {
                    Timestamp = tickTimestamp,
                    Values = tickSpans
                        .Where(tickSpan => tickSpan.Value.HasValue && tickSpan.TimeRange.Contains(tickTimestamp))
                        .Select(tickSpan => tickSpan.Value)
                })
                .Where(x => x.Values.Any())
                .Select(x => new TimeSeriesTick(x.Timestamp, x.Values.Sum()));

            // Merge together overlapping ticks, by time
            ticks = ticks
                .GroupBy(tick => tick.Time)
                .Select(group => new TimeSeriesTick(group.Key, group.Sum(tick => tick.Value)))
                .OrderBy(tick => tick.Time);

            return new TimeSeriesTickCollection(ChartRange, ticks, defaultValue: 0);
        }

        public void AddTotalJobsTick(DateTime startTime, DateTime endTime, long totalJobs)
        {
            _totalJobsTicks.Add(new TimeSeriesTickSpan(startTime, endTime, totalJobs));
        }

        public void AddRunningJobsTick(DateTime startTime, DateTime endTime, long runningJobs)
        {
            _runningJobsTicks.Add(new TimeSeriesTickSpan(startTime, endTime, runningJobs));
        }

        public void AddTotalJobsByJobTypeTick(DateTime startTime, DateTime endTime, TableauBackgroundJobType jobType, long totalJobs)
        {
            var tick = new TimeSeriesTickSpan(startTime, endTime, totalJobs);
            // Throws KeyNotFoundException if jobType was not passed to the constructor, and must
            // be called before Finalize to appear in TotalJobsByJobType.
            _totalJobsByJobType[jobType].Add(tick);
        }

        /// <summary>
        /// Call once, after all Add* calls, because it snapshots the buffered spans; timeRange
        /// here, not ChartRange, sets the range of the two tick collections.
        /// </summary>
        public void Finalize(ChartDateRange timeRange, long finishedJobs, long runningJobs, TimeSpan totalDuration, TimeSpan minDuration, TimeSpan maxDuration)
        {
            FinishedJobs = finishedJobs;
            RunningJobs = runningJobs;
            TotalDuration = totalDuration;
            MedianDuration = TimeSpan.FromMilliseconds((minDuration + maxDuration).TotalMilliseconds / 2);
            MinDuration = minDuration;
            MaxDuration = maxDuration;

            // Avoid division by zero
            if (finishedJobs > 0 && totalDuration > TimeSpan.Zero)
            {
                // Otherwise AverageDuration keeps its default of zero. Example: 10 minutes over 4
                // finished jobs gives 2.5 minutes.
                AverageDuration = TimeSpan.FromMilliseconds(totalDuration.TotalMilliseconds / finishedJobs);
            }

            // Total-job and running-job spans are turned into ticks here.
            TotalJobsTicks = TimeSeriesTickCollection.FromTickSpans(
                timeRange,
                _totalJobsTicks,
                values => values.Sum(),
                defaultValue: 0);

            RunningJobsTicks = TimeSeriesTickCollection.FromTickSpans(
                timeRange,
                _runningJobsTicks,
                values => values.Sum(),
                defaultValue: 0);

            // Copies each list into an immutable list, so later AddTotalJobsByJobTypeTick calls do
            // not change this snapshot.
            TotalJobsByJobType = _totalJobsByJobType
                .ToImmutableDictionary(x => x.Key, x => (IImmutableList<TimeSeriesTickSpan>)x.Value.ToImmutableList());
        }

        public void IncrementByHistogramRange(TimeSpanRange range, long count)
        {
            // A zero count returns before the range lookup, so an unknown range with count 0 does
            // not throw.
            if (count == 0)
            {
                return;
            }

            // Matches with the == operator of TimeSpanRange; if ranges repeat, only the first
            // bucket in lower-bound order is counted.
            var bucket = TotalJobsOverHistogramRange.FirstOrDefault(x => x.DurationRange == range);
            if (bucket == null)
            {
                throw new ArgumentException("Must match a range that was specified when this ConcurrentBackgroundJobChartDataQueryResult was constructed.", nameof(range));
            }

            bucket.Increment(count);
        }

        private readonly List<TimeSeriesTickSpan> _totalJobsTicks;
        private readonly List<TimeSeriesTickSpan> _runningJobsTicks;
        private readonly Dictionary<TableauBackgroundJobType, List<TimeSeriesTickSpan>> _totalJobsByJobType;

        /// <summary>
        /// Histogram bucket whose range is fixed and whose TotalJobs changes only through
        /// Increment, which adds the given count as it is.
        /// </summary>
        public sealed class DurationRangeCount
        {
            public DurationRangeCount(TimeSpanRange durationRange, long totalJobs = 0)
            {
                TotalJobs = totalJobs;
                DurationRange = durationRange;
            }

            public long TotalJobs { get; private set; }

            public TimeSpanRange DurationRange { get; }

            public void Increment(long count)
            {
                TotalJobs += count;
            }

            public override string ToString()
            {
                return $"{DurationRange}, Total Jobs: {TotalJobs}";
            }
        }
    }
}
