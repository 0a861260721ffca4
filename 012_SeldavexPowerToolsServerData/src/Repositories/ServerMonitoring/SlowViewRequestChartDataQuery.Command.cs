namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    using System.Data.Common;
    using Seldavex.PowerTools.Data;

    public partial class SlowViewRequestChartDataQuery
    {
        /// <summary>
        /// One row per chart tick: the share (in percent) of the environment's initial view loads in
        /// that tick that the server health aggregation counted as green, yellow, red and black.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            var tick = _helper.FloorToTickTimestamp("A", "StartTimeUTC", "@anchor", _chartRange);
            string Percent(string column) =>
                $"COALESCE(100.0 * SUM({_helper.QuoteColumnWithPrefix("A", column)}) / NULLIF(SUM({_helper.QuoteColumnWithPrefix("A", "TotalInitialLoadRequests")}), 0), 0)";
            cmd.CommandText = $@"
SELECT {tick} AS {_helper.QuoteColumn(COL_START_TIMESTAMP)},
    {tick} + @tickLength AS {_helper.QuoteColumn(COL_END_TIMESTAMP)},
    {Percent("TotalGreenInitialLoadRequests")} AS {_helper.QuoteColumn(COL_TOTAL_GREEN)},
    {Percent("TotalYellowInitialLoadRequests")} AS {_helper.QuoteColumn(COL_TOTAL_YELLOW)},
    {Percent("TotalRedInitialLoadRequests")} AS {_helper.QuoteColumn(COL_TOTAL_RED)},
    {Percent("TotalBlackInitialLoadRequests")} AS {_helper.QuoteColumn(COL_TOTAL_BLACK)}
FROM {_helper.QuoteTable("ServerHealthAggregation")} A
WHERE {_helper.QuoteColumnWithPrefix("A", "ServerEnvironmentId")} = @environmentId
  AND {_helper.QuoteColumnWithPrefix("A", "StartTimeUTC")} >= @start
  AND {_helper.QuoteColumnWithPrefix("A", "StartTimeUTC")} <= @end
GROUP BY 1, 2
ORDER BY 1";

            cmd.AddParameter("environmentId", _environmentId);
            cmd.AddParameter("start", _chartRange.StartDate);
            cmd.AddParameter("end", _chartRange.EndDate);
            cmd.AddParameter("anchor", System.Linq.Enumerable.First(System.Linq.Enumerable.DefaultIfEmpty(_chartRange.TickTimestamps(), _chartRange.StartDate)));
            cmd.AddParameter("tickLength", _chartRange.TickInterval - System.TimeSpan.FromMilliseconds(1));
        }
    }
}
