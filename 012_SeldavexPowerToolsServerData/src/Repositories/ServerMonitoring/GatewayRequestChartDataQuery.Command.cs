using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public partial class GatewayRequestChartDataQuery
{
    /// <summary>
    /// One row per chart tick (request start floored to the tick) over the environment's requests of the
    /// given type in the time window, narrowed by the optional view request type, view, workbook and site.
    /// </summary>
    public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
    {
        var filters = string.Empty;
        if (MinViewRequestType.HasValue)
        {
            filters += $"\n  AND {_helper.QuoteColumnWithPrefix("R", "ViewRequestType")} >= @minViewRequestType";
            cmd.AddParameter("minViewRequestType", (int)MinViewRequestType.Value);
        }
        if (TableauViewId.HasValue)
        {
            filters += $"\n  AND {_helper.QuoteColumnWithPrefix("R", "TableauViewId")} = @tableauViewId";
            cmd.AddParameter("tableauViewId", TableauViewId.Value);
        }
        if (TableauWorkbookId.HasValue)
        {
            filters += $"\n  AND {_helper.QuoteColumnWithPrefix("R", "TableauViewId")} IN (SELECT {_helper.QuoteColumn("Id")} FROM {_helper.QuoteTable("TableauView")} WHERE {_helper.QuoteColumn("WorkbookId")} = @tableauWorkbookId)";
            cmd.AddParameter("tableauWorkbookId", TableauWorkbookId.Value);
        }
        if (TableauSiteId.HasValue)
        {
            filters += $"\n  AND {_helper.QuoteColumnWithPrefix("R", "TableauSiteId")} = @tableauSiteId";
            cmd.AddParameter("tableauSiteId", TableauSiteId.Value);
        }

        cmd.CommandText = $@"
SELECT {_helper.FloorToTickTimestamp("R", "StartTimestampUtc", "@anchor", _timeWindow)} AS {_helper.QuoteColumn(COL_TICK_TIMESTAMP)},
    CAST(COUNT(*) AS bigint) AS {_helper.QuoteColumn(COL_TOTAL_REQUESTS)},
    COALESCE(SUM({_helper.QuoteColumn("Duration")}), 0) AS {_helper.QuoteColumn(COL_SUM_DURATION)},
    COALESCE(MIN({_helper.QuoteColumn("Duration")}), 0) AS {_helper.QuoteColumn(COL_MIN_DURATION)},
    COALESCE(MAX({_helper.QuoteColumn("Duration")}), 0) AS {_helper.QuoteColumn(COL_MAX_DURATION)}
    {BuildHistogramSelect(cmd)}
    {BuildIncidentSelect(cmd)}
FROM {_helper.QuoteTable("GatewayRequest")} R
WHERE {_helper.QuoteColumnWithPrefix("R", "EnvironmentId")} = @environmentId
  AND {_helper.QuoteColumnWithPrefix("R", "RequestType")} = @requestType
  AND {_helper.QuoteColumnWithPrefix("R", "StartTimestampUtc")} >= @{PARAM_START}
  AND {_helper.QuoteColumnWithPrefix("R", "StartTimestampUtc")} <= @end{filters}
GROUP BY 1
ORDER BY 1";

        cmd.AddParameter("environmentId", _environmentId);
        cmd.AddParameter("requestType", (int)_gatewayRequestType);
        cmd.AddParameter(PARAM_START, _timeWindow.StartDate);
        cmd.AddParameter("end", _timeWindow.EndDate);
        cmd.AddParameter("anchor", _timeWindow.TickTimestamps().DefaultIfEmpty(_timeWindow.StartDate).First());
    }
}
