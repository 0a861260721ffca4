/*
 * Builds and reads one page of VizQL sessions that sent gateway requests for a single view within
 * a time window. Optional filters cover the session id, the Tableau user, the session type and the
 * session duration. The constructor quotes the sortable SQL expressions through the helper, then
 * builds the sort field collection from them and applies the caller's sort request. SetupDbCommand
 * writes the SELECT with its joins, filters and parameters, and passes one more than the page size
 * as the limit. Read turns up to a page of rows into list items and uses the extra row to report
 * whether a further page exists.
 */
using Seldavex.PowerTools.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Interfaces;
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// A single instance holds one page request: paging, options and sort are fixed at construction
    /// and used by both SetupDbCommand and Read.
    /// </summary>
    public class VizQLSessionListForViewQuery : IDbQuery<VizQLSessionListQueryResult>
    {
        private readonly IQueryHelper _helper;
        private readonly int _pageNumber;
        private readonly int _pageSize;
        private readonly SearchOptions _options;
        private readonly VizQLSessionListSortableFields _sortFields;

        /// <summary>
        /// These fragments are quoted once in the constructor and read by the nested sort field
        /// class through the query instance, so they must be assigned before the sort fields are
        /// created.
        /// </summary>
        private readonly string _sortableWorkbookNameSql;
        private readonly string _sortableUsernameSql;
        private readonly string _sortableVizQLSessionIdSql;
        private readonly string _sortableTypeSql;
        private readonly string _sortableRequestCountSql;
        private readonly string _sortableLongestRequestDurationSql;
        private readonly string _sortableSessionDurationSql;
        private readonly string _sortableLastRequestStartTimestampUtc;

        // selected columns & aliases
        internal const string COL_VIEW_ID = "ViewId";
        /// <summary>
        /// Each alias below is written into the SELECT list and also used as the column name in
        /// Read, so a rename has to keep both uses in step.
        /// </summary>
        internal const string COL_VIEW_NAME = "ViewName";
        internal const string COL_VIEW_URL = "ViewContentUrl";
        internal const string COL_VIEW_POPULATED = "IsViewPopulated";

        internal const string COL_WORKBOOK_ID = "WorkbookId";
        internal const string COL_WORKBOOK_NAME = "WorkbookName";
        internal const string COL_WORKBOOK_URL = "WorkbookContentUrl";
        internal const string COL_WORKBOOK_POPULATED = "IsWorkbookPopulated";

        internal const string COL_SITE_ID = "SiteId";
        internal const string COL_SITE_NAME = "SiteName";
        internal const string COL_SITE_URL = "SiteContentUrl";
        internal const string COL_SITE_POPULATED = "IsSitePopulated";

        internal const string COL_CONTAINER_ID = "ContainerId";
        internal const string COL_CONTAINER_TYPE = "ContainerType";
        internal const string COL_CONTAINER_NAME = "ContainerName";
        internal const string COL_CONTAINER_POPULATED = "IsContainerPopulated";

        // session related columns
        internal const string COL_TABLEAU_USERNAME = "TableauUsername";
        internal const string COL_TABLEAU_USER_DOMAIN = "TableauUserDomain";
        internal const string COL_REQUEST_COUNT = "RequestCount";
        internal const string COL_LONGEST_REQUEST_DURATION = "LongestRequestDuration";
        internal const string COL_LATEST_REQUEST_START_TIMESTAMP_UTC = "LatestRequestStartTimestampUtc";

        /// <summary>
        /// Holds the session's numeric primary key, read with GetInt64 in Read. The DISTINCT
        /// applies to the selected row as a whole.
        /// </summary>
        internal const string COL_VIZQLSESSION_ID = "session_id";
        /// <summary>
        /// Holds the textual session id. The sort expression quotes this alias without a table
        /// prefix, so sorting by session id depends on this name in the SELECT list.
        /// </summary>
        internal const string COL_TABLEAU_VIZQLSESSION_ID = "tableau_vizqlsession_id";
        #region Constructor

        /// <summary>
        /// pageNumber and pageSize go straight into the paging clause and into the result.
        /// sortRequest is applied to defaults that the sort field class sets for each field.
        /// </summary>
        public VizQLSessionListForViewQuery(
            IQueryHelper helper,
            int pageNumber,
            int pageSize,
            SearchOptions options,
            SortByFieldRequest sortRequest
        )
        {
            // Checked before the fragments below are built, because each of them is produced
            // through the helper.
            _helper = helper ?? throw new ArgumentNullException("helper");
            _pageNumber = pageNumber;
            _pageSize = pageSize;
            _options = options;

            // Falls back to the content URL when the workbook name is null. The same COALESCE is
            // selected in the query, so ORDER BY refers to an expression that is in the SELECT
            // DISTINCT list.
            _sortableWorkbookNameSql = $"COALESCE({_helper.QuoteColumnWithPrefix("WB", "Name")}, {_helper.QuoteColumnWithPrefix("WB", "ContentUrl")})";
            _sortableUsernameSql = _helper.QuoteColumnWithPrefix("SM", COL_TABLEAU_USERNAME);
            _sortableVizQLSessionIdSql = _helper.QuoteColumn(COL_TABLEAU_VIZQLSESSION_ID);
            _sortableTypeSql = _helper.QuoteColumnWithPrefix("V", "Type");
            _sortableRequestCountSql = _helper.QuoteColumnWithPrefix("SM", COL_REQUEST_COUNT);
            _sortableLongestRequestDurationSql = _helper.QuoteColumnWithPrefix("SM", COL_LONGEST_REQUEST_DURATION);
            _sortableSessionDurationSql = _helper.QuoteColumnWithPrefix("SM", "SessionDuration");
            _sortableLastRequestStartTimestampUtc = _helper.QuoteColumnWithPrefix("SM", COL_LATEST_REQUEST_START_TIMESTAMP_UTC);
            // Must follow the fragment assignments, because the sort field constructor copies them
            // into each field's SQL expression.
            _sortFields = new VizQLSessionListSortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);

            /* Tweak null ordering of RequestCount to follow its sort direction. */
            ((SortableField<VizQLSession, int>)_sortFields.RequestCount).SqlExpressionSuffix = _sortFields.RequestCount.Direction == System.ComponentModel.ListSortDirection.Ascending
                ? "NULLS FIRST" : "NULLS LAST";
        }

        #endregion

        #region - IDbQuery -

        /// <summary>
        /// Every optional filter produces either an empty string or an "AND ..." fragment together
        /// with its parameter. Each fragment is spliced after the fixed view and time conditions,
        /// so an unused filter leaves no trace in the SQL.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            var vizQLVizQLSessionIdClause = string.Empty;
            // Both the parameter and the column are uppercased so the match ignores case; for
            // example, "ab12" is sent as "AB12" and compared against the uppercased
            // VizQLSessionId.
            if (!string.IsNullOrWhiteSpace(_options.VizQLSessionId))
            {
                cmd.AddParameter("vizqlSessionId", _options.VizQLSessionId.ToUpperInvariant());
                vizQLVizQLSessionIdClause = "AND " + _helper.LikeLiteral(_helper.ToUpper(_helper.QuoteColumnWithPrefix("V", "VizQLSessionId")), "@vizqlSessionId", true, true);
            }

            // The helper receives the command so it can add its own parameters. An empty return
            // means no user filter, and the AND prefix is added only further down.
            var tableauUserClause = _helper.SearchClauseForTableauUserColumns(cmd,
                _options.Username, "SM", COL_TABLEAU_USER_DOMAIN, COL_TABLEAU_USERNAME);

            var minSessionDurationClause = string.Empty;
            // The bound is sent in milliseconds, the same unit in which Read turns SessionDuration
            // back into a TimeSpan; for example, 1.5 seconds becomes 1500.
            if (_options.MinimumDuration != null)
            {
                minSessionDurationClause = "AND " + _helper.QuoteColumnWithPrefix("SM", "SessionDuration") + " >= @minDuration";
                cmd.AddParameter("minDuration", _options.MinimumDuration.Value.TotalMilliseconds);
            }

            var maxSessionDurationClause = string.Empty;
            // Inclusive upper bound. Combined with the lower bound, this keeps only sessions whose
            // SessionDuration lies inside the range, including both ends.
            if (_options.MaximumDuration != null)
            {
                maxSessionDurationClause = "AND " + _helper.QuoteColumnWithPrefix("SM", "SessionDuration") + " <= @maxDuration";
                cmd.AddParameter("maxDuration", _options.MaximumDuration.Value.TotalMilliseconds);
            }

            var sessionTypeClause = string.Empty;
            // The enum is sent as its integer value, the same numbers that the CASE expression in
            // the SELECT list maps to labels.
            if (_options.VizQLSessionType != null)
            {
                sessionTypeClause = "AND " + _helper.QuoteColumnWithPrefix("V", "Type") + " = @sessionType";
                cmd.AddParameter("sessionType", (int)_options.VizQLSessionType.Value);
            }

            // The prefix is added here instead of by the helper, so an empty clause stays empty.
            if (!string.IsNullOrEmpty(tableauUserClause))
            {
                tableauUserClause = "AND " + tableauUserClause;
            }

            // Sessions are reached through gatewayrequest rows for the view, so a session with
            // many requests yields repeated rows that DISTINCT merges. The unaliased expressions
            // after the session id repeat the sort expressions so that ORDER BY under DISTINCT
            // refers to selected columns. V.Id ends the ORDER BY as a final tiebreaker, which
            // keeps page boundaries stable when sort values are equal.
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
                $@"
