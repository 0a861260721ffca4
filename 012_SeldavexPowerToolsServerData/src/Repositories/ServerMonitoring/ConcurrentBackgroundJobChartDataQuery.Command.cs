using System;
using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class ConcurrentBackgroundJobChartDataQuery
    {
        /// <summary>
        /// One row per chart tick of the window: the environment's jobs that finished in the tick (with their
        /// durations, in milliseconds, and histogram counts) and those still running at its end, and the
        /// jobs of each type among both.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            var job = (string column) => _helper.QuoteColumnWithPrefix("J", column);
            var finished = $"COALESCE({job("EndTimestampUtc")} >= tk.tick AND {job("EndTimestampUtc")} < tk.tick + @tickInterval, false)";
            cmd.CommandText = $@"
WITH ticks AS (
    SELECT generate_series(@anchor, @end, @tickInterval) AS tick
),
jobs AS (
    SELECT tk.tick,
        {job("Type")} AS {_helper.QuoteColumn("Type")},
        {finished} AS finished,
        CASE WHEN {finished} THEN {job("Duration")} END AS {_helper.QuoteColumn("Duration")}
    FROM ticks tk
    JOIN {_helper.QuoteTable("TableauBackgroundJob")} J
      ON {job("EnvironmentId")} = @environmentId
     AND {job("StartTimestampUtc")} < tk.tick + @tickInterval
     AND ({job("EndTimestampUtc")} IS NULL OR {job("EndTimestampUtc")} >= tk.tick)
)
SELECT tick AS {_helper.QuoteColumn(COL_START_TIMESTAMP)},
    tick + @tickInterval - interval '1 millisecond' AS {_helper.QuoteColumn(COL_END_TIMESTAMP)},
    CAST(SUM(CASE WHEN finished THEN 1 ELSE 0 END) AS bigint) AS {_helper.QuoteColumn(COL_FINISHED_JOBS)},
    CAST(SUM(CASE WHEN finished THEN 0 ELSE 1 END) AS bigint) AS {_helper.QuoteColumn(COL_RUNNING_JOBS)},
    COALESCE(SUM({_helper.QuoteColumn("Duration")}), 0) AS {_helper.QuoteColumn(COL_SUM_DURATION)},
    COALESCE(MIN({_helper.QuoteColumn("Duration")}), 0) AS {_helper.QuoteColumn(COL_MIN_DURATION)},
    COALESCE(MAX({_helper.QuoteColumn("Duration")}), 0) AS {_helper.QuoteColumn(COL_MAX_DURATION)}
    {BuildHistogramSelect(cmd)}
    {BuildCountByJobTypeSelect()}
FROM jobs
GROUP BY tick
ORDER BY tick";

            cmd.AddParameter("environmentId", _environmentId);
            cmd.AddParameter("anchor", _timeWindow.TickTimestamps().DefaultIfEmpty(_timeWindow.StartDate).First());
            cmd.AddParameter("end", _timeWindow.EndDate);
            cmd.AddParameter("tickInterval", _timeWindow.TickInterval);
        }
    }
}
