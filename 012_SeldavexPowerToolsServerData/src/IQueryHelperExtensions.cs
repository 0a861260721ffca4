/*
 * SQL-fragment builders layered on IQueryHelper. They combine the helper's quoting, lowering, LIKE
 * and paging primitives into text that the caller embeds in a larger statement. The search builder
 * also adds its parameters to the DbCommand it is given, so its fragment only works on that
 * command. The tick helpers turn a ChartDateRange into whole seconds before delegating. The
 * session-hierarchy builders walk from a server's sessions down through their child sessions.
 */
using System;
using System.Data;
using System.Text;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data
{
    public static class IQueryHelperExtensions
    {
        public static string SearchClauseForTableauUserColumns(this IQueryHelper queryHelper, System.Data.Common.DbCommand command, string searchValue,
            string tableName, string domainColumnName, string usernameColumnName)
        {
            // Null input is treated as an empty string, so the splitter always receives text.
            var splitNameResult = SeldavexUserNameSearchInputSplitter.Split(searchValue ?? string.Empty);
            // Returns an empty string when the split input has neither part, so callers must not
            // append a connecting WHERE or AND in that case.
            if (splitNameResult.IsEmpty)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            // A fresh GUID suffix per call keeps parameter names unique when the clause is added
            // more than once to the same command.
            var uniquePostfix = "_" + Guid.NewGuid().ToString("N");

            // Parentheses are added only when both parts are present, so an OR between domain and
            // username cannot mix with the surrounding conditions.
            if (splitNameResult.HasDomain && splitNameResult.HasUsername)
            {
                builder.Append("(");
            }

            if (splitNameResult.HasDomain)
            {
                var domainParameterName = "domain_" + uniquePostfix;
                // Both sides are lowered for a case-insensitive match: the value with ToLower
                // here, the column through queryHelper.ToLower. COALESCE turns a null column into
                // an empty string before the LIKE.
                command.AddParameter(domainParameterName, splitNameResult.Domain.ToLower(), DbType.String);
                var domainExpression = queryHelper.ToLower(queryHelper.QuoteColumnWithPrefix(tableName, domainColumnName));
                builder.Append(queryHelper.LikeLiteral("COALESCE(" + domainExpression + ", '')", "@" + domainParameterName, true, true));
            }
            
            if (splitNameResult.HasDomain && splitNameResult.HasUsername)
            {
                // UseDisjunction from the splitter decides whether either part may match (OR) or
                // both must (AND).
                builder.Append(splitNameResult.UseDisjunction ? " OR " : " AND ");
            }
            
            if (splitNameResult.HasUsername)
            {
                var usernameParameterName = "username_" + uniquePostfix;
                command.AddParameter(usernameParameterName, splitNameResult.Username.ToLower(), DbType.String);
                var usernameExpression = queryHelper.ToLower(queryHelper.QuoteColumnWithPrefix(tableName, usernameColumnName));
                builder.Append(queryHelper.LikeLiteral("COALESCE(" + usernameExpression + ", '')", "@" + usernameParameterName, true, true));
            }
            
            if (splitNameResult.HasDomain && splitNameResult.HasUsername)
            {
                builder.Append(")");
            }
            
            return builder.ToString();
        }

        public static string FloorToTickTimestamp(this IQueryHelper query, string columnName, string tickAnchorDateParameterName, ChartDateRange chartRange)
        {
            // Passes null as tableName to the fuller overload.
            return query.FloorToTickTimestamp(null, columnName, tickAnchorDateParameterName, chartRange);
        }

        public static string FloorToTickTimestamp(this IQueryHelper query, string tableName, string columnName, string tickAnchorDateParameterName, ChartDateRange chartRange)
        {
            // The tick interval is passed in whole seconds. For example, 15 minutes gives 15 × 60
            // = 900, and any fraction of a second is dropped by the int cast.
            return query.FloorToTickTimestamp(tableName, columnName, tickAnchorDateParameterName, (int)(chartRange.TickInterval.TotalMinutes * 60));
        }

        public static string RoundToTickTimestamp(this IQueryHelper query, string tableName, string columnName, string tickAnchorDateParameterName, ChartDateRange chartRange)
        {
            // Uses the same seconds conversion as FloorToTickTimestamp, delegating to the rounding
            // variant instead.
            return query.RoundToTickTimestamp(tableName, columnName, tickAnchorDateParameterName, (int)(chartRange.TickInterval.TotalMinutes * 60));
        }
        
        /// <summary>
        /// Pagination Helpers
        /// </summary>
        public static string LimitOffsetByPage(this IQueryHelper helper, int pageSize, int pageNumber)
        {
            if (helper == null)
                throw new ArgumentNullException(nameof(helper));

            // pageNumber is 1-based. Page 3 with size 20 gives offset (3 - 1) × 20 = 40, and page
            // 1 gives offset 0.
            return helper.LimitOffset(pageSize, (pageNumber - 1) * pageSize);
        }

        public static string LimitOffsetByPage(this IQueryHelper helper, int limit, int pageSize, int pageNumber)
        {
            if (helper == null)
                throw new ArgumentNullException(nameof(helper));

            // Here limit and pageSize are separate. With limit 21, pageSize 20 and page 2, it asks
            // for up to 21 rows from offset 20.
            return helper.LimitOffset(limit, (pageNumber - 1) * pageSize);
        }
        
        /// <summary>
        /// Turns a CTE into a tree of sessions.
        /// </summary>
        public static string CteWithVizQLSessionIdHierarchyByServerId(this IQueryHelper helper, string serverIdParameterName, string cteName)
        {
            // Emits only the named CTE body, without WITH or RECURSIVE, so the caller supplies
            // that prefix and the @serverIdParameterName parameter. The anchor takes sessions
            // whose process belongs to the server, and the recursive part adds sessions whose
            // parent is already in the CTE. Because of UNION ALL, a child whose own process is
            // also on that server appears both from the anchor and from the recursion.
            return $@"{helper.QuoteTable(cteName)} AS (
    (
        SELECT {helper.QuoteColumnWithPrefix("s", "Id")}, {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")}
        FROM {helper.QuoteTable("VizQLSession")} s
        JOIN {helper.QuoteTable("TableauProcess")} p ON {helper.QuoteColumnWithPrefix("s", "TableauProcessId")} = {helper.QuoteColumnWithPrefix("p", "Id")}
        WHERE {helper.QuoteColumnWithPrefix("p", "ServerId")} = @{serverIdParameterName}
    )
    UNION ALL
    (
        SELECT {helper.QuoteColumnWithPrefix("s", "Id")}, {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")}
        FROM {helper.QuoteTable("VizQLSession")} s
        JOIN {helper.QuoteTable(cteName)} parents ON {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")} = {helper.QuoteColumnWithPrefix("parents", "Id")}
        WHERE {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")} IS NOT NULL
        )
    )";
        }
        
        public static string TempTableWithVizQLSessionIdHierarchyByServerId(this IQueryHelper helper, int serverId, out string tempTableName)
        {
            // CreateTempTable returns the DDL and reports the generated name through
            // tempTableName, which the final INSERT uses unquoted.
            var createTempTableString = helper.CreateTempTable(
                "sessionlist",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {
                        "Id", "bigint"
                    },
                    {
                        "ParentVizQLSessionId", "bigint"
                    }
                },
                out tempTableName);
            
            var sessionCteName = "sessions";
            
            // The server id is written into the SQL as integer text rather than as a parameter.
            // The script creates the temp table, then fills it from the recursive CTE with SELECT
            // *. That SELECT relies on the CTE's Id and ParentVizQLSessionId lining up with the
            // temp table's columns by position.
            return $@"
            {createTempTableString};
            {helper.CteWithRecursiveKeyword()}
            {helper.QuoteTable(sessionCteName)} AS (
            (
                SELECT {helper.QuoteColumnWithPrefix("s", "Id")}, {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")}
                FROM {helper.QuoteTable("VizQLSession")} s
                JOIN {helper.QuoteTable("TableauProcess")} p ON {helper.QuoteColumnWithPrefix("s", "TableauProcessId")} = {helper.QuoteColumnWithPrefix("p", "Id")}
                WHERE {helper.QuoteColumnWithPrefix("p", "ServerId")} = {serverId.ToString()}
            )
            UNION ALL
            (
                SELECT {helper.QuoteColumnWithPrefix("s", "Id")}, {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")}
                FROM {helper.QuoteTable("VizQLSession")} s
                JOIN {helper.QuoteTable(sessionCteName)} parents ON {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")} = {helper.QuoteColumnWithPrefix("parents", "Id")}
                WHERE {helper.QuoteColumnWithPrefix("s", "ParentVizQLSessionId")} IS NOT NULL
                )
            )

            Insert into {tempTableName}
                Select * from {helper.QuoteTable(sessionCteName)};";
        }
    }
}