SELECT DISTINCT (v.""Id"")                                AS {COL_VIZQLSESSION_ID},
                ""vw"".""Id""       AS ""{COL_VIEW_ID}"",
                ""vw"".""Name""     AS ""{COL_VIEW_NAME}"",
                ""vw"".""ContentUrl"" AS ""{COL_VIEW_URL}"",
                ""vw"".""IsPopulated"" AS ""{COL_VIEW_POPULATED}"",
                ""wb"".""Id""                             AS ""{COL_WORKBOOK_ID}"",
                ""wb"".""Name""                           AS ""{COL_WORKBOOK_NAME}"",
                ""wb"".""ContentUrl""                     AS ""{COL_WORKBOOK_URL}"",
                ""wb"".""IsPopulated""                    AS ""{COL_WORKBOOK_POPULATED}"",
                ""wb"".""{COL_CONTAINER_ID}""                    AS ""{COL_CONTAINER_ID}"",
                ""st"".""Id""                             AS ""{COL_SITE_ID}"",
                ""st"".""Name""                           AS ""{COL_SITE_NAME}"",
                ""st"".""ContentUrl""                     AS ""{COL_SITE_URL}"",
                ""st"".""IsPopulated""                    AS ""{COL_SITE_POPULATED}"",
                ""cn"".""Type""                         AS ""{COL_CONTAINER_TYPE}"",
                ""cn"".""Name""                           AS ""{COL_CONTAINER_NAME}"",
                ""cn"".""IsPopulated""                    AS ""{COL_CONTAINER_POPULATED}"",
                ""sm"".""{COL_TABLEAU_USERNAME}""                AS ""{COL_TABLEAU_USERNAME}"",
                ""sm"".""{COL_TABLEAU_USER_DOMAIN}""              AS ""{COL_TABLEAU_USER_DOMAIN}"",
                ""sm"".""{COL_REQUEST_COUNT}""                   AS ""{COL_REQUEST_COUNT}"",
                ""sm"".""{COL_LONGEST_REQUEST_DURATION}""         AS ""{COL_LONGEST_REQUEST_DURATION}"",
                ""sm"".""{COL_LATEST_REQUEST_START_TIMESTAMP_UTC}"" AS ""{COL_LATEST_REQUEST_START_TIMESTAMP_UTC}"",
                ""v"".""VizQLSessionId""                     AS ""{COL_TABLEAU_VIZQLSESSION_ID}"",
                ""v"".""Type"",
                ""sm"".""SessionDuration"",
                COALESCE(""wb"".""Name"", ""wb"".""ContentUrl""),
        CASE ""v"".""Type""
           WHEN 0 THEN 'Unknown'
           WHEN 1 THEN 'External Data'
           WHEN 2 THEN 'View'
           WHEN 3 THEN 'Backgrounder'
           END
