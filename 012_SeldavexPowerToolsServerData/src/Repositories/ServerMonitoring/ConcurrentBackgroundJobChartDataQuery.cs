/*
 * Builds chart data for concurrent background jobs in one environment over a time window. The
 * result combines per-tick job totals, running-job counts, counts per job type, duration
 * statistics and a duration histogram. BuildHistogramSelect and BuildCountByJobTypeSelect generate
 * the extra aggregate SELECT columns, and the histogram builder also binds its parameters. Read
 * walks the rows, one per tick, accumulating totals and feeding
 * ConcurrentBackgroundJobChartDataQueryResult. The histogram ranges are sorted once in the
 * constructor, so a range's index means the same thing in the generated SQL and in Read.
 */
using System.Collections.Immutable;
using System.Data;
using System.Data.Common;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class ConcurrentBackgroundJobChartDataQuery : IDbQuery<ConcurrentBackgroundJobChartDataQueryResult>
    {
        /// <summary>
        /// Column aliases that Read expects in each tick row.
        /// </summary>
        private const string COL_START_TIMESTAMP = "StartTickTimestamp";
        private const string COL_END_TIMESTAMP = "EndTickTimestamp";
        private const string COL_FINISHED_JOBS = "TotalFinishedJobs";
        private const string COL_RUNNING_JOBS = "TotalRunningJobs";
        private const string COL_SUM_DURATION = "SumDuration";
        private const string COL_MIN_DURATION = "MinDuration";
        private const string COL_MAX_DURATION = "MaxDuration";

        /// <summary>
        /// Every value of TableauBackgroundJobType, in enum order; this fixes the per-type columns
        /// in the SQL and the types Read looks for.
        /// </summary>
        private static readonly ImmutableArray<TableauBackgroundJobType> JOB_TYPES = Enum.GetValues(typeof(TableauBackgroundJobType)).Cast<TableauBackgroundJobType>().ToImmutableArray();
        private readonly IQueryHelper _helper;
        private readonly ILogger _logger;
        private readonly IMetricsLogger _metricsLogger;

        private readonly int _environmentId;
        private readonly ChartDateRange _timeWindow;
        private readonly IList<TimeSpanRange> _histogramRanges;
        private readonly IDictionary<DateTime, long> _runningJobCountByTimestamp;

        public ConcurrentBackgroundJobChartDataQuery(IQueryHelper helper, ILogger logger, IMetricsLogger metricsLogger, int environmentId, ChartDateRange timeWindow, IEnumerable<TimeSpanRange> histogramRanges)
        {
            if (histogramRanges == null)
            {
                throw new ArgumentNullException(nameof(histogramRanges));
            }

            _helper = helper ?? throw new ArgumentNullException(nameof(helper));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
            _environmentId = environmentId;
            _timeWindow = timeWindow;
            _histogramRanges = histogramRanges.OrderBy(x => x).ToList();

            _runningJobCountByTimestamp = new Dictionary<DateTime, long>();
        }

        private string HistogramRangeColumn(int index) => $"HistogramRange{index}";
        /// <summary>
        /// Uses the enum's numeric value; a type whose value is 3 gives "TotalJobsOfType3".
        /// </summary>
        private string CountByJobTypeColumn(TableauBackgroundJobType jobType) => "TotalJobsOfType" + jobType.ToString("d");
    
        private string BuildHistogramSelect(DbCommand cmd)
        {
            var lines = new List<string>(this._histogramRanges.Count);
            for (var i = 0; i < this._histogramRanges.Count; i++)
            {
                var histogramRange = this._histogramRanges[i];
                // Duration > 0 leaves zero and null durations out of every bucket; the bound
                // comparison style comes from the range's Type.
                var histogramRangeMatch = $"{this._helper.QuoteColumn("Duration")} > 0 AND {this._helper.TimeSpanRangeMatch("Duration", $"@histogram{i}L", $"@histogram{i}U", histogramRange.Type)}";
            
                lines.Add($"CAST(SUM((CASE WHEN {histogramRangeMatch} THEN 1 ELSE 0 END)) AS bigint) AS {this._helper.QuoteColumn(HistogramRangeColumn(i))}");
                cmd.AddParameter($"histogram{i}L", histogramRange.LowerBound.TotalMilliseconds);
                cmd.AddParameter($"histogram{i}U", histogramRange.UpperBound.TotalMilliseconds);
            }

            if (!lines.Any())
            {
                return "";
            }

            // Each fragment begins with ",\n" so it can be appended directly after an existing
            // select column; with no ranges, nothing is appended.
            return ",\n" + string.Join(",\n", lines);
        }

        private string BuildCountByJobTypeSelect()
        {
            var lines = new string[JOB_TYPES.Length];
            for (var i = 0; i < lines.Length; i++)
            {
                var jobType = JOB_TYPES[i];

                // Counts rows per type by comparing Type with the numeric enum literal inlined in
                // the SQL, not bound as a parameter.
                lines[i] = $"CAST(SUM((CASE {this._helper.QuoteColumn("Type")} WHEN {jobType.ToString("d")} THEN 1 ELSE 0 END)) AS bigint) AS {this._helper.QuoteColumn(CountByJobTypeColumn(jobType))}";
            }

            if (!lines.Any())
            {
                return "";
            }

            return ",\n" + string.Join(",\n", lines);
        }

        /// <summary>
        /// Creates the result with the same window, sorted ranges and job types, then folds each
        /// row into it and into running sums, finishing with Finalize.
        /// </summary>
        public ConcurrentBackgroundJobChartDataQueryResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var result = new ConcurrentBackgroundJobChartDataQueryResult(this._timeWindow, this._histogramRanges, JOB_TYPES);

            var sumFinishedJobs = 0L;
            var sumRunningJobs = 0L;
            var sumDuration = TimeSpan.Zero;
            // Null until a row with finished jobs supplies a duration, so an empty read does not
            // report a false minimum or maximum.
            var minDuration = (TimeSpan?)null;
            var maxDuration = (TimeSpan?)null;

            while (reader.Read())
            {
                var startTimestamp = reader.GetDateTimeUtc(COL_START_TIMESTAMP);
                // A null end marks a tick still open, and it is closed at the current clock time.
                var endTimestamp = reader.GetNullableDateTimeUtc(COL_END_TIMESTAMP) ?? Clock.Default.UtcNow;

                try
                {
                    var finishedJobs = reader.GetInt64(COL_FINISHED_JOBS);
                    var runningJobs = reader.GetInt64(COL_RUNNING_JOBS);

                    sumFinishedJobs += finishedJobs;
                    sumRunningJobs += runningJobs;

                    // Duration and histogram columns are read only for ticks with finished jobs.
                    if (finishedJobs > 0)
                    {
                        sumDuration += reader.GetTimeSpanFromMilliseconds(COL_SUM_DURATION);
                                            
                        var minDurationForTick = reader.GetTimeSpanFromMilliseconds(COL_MIN_DURATION);
                        minDuration = TimeSpanHelper.Min(minDurationForTick, minDuration);

                        var maxDurationForTick = reader.GetTimeSpanFromMilliseconds(COL_MAX_DURATION);
                        maxDuration = TimeSpanHelper.Max(maxDurationForTick, maxDuration);

                        for (var i = 0; i < this._histogramRanges.Count; i++)
                        {
                            var histogramRange = this._histogramRanges[i];

                            var count = reader.GetInt64(HistogramRangeColumn(i));
                            result.IncrementByHistogramRange(histogramRange, count);
                        }
                    }

                    // Ticks with no jobs add no points to the total or running series.
                    if (finishedJobs > 0 || runningJobs > 0)
                    {
                        result.AddTotalJobsTick(startTimestamp, endTimestamp, finishedJobs + runningJobs);
                    }

                    if (runningJobs > 0)
                    {
                        result.AddRunningJobsTick(startTimestamp, endTimestamp, runningJobs);
                    }

                    foreach (var jobType in JOB_TYPES)
                    {
                        var totalForType = reader.GetInt64(CountByJobTypeColumn(jobType));
                        if (totalForType > 0)
                        {
                            result.AddTotalJobsByJobTypeTick(startTimestamp, endTimestamp, jobType, totalForType);
                        }
                    }

                }
                catch (Exception e)
                {
                    // A failing row is logged with its tick bounds and skipped, and reading
                    // continues. Any counts added to the sums before the failure stay there.
                    this._logger.LogError(e, $"Error in {nameof(ConcurrentBackgroundJobChartDataQuery)}, Start Time: {startTimestamp}, End Time: {endTimestamp}");
                    DebugHelper.Break();
                }
                
            }

            // Missing minimum or maximum durations become TimeSpan.Zero when no row had finished
            // jobs.
            result.Finalize(this._timeWindow, sumFinishedJobs, sumRunningJobs, sumDuration, minDuration ?? TimeSpan.Zero, maxDuration ?? TimeSpan.Zero);
            return result;
        }

    }
}
