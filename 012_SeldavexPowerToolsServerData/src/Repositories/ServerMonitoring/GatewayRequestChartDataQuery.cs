using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

/// <summary>
/// A query for Gateway Request performance data used in charting and dashboards.
///
/// Queries <see cref="Models.GatewayRequest"/>, grouped by the requested timestamp
/// rounded up/down to ticks in a time window.
/// </summary>
public partial class GatewayRequestChartDataQuery : IDbQuery<GatewayRequestChartDataQueryResult>
{
    private const string PARAM_START = "start";
    private const string COL_TOTAL_REQUESTS = "TotalRequests";
    private const string COL_SUM_DURATION = "SumDuration";
    private const string COL_MIN_DURATION = "MinDuration";
    private const string COL_MAX_DURATION = "MaxDuration";
    private const string COL_TICK_TIMESTAMP = "TickTimestamp";

    private readonly IQueryHelper _helper;
    private readonly int _environmentId;
    private readonly ChartDateRange _timeWindow;
    private readonly IList<TimeSpanRange> _histogramRanges;
    private readonly IList<TimeSpan> _incidentThresholds;
    private readonly GatewayRequestType _gatewayRequestType;

    /// <summary>
    /// Creates the query.
    /// </summary>
    /// <param name="helper">A query helper for a specific database platform.</param>
    /// <param name="environmentId">The environment to query</param>
    /// <param name="timeWindow">The time range to query gateway requests for.</param>
    /// <param name="histogramRanges">
    /// The duration ranges to group requests by and get the total number of requests for each group.
    /// </param>
    public GatewayRequestChartDataQuery(IQueryHelper helper, int environmentId, ChartDateRange timeWindow,
        IEnumerable<TimeSpanRange> histogramRanges, IEnumerable<TimeSpan> incidentThresholds, GatewayRequestType gatewayRequestType)
    {
        _helper = helper ?? throw new ArgumentNullException(nameof(helper));
        _environmentId = environmentId;
        _timeWindow = timeWindow;
        // Sorted ascending so column HistogramRange{i} and the matching parameters line up with
        // _histogramRanges[i] when Read reads the columns back by index.
        _histogramRanges = histogramRanges?.OrderBy(x => x).ToList() ??
                           throw new ArgumentNullException(nameof(histogramRanges));
        // Sorted descending here, while the result object sorts thresholds ascending; Read matches
        // thresholds by value rather than position, so the two orders need not agree.
        _incidentThresholds = incidentThresholds?.OrderByDescending(x => x).ToList() ??
                              throw new ArgumentNullException(nameof(incidentThresholds));
        _gatewayRequestType = gatewayRequestType;
    }

    /// <summary>
    /// Restricts query to Gateway Requests to views that were at least this "type" of view.
    /// </summary>
    public ViewRequestType? MinViewRequestType { get; set; }

    /// <summary>
    /// Restricts query to Gateway Requests to views matching this id.
    /// </summary>
    public long? TableauViewId { get; set; }
    public long? TableauWorkbookId { get; set; }
    public long? TableauSiteId { get; set; }

    /// <summary>
    /// Gets the name of the histogram ranges at the specified index.
    /// </summary>
    /// <param name="index">The index of column name.</param>
    /// <returns>The column name of the histogram range alias.</returns>
    /// <remarks>
    /// Cannot directly parameterize column names with the Npgsql provider
    /// so the approach taken is to create a uniquely named alias for each histogram category.
    /// </remarks>
    /// <example>
    ///     SELECT
    ///         count(case when r.duration > 1 then 1 end) AS "HistogramRange0",
    ///         count(case when r.duration > 2 then 2 end) AS "HistogramRange1"
    ///     FROM gatewayrequest AS r
    /// </example>
    private string HistogramRangeColumn(int index)
    {
        return $"HistogramRange{index}";
    }

    private string IncidentThresholdColumn(int index)
    {
        return $"HistogramThreshold{index}";
    }

    /// <summary>
    /// Count the number of requests by category, given the properties of the histogram.
    /// </summary>
    /// <returns>A SQL string representing count of requests in each histogram range.</returns>
    private string BuildHistogramSelect(DbCommand cmd)
    {
        List<string> countColumns = new List<string>(_histogramRanges.Count);
        for (int i = 0; i < _histogramRanges.Count; i++)
        {
            // Parameter names carry the range index so several ranges can share one command
            // without name clashes, e.g. range 2 binds @histogram2L and @histogram2U.
            string namedLowerBound = $"@histogram{i}L";
            string namedUpperBound = $"@histogram{i}U";

            string duration = "Duration";
            // The helper builds the bound comparison, so whether each bound is inclusive or
            // exclusive depends on the range's Type, not on this method.
            string rangeMatch = _helper.TimeSpanRangeMatch(duration, namedLowerBound, namedUpperBound, _histogramRanges[i].Type);

            // SUM of a 0/1 CASE counts matching rows per group; the CAST makes the column come
            // back as a 64-bit value so Read can use GetInt64.
            countColumns.Add(@"CAST(SUM((CASE WHEN " + rangeMatch +
                             " THEN 1 ELSE 0 END)) AS bigint) AS " + _helper.QuoteColumn(HistogramRangeColumn(i)));

            // Bounds are sent as milliseconds, so the Duration column is compared in milliseconds
            // too.
            cmd.AddParameter($"histogram{i}L", _histogramRanges[i].LowerBound.TotalMilliseconds);
            cmd.AddParameter($"histogram{i}U", _histogramRanges[i].UpperBound.TotalMilliseconds);
        }

        // With no ranges, nothing is appended, so the caller's SELECT list gets no trailing comma.
        if (!countColumns.Any())
        {
            return string.Empty;
        }

        // The leading comma lets the result be appended straight after the fixed aggregate
        // columns.
        return ",\n" + string.Join(",\n", countColumns);
    }

