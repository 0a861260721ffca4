using System.Data.Common;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class TotalViewRequestChartDataQuery
    {
        /// <summary>
        /// One row per chart tick: the initial view loads the server health aggregation counted for the
        /// environment in that tick (a tick spans from its start up to just before the next tick).
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            var tick = _helper.FloorToTickTimestamp("A", "StartTimeUTC", "@anchor", _chartRange);
            cmd.CommandText = $@"
SELECT {tick} AS {_helper.QuoteColumn(COL_START_TIMESTAMP)},
    {tick} + @tickLength AS {_helper.QuoteColumn(COL_END_TIMESTAMP)},
    CAST(SUM({_helper.QuoteColumnWithPrefix("A", "TotalInitialLoadRequests")}) AS bigint) AS {_helper.QuoteColumn(COL_TOTAL)}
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
