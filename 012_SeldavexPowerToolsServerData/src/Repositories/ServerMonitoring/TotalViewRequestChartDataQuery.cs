/*
 * Turns the rows of a total view-request chart query into a time series for the given chart date
 * range. Each row supplies a tick's start and end timestamps and its Total count. The collected
 * ticks are passed to TimeSeriesTickCollection.FromTickSpans with the chart range and a sum as the
 * aggregation of values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class TotalViewRequestChartDataQuery : IDbQuery<ITimeSeriesTickCollection>
    {
        /// <summary>
        /// Column names that Read looks up in each result row.
        /// </summary>
        private const string COL_START_TIMESTAMP = "StartTickTimestamp";
        private const string COL_END_TIMESTAMP = "EndTickTimestamp";
        private const string COL_TOTAL = "Total";
        
        private readonly IQueryHelper _helper;
        private readonly int _environmentId;
        private readonly ChartDateRange _chartRange;
        
        public TotalViewRequestChartDataQuery(IQueryHelper helper, int environmentId, ChartDateRange chartRange)
        {
            // A null helper throws at construction, and a null reader throws in Read.
            _helper = helper ?? throw new ArgumentNullException(nameof(helper));
            _environmentId = environmentId;
            _chartRange = chartRange;
        }

        public ITimeSeriesTickCollection Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var ticks = new List<TimeSeriesTickSpan>();
            while (reader.Read())
            {
                var timestamp = reader.GetDateTimeUtc(COL_START_TIMESTAMP);
                var endTimestamp = reader.GetDateTimeUtc(COL_END_TIMESTAMP);
                // Total is read as a 64-bit integer and cast to decimal for the tick value.
                var tick = new TimeSeriesTickSpan(timestamp, endTimestamp, (decimal)reader.GetInt64(COL_TOTAL));
                ticks.Add(tick);
            }
            return TimeSeriesTickCollection.FromTickSpans(_chartRange, ticks,
                values => values.Sum());
        }
    }
}
