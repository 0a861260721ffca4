/*
 * Builds and reads the paged list of gateway requests for one VizQL session. SetupDbCommand writes
 * one SQL statement that selects the session's requests, optionally narrowed to one view, along
 * with each request's view details and the count and summed duration of its data query executions.
 * Read walks the ordered rows and turns one page of them into RequestListItem objects. Paging
 * happens while reading: rows of earlier pages are consumed, and one extra row is probed to tell
 * whether a later page exists. The constructor must build the SQL fragments before SortableFields,
 * because the sort fields reuse them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class SessionDetailRequestInfoQuery : IDbQuery<SessionDetailRequestInfoQueryResult>
    {
        /// <summary>
        /// Holds the chosen sort order; SetupDbCommand turns it into the ORDER BY clause, and Read
        /// hands it on with the result.
        /// </summary>
        private readonly SortableFields _sortFields;

        /// <summary>
        /// Result aliases given to the view columns in the SELECT; Read looks the columns up by
        /// these same names, so the two must stay equal.
        /// </summary>
        internal const string COL_VIEW_ID = "ViewId";
        internal const string COL_VIEW_NAME = "ViewName";
        internal const string COL_VIEW_URL = "ViewContentUrl";
        internal const string COL_VIEW_POPULATED = "ViewPopulated";

        /// <summary>
        /// SQL fragments built once from quoted names; the SELECT and the sortable fields both use
        /// them, so a sort on a field orders by exactly the value shown.
        /// </summary>
        private readonly string _queryCountSql;
        private readonly string _queryDurationSql;
        private readonly string _requestDurationSql;
        private readonly string _viewNameSql;
        private readonly IQueryHelper _helper;
        private readonly IVizQLRequestTypeParser _vizQLRequestTypeParser;

        private readonly long _vizQLSessionId;
        private readonly long? _viewId;
        private readonly int _pageSize;
        private readonly int _pageNumber;

        public SessionDetailRequestInfoQuery(
            IQueryHelper helper,
            IVizQLRequestTypeParser vizQLRequestTypeParser,
            long vizQLSessionId,
            long? viewId, int pageNumber, int pageSize,
            SortByFieldRequest sortRequest)
        {
            _helper = helper ?? throw new ArgumentNullException("helper");
            _vizQLRequestTypeParser = vizQLRequestTypeParser ?? throw new ArgumentNullException(nameof(vizQLRequestTypeParser));
            _vizQLSessionId = vizQLSessionId;
            _viewId = viewId;
            _pageSize = pageSize;
            _pageNumber = pageNumber;
            // COUNT of QE.Id counts only matched execution rows, so a request with no executions
            // still appears through the LEFT JOIN with a count of 0.
            _queryCountSql = $"COALESCE(COUNT({_helper.QuoteColumnWithPrefix("QE", "Id")}), 0)";
            // SUM over only unmatched rows is NULL, so COALESCE turns a request without executions
            // into a duration of 0.
            _queryDurationSql = $"COALESCE(SUM({_helper.QuoteColumnWithPrefix("QE", "Duration")}), 0)";
            // Falls back to ContentUrlViewSegment when the view has no Name; it is NULL when the
            // request joined no view.
            _viewNameSql = $"COALESCE({_helper.QuoteColumnWithPrefix("VW", "Name")}, {_helper.QuoteColumnWithPrefix("VW", "ContentUrlViewSegment")})";
            var startTimestampUtc = _helper.QuoteColumnWithPrefix("R", "StartTimestampUtc");
            var endTimestampUtc = _helper.QuoteColumnWithPrefix("R", "EndTimestampUtc");
            _requestDurationSql = _helper.DateDiffMillisecondsRaw(startTimestampUtc, endTimestampUtc);

            // Must come after the fragment fields are set, since SortableFields reads them from
            // this instance.
            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException("cmd");
            }

            // The view filter is added only when a view id was given; otherwise every request of
            // the session is kept.
            var viewFilter = string.Empty;
            if (_viewId != null)
            {
                viewFilter = $"AND {_helper.QuoteColumnWithPrefix("VW", "Id")} = @viewId";
            }
            
            // With no requested sort, rows are ordered by start time.
            var orderBy =_sortFields.GetSqlOrderByClause();
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                orderBy = "ORDER BY " + _sortFields.GetSqlOrderByClause();
            }
            else
            {
                orderBy = "ORDER BY " + _helper.QuoteColumn("StartTimestampUtc");
            }

            // Start time is appended as a tie-breaker so paging over equal sort values is
            // repeatable. It is skipped when the clause already names that column, as with the
            // sequence or timestamp sort, so it is not listed twice.
            if (!orderBy.Contains("StartTimestampUtc", StringComparison.Ordinal)) {
                orderBy += ", " + _helper.QuoteColumn("StartTimestampUtc");
            }

            cmd.CommandType = CommandType.Text;
            // The GROUP BY lists every non-aggregated column, including VW.Name and
            // ContentUrlViewSegment used inside the view name fallback, so the query execution
            // aggregates are computed per request.
            cmd.CommandText = $@"
SELECT {_helper.QuotedColumnListWithPrefix("R", "Id", "StartTimestampUtc", "EndTimestampUtc", "VizQLRequestType", "ViewRequestType", "TableauUsername", "TableauUserDomain", "Url")},
       {_helper.QuoteColumnWithPrefix("VW", "Id")} as {_helper.QuoteColumn(COL_VIEW_ID)},
       {_viewNameSql} as {_helper.QuoteColumn(COL_VIEW_NAME)},
       {_helper.QuoteColumnWithPrefix("VW", "ContentUrl")} as {_helper.QuoteColumn(COL_VIEW_URL)},
       {_helper.QuoteColumnWithPrefix("VW", "IsPopulated")} as {_helper.QuoteColumn(COL_VIEW_POPULATED)},
       {_queryDurationSql} as {_helper.QuoteColumn("QueryDuration")},
       {_queryCountSql} as {_helper.QuoteColumn("QueryCount")}
FROM {_helper.QuoteTable("GatewayRequest")} R
JOIN {_helper.QuoteTable("VizQLSession")} G ON {_helper.QuoteColumnWithPrefix("R", "VizQLSessionId")} = {_helper.QuoteColumnWithPrefix("G", "Id")}
LEFT JOIN {_helper.QuoteTable("TableauView")} VW on {_helper.QuoteColumnWithPrefix("R", "TableauViewId")} = {_helper.QuoteColumnWithPrefix("VW", "Id")}
LEFT JOIN {_helper.QuoteTable("TableauDataQueryExecution")} QE ON {_helper.QuoteColumnWithPrefix("R", "Id")} = {_helper.QuoteColumnWithPrefix("QE", "GatewayRequestId")}
WHERE {_helper.QuoteColumnWithPrefix("R", "VizQLSessionId")} = @vizQLSessionId
    {viewFilter}
GROUP BY {_helper.QuotedColumnListWithPrefix("R", "Id", "StartTimestampUtc", "EndTimestampUtc", "VizQLRequestType", "ViewRequestType", "TableauUsername", "TableauUserDomain", "Url")},
         {_helper.QuoteColumnWithPrefix("VW", "Id")},
         {_helper.QuoteColumnWithPrefix("VW", "Name")},
         {_helper.QuoteColumnWithPrefix("VW", "ContentUrlViewSegment")},
         {_helper.QuoteColumnWithPrefix("VW", "ContentUrl")},
         {_helper.QuoteColumnWithPrefix("VW", "IsPopulated")}
{orderBy}
";
            
            // Both parameters are added on every call; @viewId is referenced only when viewFilter
            // was set.
            cmd.AddParameter("vizQLSessionId", _vizQLSessionId);
            cmd.AddParameter("viewId", _viewId);
        }

        public SessionDetailRequestInfoQueryResult Read(IDataReader reader)
        {
            Guard.AgainstNull(reader, nameof(reader));

            var count = 0;
            var results = new List<ISessionDetailRequestInfo>();
            // Rows of earlier pages are read past, so the items built belong to the requested page.
            var rowsToSkip = (_pageNumber - 1) * (long)_pageSize;
            while (rowsToSkip > 0 && reader.Read())
            {
                rowsToSkip--;
            }

            // Reads up to pageSize + 1 rows, and only the first pageSize of them become items.
            while (reader.Read())
            {
                count++;
                if (count > _pageSize)
                {
                    // don't pick up the overflow result, just use it to detect if there are more results
                    break;
                }

                var id = reader.GetInt64("Id");
                var startTimestampUtc = reader.GetNullableDateTimeUtc("StartTimestampUtc");
                var endTimestampUtc = reader.GetNullableDateTimeUtc("EndTimestampUtc");
                var vizQLRequestType = reader.GetEnumValue<VizQLRequestType>("VizQLRequestType");
                var viewRequestType = reader.GetEnumValue<ViewRequestType>("ViewRequestType");
                var queryDuration = reader.GetTimeSpanFromMilliseconds("QueryDuration");
                var queryCount = reader.GetInt64("QueryCount");
                var username = reader.GetString("TableauUsername");
                var userDomain = reader.GetString("TableauUserDomain");
                var tableauUsername = username.TryToGetTableauUsername(userDomain);
                var url = reader.GetString("Url");

                var viewId = reader.GetNullableInt64(COL_VIEW_ID);
                var viewName = reader.GetString(COL_VIEW_NAME);
                var viewUrl = reader.GetString(COL_VIEW_URL);
                // A view row with no populated flag, or no view at all, counts as not populated.
                var viewPopulated = reader.GetNullableBoolean(COL_VIEW_POPULATED) ?? false;
                // A request whose LEFT JOIN found no view has a NULL view id and gets no
                // TableauView.
                var tableauView = viewId.HasValue ? new ListQueryTableauView(viewId.Value, viewName, viewUrl, viewPopulated) : null;
                var item = new SessionDetailRequestInfoQueryResult.RequestListItem(_vizQLRequestTypeParser, id, tableauView, startTimestampUtc, endTimestampUtc, url, viewRequestType, queryDuration, queryCount, tableauUsername.GetValueOrDefault());

                results.Add(item);
            }

            // With a size of 20, a 21st remaining row leaves count at 21, so the result is true.
            // If exactly 20 rows remain, count stops at 20 and the result is false.
            var hasMoreResults = count > _pageSize;
            return new SessionDetailRequestInfoQueryResult(results, _pageNumber, _pageSize, hasMoreResults, _sortFields);
        }
        /// <summary>
        /// Each field pairs a sorter key of RequestListItem with the SQL expression for the same
        /// value, so one field serves both database ordering and item ordering.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            public ISortableField<SessionDetailRequestInfoQueryResult.RequestListItem> Sequence { get; }
            public ISortableField<SessionDetailRequestInfoQueryResult.RequestListItem> View { get; }
            public ISortableField<SessionDetailRequestInfoQueryResult.RequestListItem> Action { get; }
            public ISortableField<SessionDetailRequestInfoQueryResult.RequestListItem> Timestamp { get; }
            public ISortableField<SessionDetailRequestInfoQueryResult.RequestListItem> QueryDuration { get; }
            public ISortableField<SessionDetailRequestInfoQueryResult.RequestListItem> QueryCount { get; }
            public ISortableField<SessionDetailRequestInfoQueryResult.RequestListItem> TotalDuration { get; }

            public SortableFields(SessionDetailRequestInfoQuery query)
            {
                // Sequence and Timestamp both sort on the request start time.
                Sequence = new SortableField<SessionDetailRequestInfoQueryResult.RequestListItem, DateTime?>(SessionDetailRequestInfoQueryResult.RequestListItem.SequenceSorter, false, ListSortDirection.Ascending, null, query._helper.QuoteColumnWithPrefix("R", "StartTimestampUtc"), null);
                View = new SortableField<SessionDetailRequestInfoQueryResult.RequestListItem, string>(SessionDetailRequestInfoQueryResult.RequestListItem.ViewSorter, false, ListSortDirection.Ascending, null, query._viewNameSql, null);
                Action = new SortableField<SessionDetailRequestInfoQueryResult.RequestListItem, string>(SessionDetailRequestInfoQueryResult.RequestListItem.ActionSorter, false, ListSortDirection.Ascending, null, query._helper.QuoteColumnWithPrefix("R", "Url"), null);
                Timestamp = new SortableField<SessionDetailRequestInfoQueryResult.RequestListItem, DateTime?>(SessionDetailRequestInfoQueryResult.RequestListItem.TimestampSorter, false, ListSortDirection.Ascending, null, query._helper.QuoteColumnWithPrefix("R", "StartTimestampUtc"), null);
                QueryDuration = new SortableField<SessionDetailRequestInfoQueryResult.RequestListItem, TimeSpan>(SessionDetailRequestInfoQueryResult.RequestListItem.QueryDurationSorter, false, ListSortDirection.Ascending, null, query._queryDurationSql, null);
                QueryCount = new SortableField<SessionDetailRequestInfoQueryResult.RequestListItem, long>(SessionDetailRequestInfoQueryResult.RequestListItem.QueryCountSorter, false, ListSortDirection.Ascending, null, query._queryCountSql, null);
                // In SQL the total duration is the millisecond difference of the two timestamps;
                // on items it is EndTimestampUtc minus StartTimestampUtc.
                TotalDuration = new SortableField<SessionDetailRequestInfoQueryResult.RequestListItem, TimeSpan?>(SessionDetailRequestInfoQueryResult.RequestListItem.TotalDurationSorter, false, ListSortDirection.Ascending, null, query._requestDurationSql, null);
            }

            protected override IEnumerable<ISortableField> GetAllFields()
            {
                // List the sortable fields here to return them from GetAllFields
                yield return Sequence;
                yield return View;
                yield return Action;
                yield return Timestamp;
                yield return QueryDuration;
                yield return QueryCount;
                yield return TotalDuration;
            }
        }
    }
}