    private string BuildIncidentSelect(DbCommand cmd)
    {
        List<string> countColumns = new List<string>(_incidentThresholds.Count);
        for (int i = 0; i < _incidentThresholds.Count; i++)
        {
            string incidentParamName = $"incident{i}";

            // The comparison is strictly greater than, so a request lasting exactly the threshold
            // is not counted as an incident.
            countColumns.Add($"CAST(SUM((CASE WHEN {_helper.QuoteColumn("Duration")} > @{incidentParamName} " +
                             $"THEN 1 ELSE 0 END)) AS bigint) AS {_helper.QuoteColumn(IncidentThresholdColumn(i))}");

            cmd.AddParameter(incidentParamName, _incidentThresholds[i].TotalMilliseconds);
        }

        if (!countColumns.Any())
        {
            return string.Empty;
        }

        return ",\n" + string.Join(",\n", countColumns);
    }

    /// <inheritdoc />
    public GatewayRequestChartDataQueryResult Read(IDataReader reader)
    {
        if (reader == null) throw new ArgumentNullException(nameof(reader));

        var result = new GatewayRequestChartDataQueryResult((DateRange)_timeWindow, _histogramRanges, _incidentThresholds);

        long totalRequests = 0;
        TimeSpan totalDuration = TimeSpan.Zero;
        TimeSpan? globalMinDuration = null;
        TimeSpan? globalMaxDuration = null;

        while (reader.Read())
        {
            // Rolling total
            long tickRequests = reader.GetInt64(COL_TOTAL_REQUESTS);
            // SumDuration is the summed duration of all requests in the tick, not an average; the
            // per-tick average is derived below.
            TimeSpan tickDuration = reader.GetTimeSpanFromMilliseconds(COL_SUM_DURATION);
            totalRequests += tickRequests;
            totalDuration += tickDuration;

            TimeSpan tickMinDuration = reader.GetTimeSpanFromMilliseconds(COL_MIN_DURATION);
            // The helpers accept a null running value, so the first row starts the running min and
            // max.
            globalMinDuration = TimeSpanHelper.Min(tickMinDuration, globalMinDuration);
            TimeSpan tickMaxDuration = reader.GetTimeSpanFromMilliseconds(COL_MAX_DURATION);
            globalMaxDuration = TimeSpanHelper.Max(tickMaxDuration, globalMaxDuration);

            // Example: a tick with 4 requests and a 1000 ms sum gives a 250 ms average; a tick
            // with no requests gets zero instead of dividing by zero.
            TimeSpan tickAvgDuration = tickRequests > 0
                ? TimeSpan.FromMilliseconds(tickDuration.TotalMilliseconds / tickRequests)
                : TimeSpan.Zero;

            // Record the Range Durations over time
            DateTime startTimestamp = reader.GetDateTimeUtc(COL_TICK_TIMESTAMP);
            // Ticks with no requests are left out of the series, so the chart has gaps rather than
            // zero points.
            if (tickRequests > 0)
            {
                result.AddDurationTick(startTimestamp, tickMinDuration, tickMaxDuration, tickAvgDuration);
            }

            // Record the Histogram data
            for (int i = 0; i < _histogramRanges.Count; i++)
            {
                TimeSpanRange counterMatch = _histogramRanges[i];
                long histogramCount = reader.GetInt64(HistogramRangeColumn(i));
                // Counts add up across every tick row, so each range ends up with its total for
                // the whole window.
                result.IncrementByHistogramRange(counterMatch, histogramCount);
            }

            for (int i = 0; i < _incidentThresholds.Count; i++)
            {
                TimeSpan threshold = _incidentThresholds[i];
                long incidentCount = reader.GetInt64(IncidentThresholdColumn(i));
                result.IncrementByIncidentThreshold(threshold, incidentCount);
            }
        }

        // When the reader returns no rows, min and max are reported as zero instead of null.
        result.SetTotals(totalRequests, totalDuration, globalMinDuration ?? TimeSpan.Zero,
            globalMaxDuration ?? TimeSpan.Zero);

        return result;
    }
}
