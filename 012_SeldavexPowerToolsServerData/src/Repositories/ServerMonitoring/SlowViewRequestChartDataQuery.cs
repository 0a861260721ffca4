/*
 * Turns rows of per-tick colour percentages into four chart series keyed Green, Yellow, Red and
 * Black. Read first drains the reader on the calling thread, splitting each row into four tick
 * spans that share the row's start and end timestamps. It then builds the four series at once,
 * each task working only on its own list, and gathers them in a concurrent dictionary. The chart
 * date range given to the constructor is passed to every series build.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Threading.Tasks;
    using Seldavex.PowerTools.Data;
    using Seldavex.PowerTools.Server.Common;

    /// <summary>
    /// Query to retrieve data for SLOW VIEW REQUEST chart.
    /// </summary>  
    public partial class SlowViewRequestChartDataQuery: IDbQuery<IDictionary<string, ITimeSeriesTickCollection>>
    {
        /// <summary>
        /// Stores the helper after Guard.AgainstNull has checked it; the environment id and chart
        /// range are kept as given.
        /// </summary>
        public SlowViewRequestChartDataQuery(
            IQueryHelper helper,
            int environmentId,
            ChartDateRange chartRange)
        {
            _helper = Guard.AgainstNull(helper, nameof(helper));
            _environmentId = environmentId;
            _chartRange = chartRange;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null reader, reads the reader to the end, and returns
        /// a dictionary holding one entry per colour.
        /// </summary>
        public IDictionary<string, ITimeSeriesTickCollection> Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException (nameof (reader));
            }

            // One list per colour; the four lists stay the same length because every row adds
            // exactly one span to each.
            List<TimeSeriesTickSpan> GreenTickSpans = new List<TimeSeriesTickSpan> ();
            List<TimeSeriesTickSpan> YellowTickSpans = new List<TimeSeriesTickSpan> ();
            List<TimeSeriesTickSpan> RedTickSpans = new List<TimeSeriesTickSpan> ();
            List<TimeSeriesTickSpan> BlackTickSpans = new List<TimeSeriesTickSpan> ();

            // Example: a row from 10:00 to 10:05 with PercentGreen 80 and PercentRed 5 adds a
            // Green span (10:00, 10:05, 80) and a Red span (10:00, 10:05, 5).
            while (reader.Read ())
            {
                var correctedTimestampStart = reader.GetDateTimeUtc (COL_START_TIMESTAMP);
                var correctedTimestampEnd = reader.GetDateTimeUtc (COL_END_TIMESTAMP);
                var tickspanGreenValue = new TimeSeriesTickSpan (correctedTimestampStart,
                                    correctedTimestampEnd,
                                    reader.GetDecimal (COL_TOTAL_GREEN));
                GreenTickSpans.Add (tickspanGreenValue);

                var tickspanYellowValue = new TimeSeriesTickSpan (correctedTimestampStart,
                                    correctedTimestampEnd,
                                    reader.GetDecimal (COL_TOTAL_YELLOW));
                YellowTickSpans.Add (tickspanYellowValue);

                var tickspanRedValue = new TimeSeriesTickSpan (correctedTimestampStart,
                                    correctedTimestampEnd,
                                    reader.GetDecimal (COL_TOTAL_RED));
                RedTickSpans.Add (tickspanRedValue);

                var tickspanBlackValue = new TimeSeriesTickSpan (correctedTimestampStart,
                                    correctedTimestampEnd,
                                    reader.GetDecimal (COL_TOTAL_BLACK));
                BlackTickSpans.Add (tickspanBlackValue);
            }

            // A concurrent dictionary is used because four tasks add to it at the same time; the
            // four keys differ, so no TryAdd is turned away.
            var ret = new ConcurrentDictionary<string, ITimeSeriesTickCollection> ();

            // Each task averages the values through the given delegate, passes default(decimal),
            // which is 0, as the last argument, and reads only its own list, so the lists are
            // never shared between threads.
            var parallelTasks = new List<Task>()
            {
                Task.Run(() => ret.TryAdd("Green", TimeSeriesTickCollection.FromTickSpans(
                                        _chartRange,
                                        GreenTickSpans,
                                        values => values.Average(),
                                        default(decimal)))),

                Task.Run(() => ret.TryAdd("Yellow", TimeSeriesTickCollection.FromTickSpans(
                                        _chartRange,
                                        YellowTickSpans,
                                        values => values.Average(),
                                        default(decimal)))),

                Task.Run(() => ret.TryAdd("Red", TimeSeriesTickCollection.FromTickSpans(
                                        _chartRange,
                                        RedTickSpans,
                                        values => values.Average(),
                                        default(decimal)))),

                Task.Run(() => ret.TryAdd("Black", TimeSeriesTickCollection.FromTickSpans(
                                        _chartRange,
                                        BlackTickSpans,
                                        values => values.Average(),
                                        default(decimal))))
            };

            // Blocks until every series is built, so the dictionary is complete when it is
            // returned; if any task throws, WaitAll raises an AggregateException.
            Task.WaitAll(parallelTasks.ToArray());

            return ret;
        }

        private readonly IQueryHelper _helper;
        private readonly int _environmentId;
        private readonly ChartDateRange _chartRange;

        /// <summary>
        /// Column names Read looks up in the result set; the four percentage columns are read with
        /// GetDecimal.
        /// </summary>
        private const string COL_START_TIMESTAMP = "StartTickTimestamp";
        private const string COL_END_TIMESTAMP = "EndTickTimestamp";
        private const string COL_TOTAL_GREEN = "PercentGreen";
        private const string COL_TOTAL_YELLOW = "PercentYellow";
        private const string COL_TOTAL_RED = "PercentRed";
        private const string COL_TOTAL_BLACK = "PercentBlack";
    }
}
