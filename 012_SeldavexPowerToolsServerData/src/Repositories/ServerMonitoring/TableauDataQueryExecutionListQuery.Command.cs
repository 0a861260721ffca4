using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class TableauDataQueryExecutionListQuery
    {
        /// <summary>
        /// One page (plus one row to tell whether more follow) of the environment's query executions that
        /// started in the time window, with the user, workbook, location and site of their request,
        /// narrowed by duration, data query, user and site.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            var filters = string.Empty;
            if (_minDuration.HasValue)
            {
                filters += $"\n  AND {_durationSql} >= @minDuration";
                cmd.AddParameter("minDuration", (long)_minDuration.Value.TotalMilliseconds);
            }
            if (_maxDuration.HasValue)
            {
                filters += $"\n  AND {_durationSql} <= @maxDuration";
                cmd.AddParameter("maxDuration", (long)_maxDuration.Value.TotalMilliseconds);
            }
            if (_queryId.HasValue)
            {
                filters += $"\n  AND {_helper.QuoteColumnWithPrefix("qe", "QueryId")} = @queryId";
                cmd.AddParameter("queryId", _queryId.Value);
            }
            if (TableauSiteId.HasValue)
            {
                filters += $"\n  AND {_helper.QuoteColumnWithPrefix("r", "TableauSiteId")} = @tableauSiteId";
                cmd.AddParameter("tableauSiteId", TableauSiteId.Value);
            }
            var usernameClause = _helper.SearchClauseForTableauUserColumns(cmd, _username, "r", "TableauUserDomain", "TableauUsername");
            if (!string.IsNullOrEmpty(usernameClause))
            {
                filters += "\n  AND " + usernameClause;
            }

            cmd.CommandText = $@"
SELECT {_helper.QuotedColumnListWithPrefix("qe", "Id", "StartTimestampUtc", "EndTimestampUtc", "ResultCount")},
    {_usernameSql} AS {_helper.QuoteColumn("TableauUsername")},
    {_workbookSql} AS {_helper.QuoteColumn("TableauWorkbook_Name")},
    {_helper.QuoteColumnWithPrefix("c", "Type")} AS {_helper.QuoteColumn("TableauContainer_Type")},
    {_locationSql} AS {_helper.QuoteColumn("TableauContainer_Name")},
    {_helper.QuoteColumnWithPrefix("c", "Id")} AS {_helper.QuoteColumn("TableauContainer_Id")},
    {_helper.QuoteColumnWithPrefix("c", "IsPopulated")} AS {_helper.QuoteColumn("TableauContainer_IsPopulated")},
    {_siteSql} AS {_helper.QuoteColumn("TableauSite_Name")}
FROM {_helper.QuoteTable("TableauDataQueryExecution")} qe
JOIN {_helper.QuoteTable("Server")} sv ON {_helper.QuoteColumnWithPrefix("sv", "Id")} = {_helper.QuoteColumnWithPrefix("qe", "ServerId")}
LEFT JOIN {_helper.QuoteTable("GatewayRequest")} r ON {_helper.QuoteColumnWithPrefix("r", "Id")} = {_helper.QuoteColumnWithPrefix("qe", "GatewayRequestId")}
LEFT JOIN {_helper.QuoteTable("TableauView")} v ON {_helper.QuoteColumnWithPrefix("v", "Id")} = {_helper.QuoteColumnWithPrefix("r", "TableauViewId")}
LEFT JOIN {_helper.QuoteTable("TableauWorkbook")} w ON {_helper.QuoteColumnWithPrefix("w", "Id")} = {_helper.QuoteColumnWithPrefix("v", "WorkbookId")}
LEFT JOIN {_helper.QuoteTable("TableauContainer")} c ON {_helper.QuoteColumnWithPrefix("c", "Id")} = {_helper.QuoteColumnWithPrefix("w", "ContainerId")}
LEFT JOIN {_helper.QuoteTable("TableauSite")} si ON {_helper.QuoteColumnWithPrefix("si", "Id")} = {_helper.QuoteColumnWithPrefix("r", "TableauSiteId")}
WHERE {_helper.QuoteColumnWithPrefix("sv", "ServerEnvironmentId")} = @environmentId
  AND {_startTimestampSql} >= @start
  AND {_startTimestampSql} <= @end{filters}
ORDER BY {_sortFields.GetSqlOrderByClause()}, {_helper.QuoteColumnWithPrefix("qe", "Id")}
{_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}";

            cmd.AddParameter("environmentId", _environmentId);
            cmd.AddParameter("start", _timeWindow.StartDate);
            cmd.AddParameter("end", _timeWindow.EndDate);
            cmd.AddParameter("defaultSiteContentUrl", TableauSite.DefaultSiteContentUrl);
            cmd.AddParameter("defaultSiteName", TableauSite.DefaultSiteName);
        }
    }
}
