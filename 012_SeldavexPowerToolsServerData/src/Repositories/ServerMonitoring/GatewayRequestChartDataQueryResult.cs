using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

/// <summary>
/// Represents Gateway Request data aggregated over a time window.
///
/// Result of a <see cref="GatewayRequestChartDataQuery"/>.
/// </summary>
public class GatewayRequestChartDataQueryResult
{
    private readonly TimeSpan _timeWindowSpan;
    private List<DurationsOverTimeTick> _durationsOverTime;

    public GatewayRequestChartDataQueryResult(DateRange timeWindow, IEnumerable<TimeSpanRange> histogramRanges,
        IEnumerable<TimeSpan> incidentThresholds)
    {
        if (histogramRanges == null) throw new ArgumentNullException(nameof(histogramRanges));
        if (incidentThresholds == null) throw new ArgumentNullException(nameof(incidentThresholds));

        TimeWindow = timeWindow;
        // The window length is stored once; a zero or negative window is rejected below, so later
        // code never has to handle an empty window.
        _timeWindowSpan = timeWindow.EndDate.Subtract(timeWindow.StartDate);
        if (_timeWindowSpan <= TimeSpan.Zero)
        {
            throw new ArgumentException("Time window must be greater than zero.", nameof(timeWindow));
        }

        _durationsOverTime = new List<DurationsOverTimeTick>();
        DurationsOverTime = _durationsOverTime.AsReadOnly();

        // Ranges are sorted by lower bound for display; IncrementByHistogramRange looks them up by
        // equality, not by position.
        TotalRequestsOverHistogramRange = histogramRanges.OrderBy(x => x.LowerBound)
            .Select(x => new DurationRangeCount(x))
            .ToList()
            .AsReadOnly();

        TotalRequestsByIncidentThreshold = incidentThresholds.OrderBy(x => x)
            .Select(x => new DurationThresholdCount(x))
            .ToList()
            .AsReadOnly();
    }

    public DateRange TimeWindow { get; }

    /// <summary>
    /// Total count of <see cref="Models.GatewayRequest"/> associated with this query.
    /// </summary>
    public long TotalRequests { get; private set; }

    /// <summary>
    /// Total duration of all <see cref="Models.GatewayRequest"/> associated with this query.
    /// </summary>
    public TimeSpan TotalDuration { get; private set; }

    /// <summary>
    /// Average duration of <see cref="Models.GatewayRequest"/> associated with this query.
    /// </summary>
    public TimeSpan AverageDuration { get; private set; }

    public TimeSpan MedianDuration { get; private set; }

    /// <summary>
    /// Min duration of <see cref="Models.GatewayRequest"/> associated with this query.
    /// </summary>
    public TimeSpan MinDuration { get; private set; }

    /// <summary>
    /// Max duration of <see cref="Models.GatewayRequest"/> associated with this query.
    /// </summary>
    public TimeSpan MaxDuration { get; private set; }

    /// <summary>
    /// Average duration per-tick within this query.
    ///
    /// The tick span is determined by the start and end of the time window.
    /// </summary>
    public IReadOnlyList<DurationsOverTimeTick> DurationsOverTime { get; }

    /// <summary>
    /// Given the provided list of ranges provided to this query, the total number of occurrences
    /// within that range.
    /// </summary>
    public IReadOnlyList<DurationRangeCount> TotalRequestsOverHistogramRange { get; }

    public IReadOnlyList<DurationThresholdCount> TotalRequestsByIncidentThreshold { get; }

    /// <summary>
    /// Add a new tick.
    /// </summary>
    public void AddDurationTick(DateTime startTime, TimeSpan minDuration, TimeSpan maxDuration, TimeSpan avgDuration)
    {
        _durationsOverTime.Add(new DurationsOverTimeTick(startTime, minDuration, maxDuration, avgDuration));
    }

    /// <summary>
    /// Set the total number of requests, duration, the min and the max duration of the data query result.
    /// </summary>
    public void SetTotals(long totalRequests, TimeSpan totalDuration, TimeSpan minDuration, TimeSpan maxDuration)
    {
        TotalRequests = totalRequests;
        TotalDuration = totalDuration;

        // This is the midpoint of min and max, not a true median. For example, min 100 ms and max
        // 900 ms gives 500 ms.
        MedianDuration = TimeSpan.FromMilliseconds((minDuration + maxDuration).TotalMilliseconds / 2);

        MinDuration = minDuration;
        MaxDuration = maxDuration;

        // If there are no requests or the total is zero, AverageDuration keeps its earlier value,
        // which is zero on a new instance.
        if (totalRequests > 0 && totalDuration > TimeSpan.Zero)
        {
            AverageDuration = TimeSpan.FromMilliseconds(totalDuration.TotalMilliseconds / totalRequests);
        }
    }

