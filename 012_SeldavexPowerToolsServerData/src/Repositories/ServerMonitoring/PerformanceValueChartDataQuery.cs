/*
 * Builds the SQL for an environment-wide performance chart and turns its rows into a
 * PerformanceValueChartDataQueryResult. The command snaps PerformanceValue rows to time ticks,
 * averages them per tick and server, and for each entry in ProcessTypes pivots in an extra
 * averaged value and percentage column, so ProcessTypes must hold the same set when the SQL is
 * built and when Read runs. Read feeds every scalar value into range statistics, picks a unit
 * scaler from them, then scales, rounds and finalizes the result. Percentages are rounded as they
 * are read, and one that overflows decimal becomes null instead of failing the read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class PerformanceValueChartDataQuery : IDbQuery<PerformanceValueChartDataQueryResult>
    {
        /// <summary>
        /// Starts empty and, having no setter, is filled through the set itself; while it is empty
        /// only values not tied to any process are selected.
        /// </summary>
        public ISet<TableauProcessType> ProcessTypes { get; }
        private const string PARAM_START = "start";
        private const string PARAM_END = "end";
        private const string PARAM_PERFORMANCE_TYPE = "performanceValueType";
        private const string PARAM_SERVER_ID = "serverId";
        private const string PARAM_ENVIRONMENT_ID = "environmentId";
        private const string TABLE_VALUES = "values";
        private const string COL_VALUE = "ScalarValue";
        private const string COL_PERCENTAGE = "Percentage";
        private const string COL_PROCESS_TYPE = "ProcessType";

        private readonly IQueryHelper _helper;
        private readonly int? _environmentId;
        private readonly int? _serverId;
        private readonly ChartDateRange _timeWindow;
        private readonly PerformanceValueType _performanceValueType;
        private readonly int? _processId;
        private readonly ScalarValueScalerFactory _scalerFactory;
        /// <summary>
        /// Number of decimal places handed to Math.Round, so it must lie between 0 and 28 or
        /// ReadPercentage throws on the first non-null percentage.
        /// </summary>
        private readonly int _rounding;
        private readonly ILogger _logger;

        public PerformanceValueChartDataQuery(
            IQueryHelper helper,
            int? environmentId,
            int? serverId,
            ChartDateRange timeWindow,
            PerformanceValueType performanceValueType,
            ScalarValueScalerFactory scalerFactory,
            int rounding,
            int? processId,
            ILogger logger = null
        )
        {
            // Either id alone passes this check; the constructor rejects only the case where both
            // are null.
            if( environmentId == null && serverId == null)
            {
                throw new ArgumentException("Must provide either an environmentId or serverId. Both were null.");
            }

            this._helper = helper ?? throw new ArgumentNullException(nameof(helper));
            this._serverId = serverId;
            _environmentId = environmentId;
            _timeWindow = timeWindow;
            this._performanceValueType = performanceValueType;
            _scalerFactory = scalerFactory;
            _rounding = rounding;
            _processId = processId;
            ProcessTypes = new HashSet<TableauProcessType>();
            _logger = logger;
        }

        /// <summary>
        /// For a process type whose integer value is 3 these give ScalarValueOfProcessType3 and
        /// PercentageOfProcessType3, the aliases written by BuildProcessTypeSelectAverage and
        /// looked up by Read.
        /// </summary>
        private string ValueByProcessTypeColumn(TableauProcessType processType) => $"{COL_VALUE}OfProcessType{(int)processType}";
        private string PercentageByProcessTypeColumn(TableauProcessType processType) => $"{COL_PERCENTAGE}OfProcessType{(int)processType}";

        private string BuildProcessTypeSelectAverage()
        {
            // Two columns per process type: AVG over a CASE that keeps a row's value only when its
            // ProcessType matches, so rows of other types turn into NULL, which AVG ignores,
            // giving one pivoted average per type within each tick-and-server group.
            var cols = new List<string>(ProcessTypes.Count);
            foreach(var processType in ProcessTypes)
            {
                cols.Add(
                    $"AVG(CASE { _helper.QuoteColumn(COL_PROCESS_TYPE) } WHEN {(int)processType}\r\nTHEN { _helper.QuoteColumn(COL_VALUE) } ELSE NULL END)" +
                    $"\r\nAS { _helper.QuoteColumn(ValueByProcessTypeColumn(processType)) }\r\n"
                );

                cols.Add(
                    $"AVG(CASE { _helper.QuoteColumn(COL_PROCESS_TYPE) } WHEN {(int)processType}\r\nTHEN { _helper.QuoteColumn(COL_PERCENTAGE) } ELSE NULL END)" +
                    $"\r\nAS { _helper.QuoteColumn(PercentageByProcessTypeColumn(processType)) }\r\n"
                );
            }

            // With no process types the fragment is empty, so the SELECT list ends at
            // HardwareIndex; otherwise the leading comma joins the pivot columns onto it. Set
            // order does not matter, because Read fetches these columns by name.
            if( !cols.Any() )
            {
                return "";
            }

            return ",\n" + string.Join(",\n", cols);
        }

        private string SetupProcessClauses()
        {
            string processClause = string.Empty;
            // With process types, P.Type must equal one of them, e.g. types 1 and 2 give AND
            // (P.Type = 1 OR P.Type = 2). Because TableauProcess is left-joined, rows with no
            // process have a NULL type and drop out here.
            if( ProcessTypes.Any() )
            {
                processClause = "AND (" + 
                    string.Join(
                        " OR ", 
                        ProcessTypes.Select( 
                            processType => $"{ _helper.QuoteColumnWithPrefix("P", "Type") } = {(int)processType}")
                        ) +
                    ")";
            }
            else
            {
                // With no process types, only rows not linked to any process are kept.
                processClause = "AND " + _helper.QuoteColumnWithPrefix("V", "TableauProcessId") + " IS NULL";
            }

            // A process id narrows the rows to that one process; the int is written directly into
            // the SQL text rather than bound as a parameter.
            string processIdClause = !_processId.HasValue
                ? string.Empty
                : $"AND {_helper.QuoteColumnWithPrefix("V", "TableauProcessId")} = {_processId}";

            return $"\r\n{processClause}\r\n{processIdClause}\r\n";
        }

        private void SetupEnvironmentQuery(DbCommand cmd, string processClauses)
        {
            // The CTE rounds each timestamp to a tick via RoundToTickTimestamp and @anchor, and
            // keeps only rows with no CPU core and no network adapter, from servers in the
            // environment that are not pending deletion. The outer query drops rows where both
            // value and percentage are null, averages per tick and server, and emits a constant
            // NULL HardwareIndex so Read finds that column.
            cmd.CommandText = $@"
;WITH {_helper.QuoteTable(TABLE_VALUES)} (
    {_helper.QuotedColumnList("TimestampUtc", COL_VALUE, COL_PERCENTAGE, "ServerId", COL_PROCESS_TYPE)}
)
AS (
    SELECT
        {_helper.RoundToTickTimestamp("V", "TimestampUtc", "@anchor", _timeWindow)} AS {_helper.QuoteColumn("TimestampUtc")},
        {_helper.QuoteColumnWithPrefix("V", COL_VALUE)},
        {_helper.QuoteColumnWithPrefix("V", COL_PERCENTAGE)},
        {_helper.QuoteColumnWithPrefix("V", "ServerId")},
        {_helper.QuoteColumnWithPrefix("P", "Type")}
    FROM {_helper.QuoteTable("PerformanceValue")} V
    JOIN {_helper.QuoteTable("Server")} S ON {_helper.QuoteColumnWithPrefix("V", "ServerId")} = {_helper.QuoteColumnWithPrefix("S", "Id")}
    LEFT OUTER JOIN {_helper.QuoteTable("TableauProcess")} P ON {_helper.QuoteColumnWithPrefix("V", "TableauProcessId")} = {_helper.QuoteColumnWithPrefix("P", "Id")}
    WHERE {_helper.QuoteColumnWithPrefix("V", "Type")} = @{PARAM_PERFORMANCE_TYPE}
    {processClauses}
    AND {_helper.QuoteColumnWithPrefix("V", "CpuCoreNumber")} IS NULL
    AND {_helper.QuoteColumnWithPrefix("V", "ServerNetworkAdapterId")} IS NULL
    AND {_helper.QuoteColumnWithPrefix("S", "ServerEnvironmentId")} = @{PARAM_ENVIRONMENT_ID}
    AND {_helper.QuoteColumnWithPrefix("V", "TimestampUtc")} >= @{PARAM_START}
    AND {_helper.QuoteColumnWithPrefix("V", "TimestampUtc")} <= @{PARAM_END}
    AND {_helper.QuoteColumnWithPrefix("S", "PendingDeletion")} = {_helper.False()}
)

SELECT
    {_helper.QuoteColumn("TimestampUtc")},
    AVG({_helper.QuoteColumn(COL_VALUE)}) AS {_helper.QuoteColumn(COL_VALUE)},
    AVG({_helper.QuoteColumn(COL_PERCENTAGE)}) AS {_helper.QuoteColumn(COL_PERCENTAGE)},
    {_helper.QuoteColumn("ServerId")},
    NULL AS {_helper.QuoteColumn("HardwareIndex")}
    {BuildProcessTypeSelectAverage()}
FROM {_helper.QuoteTable(TABLE_VALUES)}
WHERE ({_helper.QuoteColumn(COL_VALUE)} IS NOT NULL OR {_helper.QuoteColumn(COL_PERCENTAGE)} IS NOT NULL)
-- filter again in case we rounded out of the date range
AND {_helper.QuoteColumn("TimestampUtc")} >= @{PARAM_START}
AND {_helper.QuoteColumn("TimestampUtc")} <= @{PARAM_END}
GROUP BY {_helper.QuotedColumnList("TimestampUtc", "ServerId")}
ORDER BY {_helper.QuotedColumnList("TimestampUtc", "ServerId")}
";

            // Only the environment id is bound here; @start, @end, @performanceValueType and
            // @anchor are also used by the text and must be bound on cmd before it runs.
            cmd.AddParameter(PARAM_ENVIRONMENT_ID, _environmentId);
        }

        public PerformanceValueChartDataQueryResult Read(IDataReader reader)
        {
            // A null reader is rejected before any result is created.
            if( reader == null )
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var result = new PerformanceValueChartDataQueryResult((DateRange)_timeWindow, ProcessTypes);

            var valueStatsBuilder = new ScalarValueRangeStatsBuilder();

            while( reader.Read() )
            {
                var time = reader.GetDateTimeUtc("TimestampUtc");
                var value = reader.GetNullableDecimal(COL_VALUE);
                
                // Every scalar value, per-type ones included, feeds the statistics that choose the
                // scaler; percentages are never added to them.
                valueStatsBuilder.ObserveValue(value);

                var percentage = ReadPercentage(reader, COL_PERCENTAGE);
                var serverId = reader.GetNullableInt32("ServerId");
                var hardwareIndex = reader.GetNullableInt32("HardwareIndex");

                result.AddValueTick(
                    time,
                    value,
                    percentage,
                    serverId,
                    hardwareIndex);

                // Each row adds one per-type tick for every process type, so a set of three types
                // yields three per-type ticks next to the main tick of that row.
                foreach(var processType in ProcessTypes)
                {
                    decimal? processTypeValue = reader.GetNullableDecimal(ValueByProcessTypeColumn(processType));
                    valueStatsBuilder.ObserveValue(processTypeValue);
                    
                    decimal? processTypePercentage = ReadPercentage(reader, PercentageByProcessTypeColumn(processType));

                    result.AddValuesOverTimeByProcessTypeTick(
                        time,
                        processTypeValue,
                        processTypePercentage,
                        serverId,
                        hardwareIndex,
                        processType
                    );
                }
            }

            var valuesStats = valueStatsBuilder.BuildStats();

            // If there is no factory, or it returns null, an IdentityScalarValueScaler with bytes
            // as the unit is used. Scaling waits until all rows are read because the scaler is
            // chosen from the full value range.
            var scaler = _scalerFactory?.Create(valuesStats) ?? new IdentityScalarValueScaler(UnitOfMeasure.Bytes);
            result.ScaleScalarValues(scaler, _rounding);

            result.FinalizeResult();

            return result;
        }

        private decimal? ReadPercentage(IDataReader reader, string fieldName)
        {
            decimal? result = null;
            try
            {
                result = reader.GetNullableDecimal(fieldName);
            }
            catch(OverflowException)
            {
                // An out-of-range database value is logged with its raw text and leaves the
                // percentage null, so the tick is still added.
                object v = reader.GetValue(fieldName);
                _logger?.LogError("Unable to retrieve {value} as decimal", v?.ToString());
            }

            if( result.HasValue )
            {
                // With _rounding 2, 12.3456 becomes 12.35; Math.Round defaults to rounding half to
                // even, so 0.125 becomes 0.12.
                result = Math.Round(result.Value, _rounding);
            }

            return result;
        }
    }

}
