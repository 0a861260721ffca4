using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class PerformanceValueChartDataQuery
    {
        /// <summary>
        /// Values of the performance type in the window, rounded to chart ticks and averaged per tick: per
        /// server of the environment, or, for one server, per hardware item (CPU core or network adapter).
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            var processClauses = SetupProcessClauses();
            if (_serverId.HasValue)
            {
                SetupServerQuery(cmd, processClauses);
            }
            else
            {
                SetupEnvironmentQuery(cmd, processClauses);
            }

            cmd.AddParameter(PARAM_START, _timeWindow.StartDate);
            cmd.AddParameter(PARAM_END, _timeWindow.EndDate);
            cmd.AddParameter(PARAM_PERFORMANCE_TYPE, (int)_performanceValueType);
            cmd.AddParameter("anchor", _timeWindow.TickTimestamps().DefaultIfEmpty(_timeWindow.StartDate).First());
        }

        private void SetupServerQuery(DbCommand cmd, string processClauses)
        {
            cmd.CommandText = $@"
;WITH {_helper.QuoteTable(TABLE_VALUES)} (
    {_helper.QuotedColumnList("TimestampUtc", COL_VALUE, COL_PERCENTAGE, "ServerId", "HardwareIndex", COL_PROCESS_TYPE)}
)
AS (
    SELECT
        {_helper.RoundToTickTimestamp("V", "TimestampUtc", "@anchor", _timeWindow)} AS {_helper.QuoteColumn("TimestampUtc")},
        {_helper.QuoteColumnWithPrefix("V", COL_VALUE)},
        {_helper.QuoteColumnWithPrefix("V", COL_PERCENTAGE)},
        {_helper.QuoteColumnWithPrefix("V", "ServerId")},
        COALESCE({_helper.QuoteColumnWithPrefix("V", "CpuCoreNumber")}, {_helper.QuoteColumnWithPrefix("V", "ServerNetworkAdapterId")}),
        {_helper.QuoteColumnWithPrefix("P", "Type")}
    FROM {_helper.QuoteTable("PerformanceValue")} V
    LEFT OUTER JOIN {_helper.QuoteTable("TableauProcess")} P ON {_helper.QuoteColumnWithPrefix("V", "TableauProcessId")} = {_helper.QuoteColumnWithPrefix("P", "Id")}
    WHERE {_helper.QuoteColumnWithPrefix("V", "Type")} = @{PARAM_PERFORMANCE_TYPE}
    {processClauses}
    AND {_helper.QuoteColumnWithPrefix("V", "ServerId")} = @{PARAM_SERVER_ID}
    AND {_helper.QuoteColumnWithPrefix("V", "TimestampUtc")} >= @{PARAM_START}
    AND {_helper.QuoteColumnWithPrefix("V", "TimestampUtc")} <= @{PARAM_END}
)

SELECT
    {_helper.QuoteColumn("TimestampUtc")},
    AVG({_helper.QuoteColumn(COL_VALUE)}) AS {_helper.QuoteColumn(COL_VALUE)},
    AVG({_helper.QuoteColumn(COL_PERCENTAGE)}) AS {_helper.QuoteColumn(COL_PERCENTAGE)},
    {_helper.QuoteColumn("ServerId")},
    {_helper.QuoteColumn("HardwareIndex")}
    {BuildProcessTypeSelectAverage()}
FROM {_helper.QuoteTable(TABLE_VALUES)}
WHERE ({_helper.QuoteColumn(COL_VALUE)} IS NOT NULL OR {_helper.QuoteColumn(COL_PERCENTAGE)} IS NOT NULL)
AND {_helper.QuoteColumn("TimestampUtc")} >= @{PARAM_START}
AND {_helper.QuoteColumn("TimestampUtc")} <= @{PARAM_END}
GROUP BY {_helper.QuotedColumnList("TimestampUtc", "ServerId", "HardwareIndex")}
ORDER BY {_helper.QuotedColumnList("TimestampUtc", "ServerId", "HardwareIndex")}
";

            cmd.AddParameter(PARAM_SERVER_ID, _serverId);
        }
    }
}