    /// <summary>
    /// Increment on <see cref="TimeSpanRange"/>, which must exist in the list of ranges
    /// created when this query result was instantiated.
    /// </summary>
    public void IncrementByHistogramRange(TimeSpanRange range, long count)
    {
        // Zero counts return early, so a range that is not registered only throws when it actually
        // has a nonzero count.
        if (count == 0) return;

        DurationRangeCount matchingRange =
            TotalRequestsOverHistogramRange.FirstOrDefault(x => x.DurationRange == range);

        if (matchingRange == null)
        {
            throw new ArgumentException("Must match a range that was specified when this " +
                                        nameof(GatewayRequestChartDataQueryResult) +
                                        " was constructed.", nameof(range));
        }

        matchingRange.Increment(count);
    }

    public void IncrementByIncidentThreshold(TimeSpan threshold, long count)
    {
        if (count == 0)
        {
            return;
        }

        DurationThresholdCount matchingThreshold =
            TotalRequestsByIncidentThreshold.FirstOrDefault(x => x.DurationThreshold == threshold);

        if (matchingThreshold == null)
        {
            throw new ArgumentException("Must match a threshold that was specified when this " +
                                        nameof(GatewayRequestChartDataQueryResult) +
                                        " was constructed.", nameof(threshold));
        }

        matchingThreshold.Increment(count);
    }

    /// <summary>
    /// Records durations for requests within a specific time span within the overall
    /// <see cref="GatewayRequestChartDataQueryResult.TimeWindow"/>.
    ///
    /// Instances are added using <see cref="AddDurationTick"/> and when present the <see cref="DurationsOverTimeTick.StartTimestamp"/>
    /// will be at the same time interval as the <see cref="GatewayRequestChartDataQueryResult.TimeWindow"/> (end-timestamp).
    /// </summary>
    public sealed class DurationsOverTimeTick
    {
        /// <summary>
        /// MinDuration is not set by this constructor, so it stays at its default of zero.
        /// </summary>
        public DurationsOverTimeTick(DateTime startTime)
        {
            StartTimestamp = startTime;
            MaxDuration = TimeSpan.Zero;
            AverageDuration = TimeSpan.Zero;
        }

        public DurationsOverTimeTick(DateTime startTime, TimeSpan minDuration, TimeSpan maxDuration,
            TimeSpan avgDuration)
        {
            StartTimestamp = startTime;
            MinDuration = minDuration;
            MaxDuration = maxDuration;
            AverageDuration = avgDuration;
        }

        /// <summary>
        /// First timestamp of this time span.
        /// </summary>
        public DateTime StartTimestamp { get; }

        public TimeSpan MinDuration { get; }

        /// <summary>
        /// Max duration of requests within this time slice.
        /// </summary>
        public TimeSpan MaxDuration { get; }

        /// <summary>
        /// Average duration of requests within this time slice.
        /// </summary>
        public TimeSpan AverageDuration { get; }

        public override string ToString()
        {
            return $"{StartTimestamp}, Min: {MinDuration}, Max: {MaxDuration}, Avg: {AverageDuration}";
        }
    }

    /// <summary>
    /// Represents total requests that were in a specified duration range.
    /// <see cref="DurationRange"/> must be an item in <see cref="GatewayRequestChartDataQueryResult.TotalRequestsOverHistogramRange"/>
    /// and the <see cref="TotalRequests"/> would represent the total amount of requests that were in that range.
    /// </summary>
    public sealed class DurationRangeCount
    {
        public DurationRangeCount(TimeSpanRange durationRange, long totalRequests = 0)
        {
            TotalRequests = totalRequests;
            DurationRange = durationRange;
        }

        /// <summary>
        /// The total number of requests that fell into <see cref="DurationRange"/> for any given
        /// <see cref="GatewayRequestChartDataQuery"/>.
        /// </summary>
        public long TotalRequests { get; private set; }

        /// <summary>
        /// The duration range that requests fell into.
        /// </summary>
        /// <example>FastRequests</example>
        /// <example>PassableRequests</example>
        /// <example>SlowRequests</example>
        public TimeSpanRange DurationRange { get; }

        public void Increment(long count)
        {
            TotalRequests += count;
        }

        public override string ToString()
        {
            return $"{DurationRange}, Total Requests: {TotalRequests}";
        }
    }

    /// <summary>
    /// Represents total requests that fell into a particular incident threshold range
    /// defined in <see cref="GatewayServerMonitoringSettings.IncidentThresholds"/>.
    /// </summary>
    public sealed class DurationThresholdCount
    {
        public DurationThresholdCount(TimeSpan durationThreshold, long totalRequests = 0)
        {
            TotalRequests = totalRequests;
            DurationThreshold = durationThreshold;
        }

        /// <summary>
        /// The total number of requests that fell into <see cref="DurationThreshold"/> for any given
        /// <see cref="GatewayRequestChartDataQuery"/>.
        /// </summary>
        public long TotalRequests { get; private set; }

        /// <summary>
        /// The duration threshold monitored by <see cref="GatewayRequestChartDataQuery"/>
        /// </summary>
        public TimeSpan DurationThreshold { get; }

        public void Increment(long count)
        {
            TotalRequests += count;
        }

        public override string ToString()
        {
            return $"{DurationThreshold}, Total Requests: {TotalRequests}";
        }
    }
}