FROM gatewayrequest r
         INNER JOIN vizqlsessionsummary sm ON r.""VizQLSessionId"" = sm.""Id""
         INNER JOIN vizqlsession V ON R.""VizQLSessionId"" = V.""Id""
         LEFT JOIN ""tableauview"" VW ON ""v"".""InitialTableauViewId"" = ""vw"".""Id""
         LEFT JOIN ""tableauworkbook"" WB ON ""vw"".""{COL_WORKBOOK_ID}"" = ""wb"".""Id""
         LEFT JOIN ""tableausite"" ST ON ""wb"".""{COL_SITE_ID}"" = ""st"".""Id""
         LEFT OUTER JOIN ""tableaucontainer"" CN ON ""wb"".""{COL_CONTAINER_ID}"" = ""cn"".""Id""
WHERE
   r.""TableauViewId"" = {_options.ViewId}
AND {_helper.QuoteColumnWithPrefix("SM", "StartTimestampUtc")} >= @start
        AND {_helper.QuoteColumnWithPrefix("SM", "StartTimestampUtc")} <= @end
{vizQLVizQLSessionIdClause}
{tableauUserClause}
{sessionTypeClause}
{maxSessionDurationClause}
{minSessionDurationClause}
    ORDER BY {_sortFields.GetSqlOrderByClause()}, {_helper.QuoteColumnWithPrefix("V", "Id")}
            {_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}";

            // Converted to UTC because both bounds are compared with StartTimestampUtc. The
            // parameters are named, so adding them after the command text is set has no effect on
            // the result.
            cmd.AddParameter("start", _options.TimeWindow.StartDate.ToUniversalTime());
            cmd.AddParameter("end", _options.TimeWindow.EndDate.ToUniversalTime());
        }

        /// <summary>
        /// Expects the reader produced by the command from SetupDbCommand. With a page size of 20,
        /// a reader with 21 rows gives 20 items and hasMorePages true, while exactly 20 rows gives
        /// 20 items and false.
        /// </summary>
        public VizQLSessionListQueryResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            var vizQlSessions = new List<IViewSessionListItem>();

            // Counts every row read, including the one beyond the page, because hasMorePages is
            // worked out from this counter after the loop.
            var rows = 0;

            while (reader.Read())
            {
                rows++;

                // The extra row only signals that a further page exists; it is never turned into
                // an item.
                if (rows > _pageSize)
                {
                    break;
                }

                // The container stays null unless the workbook's ContainerId is present. The LEFT
                // JOIN leaves it null when there is no workbook or container.
                ListQueryTableauContainer container = null;
                var containerId = reader.GetNullableInt64(COL_CONTAINER_ID);

                if (containerId != null)
                {
                    // A null container type falls back to the enum's default value instead of
                    // failing.
                    var containerType = reader.GetNullableEnumValue<TableauContainerType>(COL_CONTAINER_TYPE) ?? default(TableauContainerType);
                    var containerName = reader.GetString(COL_CONTAINER_NAME);
                    var containerPopulated = reader.GetBoolean(COL_CONTAINER_POPULATED);

                    container = new ListQueryTableauContainer(
                        containerId.Value,
                        containerType,
                        containerName,
                        containerPopulated);
                }

                ListQueryTableauView initialView = null;
                // A view is built only when the session's initial view joined. The site and
                // workbook columns are then read with non-nullable getters, so this branch expects
                // a workbook and a site whenever a view is present.
                var viewId = reader.GetNullableInt64(COL_VIEW_ID);
                if (viewId != null)
                {
                    var siteId = reader.GetInt64(COL_SITE_ID);
                    var siteName = reader.GetString(COL_SITE_NAME);
                    var siteUrl = reader.GetString(COL_SITE_URL);
                    var siteIsPopulated = reader.GetBoolean(COL_SITE_POPULATED);
                    
                    // The environment id comes from the search options, not from the row; every
                    // site on the page gets the same value.
                    var site = new ListQueryTableauSite(
                        siteId,
                        siteName,
                        siteUrl,
                        siteIsPopulated,
                        _options.EnvironmentId);

                    var workbookId = reader.GetInt64(COL_WORKBOOK_ID);
                    var workbookName = reader.GetString(COL_WORKBOOK_NAME);
                    var workbookUrl = reader.GetString(COL_WORKBOOK_URL);
                    var workbookIsPopulated = reader.GetBoolean(COL_WORKBOOK_POPULATED);

                    // The container may still be null here when the workbook has none.
                    var workbook = new ListQueryTableauWorkbook(
                        workbookId,
                        workbookName,
                        workbookUrl,
                        workbookIsPopulated,
                        site,
                        container);
                    
                    var viewName = reader.GetString(COL_VIEW_NAME);
                    var viewUrl = reader.GetString(COL_VIEW_URL);
                    var viewIsPopulated = reader.GetBoolean(COL_VIEW_POPULATED);
                    
                    initialView = new ListQueryTableauView(
                        viewId.Value,
                        viewName,
                        viewUrl,
                        viewIsPopulated,
                        workbook);
                }

                var tableauUsername = reader.GetString(COL_TABLEAU_USERNAME);
                var tableauDomain = reader.GetString(COL_TABLEAU_USER_DOMAIN);
                // Combines name and domain into a user value. A null result is replaced with the
                // default TableauUsername when the item is built.
                var tableauuser = tableauUsername.TryToGetTableauUsername(tableauDomain);
                var tableauVizQLSessionId = reader.GetString(COL_TABLEAU_VIZQLSESSION_ID);
                // Read from the unaliased "Type" column that the SELECT list emits for sorting.
                var sessionType = reader.GetEnumValue<VizQLSessionType>("Type");

                // A null request count in the summary becomes 0 instead of failing the read.
                var requestCount = !reader.IsDBNull(reader.GetOrdinal(COL_REQUEST_COUNT))
                    ? reader.GetInt64(COL_REQUEST_COUNT)
                    : 0;

                // A null longest request duration becomes a zero TimeSpan.
                var longestRequestDuration = !reader.IsDBNull(reader.GetOrdinal(COL_LONGEST_REQUEST_DURATION))
                    ? reader.GetTimeSpanFromMilliseconds(COL_LONGEST_REQUEST_DURATION)
                    : new TimeSpan(0);

                // Read without a null check, unlike the two summary columns above.
                var sessionDuration = reader.GetTimeSpanFromMilliseconds("SessionDuration");

                // Stays null when the summary has no latest request timestamp.
                var latestRequestStartTimestampUtc = reader.GetNullableDateTimeUtc(COL_LATEST_REQUEST_START_TIMESTAMP_UTC);

                var vizQlSession = new VizQLSessionListQueryResult.ListItem(
                    reader.GetInt64(COL_VIZQLSESSION_ID),
                    initialView,
                    tableauuser ?? default(TableauUsername),
                    tableauVizQLSessionId,
                    sessionType,
                    requestCount,
                    longestRequestDuration,
                    sessionDuration,
                    latestRequestStartTimestampUtc
                );

                vizQlSessions.Add(vizQlSession);
            }
            // True only when the page-plus-one row arrived.
            var hasMorePages = rows > _pageSize;

            // The sort fields are returned with the result so the caller can see the sort that was
            // actually applied.
            return new VizQLSessionListQueryResult(vizQlSessions, _pageNumber, _pageSize, hasMorePages, _sortFields);
        }

        #endregion - IDbQuery -

        #region - IVizQLSessionSortableFields -

        /// <summary>
        /// Each field pairs an in-memory sorter with a SQL expression, a default direction and an
        /// optional null-ordering suffix. The overrides at the end give the base collection the
        /// full field list and the secondary field.
        /// </summary>
        public sealed class VizQLSessionListSortableFields : SortableFieldCollection, IVizQLSessionSortableFields
        {
            public VizQLSessionListSortableFields(VizQLSessionListForViewQuery query)
            {
                // The query is needed because its private SQL fragments become the fields'
                // expressions.
                if (query == null)
                    throw new ArgumentNullException("query");

                // Defaults to ascending, which gives alphabetical order on the name-or-URL
                // expression.
                WorkbookName = new SortableField<TableauWorkbook, string>(
                    TableauWorkbook.NameSorter,
                    false,
                    ListSortDirection.Ascending,
                    sqlExpression: query._sortableWorkbookNameSql
                );

                // Sessions without a username sort after those that have one.
                InitialLoadUsername = new SortableField<VizQLSessionSummary, string>(
                            VizQLSessionSummary.TableauUsernameSorter,
                            false,
                            ListSortDirection.Ascending,
                            sqlExpression: query._sortableUsernameSql,
                            sqlExpressionSuffix: "NULLS LAST"
                        );

                VizQLSessionId = new SortableField<VizQLSession, string>(
                            VizQLSession.VizQLSessionIdSorter,
                            false,
                            ListSortDirection.Ascending,
                            sqlExpression: query._sortableVizQLSessionIdSql
                        );

                Type = new SortableField<VizQLSession, VizQLSessionType>(
                            VizQLSession.TypeSorter,
                            false,
                            ListSortDirection.Ascending,
                            sqlExpression: query._sortableTypeSql
                        );

                // The "NULLS LAST" suffix here is a starting value. After the sort request is
                // applied, the query constructor replaces it with NULLS FIRST for ascending and
                // NULLS LAST for descending.
                RequestCount = new SortableField<VizQLSession, int>(
                            VizQLSession.RequestCountSorter,
                            false,
                            ListSortDirection.Descending,
                            sqlExpression: query._sortableRequestCountSql,
                            sqlExpressionSuffix: "NULLS LAST"
                        );

                // This is the only field given an explicit alias, "longest-request".
                LongestRequestDuration = new SortableField<GatewayRequest, TimeSpan>(
                            GatewayRequest.DurationSorter,
                            false,
                            ListSortDirection.Descending,
                            alias: "longest-request",
                            sqlExpression: query._sortableLongestRequestDurationSql,
                            sqlExpressionSuffix: "NULLS LAST"
                        );

                // Shares the duration sorter with LongestRequestDuration but orders on the
                // summary's SessionDuration column. It has no null-ordering suffix.
                SessionDuration = new SortableField<GatewayRequest, TimeSpan>(
                            GatewayRequest.DurationSorter,
                            false,
                            ListSortDirection.Descending,
                            sqlExpression: query._sortableSessionDurationSql
                        );

                // Uses the nullable DateTime type with the flag set to true, unlike the other
                // fields. Null timestamps sort last.
                LastRequestStartTimestampUtc = new SortableField<GatewayRequest, DateTime?>(
                            GatewayRequest.StartTimestampUtcSorter,
                            true,
                            ListSortDirection.Descending,
                            sqlExpression: query._sortableLastRequestStartTimestampUtc,
                            sqlExpressionSuffix: "NULLS LAST"
                        );
            }
            
            public ISortableField<TableauWorkbook> WorkbookName { get; }

            /// <summary>
            /// Unlike the other fields, this is exposed as its concrete type and has a private
            /// setter.
            /// </summary>
            public SortableField<VizQLSessionSummary, string> InitialLoadUsername { get; private set; }
            
            public ISortableField<VizQLSession> VizQLSessionId { get; }
            
            public ISortableField<VizQLSession> Type { get; }
            
            public ISortableField<VizQLSession> RequestCount { get; }

            public ISortableField<GatewayRequest> LongestRequestDuration { get; }
            
            public ISortableField<GatewayRequest> SessionDuration { get; }
            
            public ISortableField<GatewayRequest> LastRequestStartTimestampUtc { get; }

            /// <summary>
            /// The latest request timestamp is returned as the secondary field.
            /// </summary>
            protected override ISortableField GetSecondaryField()
            {
                return LastRequestStartTimestampUtc;
            }

            /// <summary>
            /// Yields all eight fields. Adding a sortable column means creating it in the
            /// constructor and yielding it here.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return WorkbookName;
                yield return VizQLSessionId;
                yield return InitialLoadUsername;
                yield return Type;
                yield return RequestCount;
                yield return LongestRequestDuration;
                yield return SessionDuration;
                yield return LastRequestStartTimestampUtc;
            }
        }

        #endregion

        #region SearchOptions Class

        public sealed class SearchOptions
        {
            /// <summary>
            /// Not used in the SQL; it is only stamped onto each site built in Read.
            /// </summary>
            public int EnvironmentId { get; set; }

            /// <summary>
            /// Written into the command text as a number instead of being passed as a parameter.
            /// </summary>
            public long ViewId { get; set; }

            /// <summary>
            /// Must be set, because MinimumDuration and MaximumDuration read it without a null
            /// check whenever SetupDbCommand runs.
            /// </summary>
            public TimeSpanRange DurationRange { get; set; }

            public VizQLSessionType? VizQLSessionType { get; set; }

            public string Username { get; set; }

            /// <summary>
            /// Null, empty or whitespace means no filter. Otherwise it is uppercased and matched
            /// with LIKE against the session's VizQLSessionId.
            /// </summary>
            public string VizQLSessionId { get; set; }

            public TimeSpan? MinimumDuration => DurationRange.GetInclusiveLowerBoundOrNull();

            public TimeSpan? MaximumDuration => DurationRange.GetInclusiveUpperBoundOrNull();

            /// <summary>
            /// The time window.
            /// </summary>
            public DateRange TimeWindow { get; set; }
        }
        #endregion
    }
}
