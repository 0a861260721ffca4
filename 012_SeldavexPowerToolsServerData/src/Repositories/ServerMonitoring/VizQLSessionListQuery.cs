/*
 * Builds a paged, filtered and sortable list of VizQL sessions for one environment and time
 * window, then turns each row into a list item with optional view, workbook, site and container
 * details. The constructor turns the sort request into SQL order expressions, which are held by
 * the nested SortableFields collection. SetupIDbCommand writes the SQL text and parameters from
 * SearchOptions, and Read consumes the reader that the command produces. Read finds columns by the
 * aliases in the COL_ constants, so the SELECT list and the reader must change together. Paging
 * asks for one row beyond the page size, which lets Read report whether more pages exist without
 * counting every match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class VizQLSessionListQuery : IDbQuery<VizQLSessionListQueryResult>
    {
        /// <summary>
        /// These aliases are shared by the SELECT list and Read, which looks columns up by name.
        /// Renaming one side without the other breaks the read.
        /// </summary>
        internal const string COL_VIEW_ID = "ViewId";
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

        internal const string COL_TABLEAU_USERNAME = "TableauUsername";
        internal const string COL_TABLEAU_USER_DOMAIN = "TableauUserDomain";
        internal const string COL_REQUEST_COUNT = "RequestCount";
        internal const string COL_LONGEST_REQUEST_DURATION = "LongestRequestDuration";
        internal const string COL_LATEST_REQUEST_START_TIMESTAMP_UTC = "LatestRequestStartTimestampUtc";

        /// <summary>
        /// Every identifier, LIKE, upper-casing and paging fragment goes through this helper, so
        /// the SQL text follows the target database's quoting and syntax.
        /// </summary>
        private readonly IQueryHelper _helper;
        private readonly SearchOptions _options;
        private readonly int _pageNumber;
        /// <summary>
        /// Rows per page. Read also uses it as the cut-off: any row past this count is not mapped
        /// and only shows that another page exists.
        /// </summary>
        private readonly int _pageSize;

        private readonly SortableFields _sortFields;

        /// <summary>
        /// These quoted SQL expressions must be assigned before SortableFields is constructed,
        /// because its constructor reads them through the query reference.
        /// </summary>
        private readonly string _sortableWorkbookNameSql;
        private readonly string _sortableUsernameSql;
        private readonly string _sortableVizQLSessionIdSql;
        private readonly string _sortableTypeSql;
        private readonly string _sortableRequestCountSql;
        private readonly string _sortableLongestRequestDurationSql;
        private readonly string _sortableSessionDurationSql;
        private readonly string _sortableLastRequestStartTimestampUtc;

        /// <summary>
        /// Helper and options are required. pageNumber and pageSize are stored as given, without
        /// range checks.
        /// </summary>
        public VizQLSessionListQuery(IQueryHelper helper, SearchOptions options, int pageNumber, int pageSize, SortByFieldRequest sortRequest)
        {
            _helper = helper ?? throw new ArgumentNullException(nameof(helper));
            _options = options ?? throw new ArgumentNullException(nameof(options));
            _pageNumber = pageNumber;
            _pageSize = pageSize;

            // Workbooks with a NULL name sort by their content URL instead. For example, a
            // workbook with no name and URL "sales" sorts as "sales".
            _sortableWorkbookNameSql = $"COALESCE({_helper.QuoteColumnWithPrefix("WB", "Name")}, {_helper.QuoteColumnWithPrefix("WB", "ContentUrl")})";
            _sortableUsernameSql = _helper.QuoteColumnWithPrefix("SM", COL_TABLEAU_USERNAME);
            _sortableVizQLSessionIdSql = _helper.QuoteColumnWithPrefix("V", "VizQLSessionId");
            _sortableTypeSql = _helper.QuoteColumnWithPrefix("V", "Type");
            _sortableRequestCountSql = _helper.QuoteColumnWithPrefix("SM", COL_REQUEST_COUNT);
            _sortableLongestRequestDurationSql = _helper.QuoteColumnWithPrefix("SM", COL_LONGEST_REQUEST_DURATION);
            _sortableSessionDurationSql = _helper.QuoteColumnWithPrefix("SM", "SessionDuration");
            _sortableLastRequestStartTimestampUtc = _helper.QuoteColumnWithPrefix("SM", COL_LATEST_REQUEST_START_TIMESTAMP_UTC);

            // The order matters: the fields are first created with their defaults from the
            // expressions above, and then the request sets which field is active and in what
            // direction.
            _sortFields = new SortableFields(this);
            // After the request is applied, the RequestCount NULL placement is set from its final
            // direction. Ascending puts NULLs first and descending keeps them last. Read maps NULL
            // counts to 0, so in both directions NULL rows stay at the low-count end.
            _sortFields.ApplySortRequest(sortRequest);

            ((SortableField<VizQLSession, int>)_sortFields.RequestCount).SqlExpressionSuffix = ((ISortableField)_sortFields.RequestCount).Direction == ListSortDirection.Ascending
                ? "NULLS FIRST"
                : "NULLS LAST";
        }

        /// <summary>
        /// Forwards only, so both entry points produce the same command.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType) => SetupIDbCommand(cmd, dbType);

        /// <summary>
        /// Each optional filter becomes an "AND ..." fragment that stays empty when its option is
        /// unset. Its parameter is added only when the fragment appears in the SQL text.
        /// </summary>
        public void SetupIDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null) throw new ArgumentNullException(nameof(cmd));
            cmd.CommandType = CommandType.Text;

            var minDurationClause = string.Empty;
            // Durations are compared in milliseconds and the bounds are inclusive. For example, a
            // 1.5 s minimum becomes @minDuration = 1500, matched with SessionDuration >= 1500.
            if (_options.MinimumDuration.HasValue)
            {
                minDurationClause = $"AND {_helper.QuoteColumnWithPrefix("SM", "SessionDuration")} >= @minDuration";
                cmd.AddParameter("minDuration", _options.MinimumDuration.Value.TotalMilliseconds);
            }

            var maxDurationClause = string.Empty;
            if (_options.MaximumDuration.HasValue)
            {
                maxDurationClause = $"AND {_helper.QuoteColumnWithPrefix("SM", "SessionDuration")} <= @maxDuration";
                cmd.AddParameter("maxDuration", _options.MaximumDuration.Value.TotalMilliseconds);
            }

            var sessionTypeClause = string.Empty;
            if (_options.VizQLSessionType.HasValue)
            {
                sessionTypeClause = $"AND {_helper.QuoteColumnWithPrefix("V", "Type")} = @sessionType";
                // The enum is passed as its integer value for the comparison with V.Type.
                cmd.AddParameter("sessionType", (int)_options.VizQLSessionType.Value);
            }

            // The helper receives the command so it can register any parameters its clause needs.
            var usernameClause = _helper.SearchClauseForTableauUserColumns(cmd, _options.Username,
                "SM", COL_TABLEAU_USER_DOMAIN, COL_TABLEAU_USERNAME);

            // A null or empty result means no username filter; otherwise the clause gets the same
            // AND prefix as the others.
            if (!string.IsNullOrEmpty(usernameClause))
            {
                usernameClause = $"AND {usernameClause}";
            }

            var vizQLSessionIdClause = string.Empty;
            // Null, empty or whitespace-only session ids add no filter.
            if (!string.IsNullOrWhiteSpace(_options.VizQLSessionId))
            {
                // Both the column and the parameter are upper-cased, and the pattern has wildcards
                // on both sides, so this is a case-insensitive substring match. For example,
                // "ab12" finds the session id "XAB12Y".
                cmd.AddParameter("vizqlSessionId", _options.VizQLSessionId.ToUpperInvariant());
                vizQLSessionIdClause = $"AND {_helper.LikeLiteral(_helper.ToUpper(_helper.QuoteColumnWithPrefix("V", "VizQLSessionId")), "@vizqlSessionId", wildcardAfter: true, wildcardBefore: true)}";
            }

            var siteClause = string.Empty;
            if (_options.SiteId.HasValue)
            {
                // ST comes from a left join, so when this filter is set, sessions without a
                // resolved site drop out.
                siteClause = $"AND {_helper.QuoteColumnWithPrefix("ST", "Id")} = @siteId";
                cmd.AddParameter("siteId", _options.SiteId.Value);
            }

            var containerClause = string.Empty;
            if (_options.ContainerId.HasValue)
            {
                // The filter is on the workbook's container column, so when it is set, sessions
                // without a resolved workbook are excluded.
                containerClause = $"AND {_helper.QuoteColumnWithPrefix("WB", COL_CONTAINER_ID)} = @containerId";
                cmd.AddParameter("containerId", _options.ContainerId.Value);
            }

            var workbookClause = string.Empty;
            if (_options.WorkbookId.HasValue)
            {
                workbookClause = $"AND {_helper.QuoteColumnWithPrefix("WB", "Id")} = @workbookId";
                cmd.AddParameter("workbookId", _options.WorkbookId.Value);
            }

            var viewClause = string.Empty;
            // A session matches if it opened on the view, or if any of its gateway requests names
            // the view. Both tests use the same @viewId parameter.
            if (_options.ViewId.HasValue)
            {
                viewClause =
$@"AND (
{_helper.QuoteColumnWithPrefix("V", "InitialTableauViewId")} = @viewId
OR
EXISTS (SELECT 1 FROM {_helper.QuoteTable("GatewayRequest")} WHERE {_helper.QuoteColumn("VizQLSessionId")} = {_helper.QuoteColumnWithPrefix("V", "Id")} AND {_helper.QuoteColumn("TableauViewId")} = @viewId)
)";
                cmd.AddParameter("viewId", _options.ViewId);
            }

            // The inner join to VizQLSessionSummary lists only sessions that have a summary row.
            // The view, workbook, site and container joins are left joins, so a session with no
            // resolved initial view still appears, with NULL detail columns. Both ends of the time
            // window are inclusive. V.Id follows the chosen sort as a tie-breaker, which keeps the
            // order deterministic when sort keys are equal, so rows do not shift between pages.
            // The limit requests pageSize + 1 rows for Read's more-pages check.
            cmd.CommandText =
$@"

    SELECT
        {_helper.QuoteColumnWithPrefix("V", "Id")},
        {_helper.QuoteColumnWithPrefix("VW", "Id")} as {_helper.QuoteColumn(COL_VIEW_ID)},
        {_helper.QuoteColumnWithPrefix("VW", "Name")} as {_helper.QuoteColumn(COL_VIEW_NAME)},
        {_helper.QuoteColumnWithPrefix("VW", "ContentUrl")} as {_helper.QuoteColumn(COL_VIEW_URL)},
        {_helper.QuoteColumnWithPrefix("VW", "IsPopulated")} as {_helper.QuoteColumn(COL_VIEW_POPULATED)},
        {_helper.QuoteColumnWithPrefix("WB", "Id")} as {_helper.QuoteColumn(COL_WORKBOOK_ID)},
        {_helper.QuoteColumnWithPrefix("WB", "Name")} as {_helper.QuoteColumn(COL_WORKBOOK_NAME)},
        {_helper.QuoteColumnWithPrefix("WB", "ContentUrl")} as {_helper.QuoteColumn(COL_WORKBOOK_URL)},
        {_helper.QuoteColumnWithPrefix("WB", "IsPopulated")} as {_helper.QuoteColumn(COL_WORKBOOK_POPULATED)},
        {_helper.QuoteColumnWithPrefix("WB", COL_CONTAINER_ID)} as {_helper.QuoteColumn(COL_CONTAINER_ID)},
        {_helper.QuoteColumnWithPrefix("ST", "Id")} as {_helper.QuoteColumn(COL_SITE_ID)},
        {_helper.QuoteColumnWithPrefix("ST", "Name")} as {_helper.QuoteColumn(COL_SITE_NAME)},
        {_helper.QuoteColumnWithPrefix("ST", "ContentUrl")} as {_helper.QuoteColumn(COL_SITE_URL)},
        {_helper.QuoteColumnWithPrefix("ST", "IsPopulated")} as {_helper.QuoteColumn(COL_SITE_POPULATED)},
        {_helper.QuoteColumnWithPrefix("CN", "Id")} as {_helper.QuoteColumn(COL_CONTAINER_ID)},
        {_helper.QuoteColumnWithPrefix("CN", "Type")} as {_helper.QuoteColumn(COL_CONTAINER_TYPE)},
        {_helper.QuoteColumnWithPrefix("CN", "Name")} as {_helper.QuoteColumn(COL_CONTAINER_NAME)},
        {_helper.QuoteColumnWithPrefix("CN", "IsPopulated")} as {_helper.QuoteColumn(COL_CONTAINER_POPULATED)},
        {_helper.QuoteColumnWithPrefix("SM", COL_TABLEAU_USERNAME)} as {_helper.QuoteColumn(COL_TABLEAU_USERNAME)},
        {_helper.QuoteColumnWithPrefix("SM", COL_TABLEAU_USER_DOMAIN)} as {_helper.QuoteColumn(COL_TABLEAU_USER_DOMAIN)},
        {_helper.QuoteColumnWithPrefix("SM", COL_REQUEST_COUNT)} as {_helper.QuoteColumn(COL_REQUEST_COUNT)},
        {_helper.QuoteColumnWithPrefix("SM", COL_LONGEST_REQUEST_DURATION)} as {_helper.QuoteColumn(COL_LONGEST_REQUEST_DURATION)},
        {_helper.QuoteColumnWithPrefix("SM", COL_LATEST_REQUEST_START_TIMESTAMP_UTC)} as {_helper.QuoteColumn(COL_LATEST_REQUEST_START_TIMESTAMP_UTC)},
        {_helper.QuoteColumnWithPrefix("V", "VizQLSessionId")},
        {_helper.QuoteColumnWithPrefix("V", "Type")},
        {_helper.QuoteColumnWithPrefix("SM", "SessionDuration")}
    FROM {_helper.QuoteTable("VizQLSession")} V
    JOIN {_helper.QuoteTable("VizQLSessionSummary")} SM on {_helper.QuoteColumnWithPrefix("V", "Id")} = {_helper.QuoteColumnWithPrefix("SM", "Id")}
    LEFT JOIN {_helper.QuoteTable("TableauView")} VW on {_helper.QuoteColumnWithPrefix("V", "InitialTableauViewId")} = {_helper.QuoteColumnWithPrefix("VW", "Id")}
    LEFT JOIN {_helper.QuoteTable("TableauWorkbook")} WB on {_helper.QuoteColumnWithPrefix("VW", COL_WORKBOOK_ID)} = {_helper.QuoteColumnWithPrefix("WB", "Id")}
    LEFT JOIN {_helper.QuoteTable("TableauSite")} ST on {_helper.QuoteColumnWithPrefix("WB", COL_SITE_ID)} = {_helper.QuoteColumnWithPrefix("ST", "Id")}
    LEFT OUTER JOIN {_helper.QuoteTable("TableauContainer")} CN on {_helper.QuoteColumnWithPrefix("WB", COL_CONTAINER_ID)} = {_helper.QuoteColumnWithPrefix("CN", "Id")}
    WHERE {_helper.QuoteColumnWithPrefix("SM", "StartTimestampUtc")} >= @start
        AND {_helper.QuoteColumnWithPrefix("SM", "StartTimestampUtc")} <= @end
        AND {_helper.QuoteColumnWithPrefix("V", "EnvironmentId")} = @environmentId
        {viewClause}
        {workbookClause}
        {containerClause}
        {siteClause}
        {sessionTypeClause}
        {minDurationClause}
        {maxDurationClause}
        {usernameClause}
        {vizQLSessionIdClause}

    ORDER BY {_sortFields.GetSqlOrderByClause()}, {_helper.QuoteColumnWithPrefix("V", "Id")}
    {_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
";

            // The window bounds are converted to UTC to match StartTimestampUtc. These three
            // parameters are always added, unlike the optional ones.
            cmd.AddParameter("start", _options.TimeWindow.StartDate.ToUniversalTime());
            cmd.AddParameter("end", _options.TimeWindow.EndDate.ToUniversalTime());
            cmd.AddParameter("environmentId", _options.EnvironmentId);
        }

        /// <summary>
        /// Maps at most _pageSize rows and uses one extra row only as a signal. For example, with a
        /// page size of 20, 21 returned rows give 20 items and hasMore true, while exactly 20 rows
        /// give hasMore false.
        /// </summary>
        public VizQLSessionListQueryResult Read(IDataReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            var items = new List<IViewSessionListItem>();

            var fetchedRowsCount = 0;
            while (reader.Read())
            {
                // The counter is incremented before the check, so the (pageSize + 1)th row stops
                // the loop without being mapped.
                fetchedRowsCount++;
                if (fetchedRowsCount > _pageSize)
                {
                    break;
                }

                ListQueryTableauContainer container = null;
                // A container is built whenever its id is present. A NULL type falls back to the
                // enum's default value.
                var containerId = reader.GetNullableInt64(COL_CONTAINER_ID);
                if (containerId.HasValue)
                {
                    var containerType = reader.GetNullableEnumValue<TableauContainerType>(COL_CONTAINER_TYPE) ?? default(TableauContainerType);
                    var name = reader.GetString(COL_CONTAINER_NAME);
                    var isPopulated = reader.GetBoolean(COL_CONTAINER_POPULATED);

                    container = new ListQueryTableauContainer(containerId.Value, containerType, name, isPopulated);
                }

                ListQueryTableauView tableauView = null;
                var viewId = reader.GetNullableInt64(COL_VIEW_ID);
                // A view id means the initial view was resolved. The site and workbook columns are
                // then read with non-nullable getters, so every such view is expected to have
                // both.
                if (viewId.HasValue)
                {
                    var siteId = reader.GetInt64(COL_SITE_ID);
                    var siteName = reader.GetString(COL_SITE_NAME);
                    var siteUrl = reader.GetString(COL_SITE_URL);
                    var siteIsPopulated = reader.GetBoolean(COL_SITE_POPULATED);

                    var site = new ListQueryTableauSite(siteId, siteName, siteUrl, siteIsPopulated, _options.EnvironmentId);

                    var workbookId = reader.GetInt64(COL_WORKBOOK_ID);
                    var workbookName = reader.GetString(COL_WORKBOOK_NAME);
                    var workbookUrl = reader.GetString(COL_WORKBOOK_URL);
                    var workbookIsPopulated = reader.GetBoolean(COL_WORKBOOK_POPULATED);

                    // The container is reachable from the item only through this workbook.
                    var workbook = new ListQueryTableauWorkbook(workbookId, workbookName, workbookUrl, workbookIsPopulated, site, container);

                    var viewName = reader.GetString(COL_VIEW_NAME);
                    var viewUrl = reader.GetString(COL_VIEW_URL);
                    var viewIsPopulated = reader.GetBoolean(COL_VIEW_POPULATED);

                    tableauView = new ListQueryTableauView(viewId.Value, viewName, viewUrl, viewIsPopulated, workbook);
                }

                var username = reader.GetString(COL_TABLEAU_USERNAME);
                var domain = reader.GetString(COL_TABLEAU_USER_DOMAIN);

                // Username and domain are combined here. If this yields no value,
                // GetValueOrDefault below passes the default TableauUsername.
                var readUsername = username.TryToGetTableauUsername(domain);

                var vizQLSessionId = reader.GetString("VizQLSessionId");
                var type = reader.GetEnumValue<VizQLSessionType>("Type");
                // A NULL request count becomes 0 and a NULL longest duration becomes
                // TimeSpan.Zero, so these reach the item as values rather than nulls.
                var requestCount = reader.IsDBNull(reader.GetOrdinal(COL_REQUEST_COUNT)) ?
                    0
                    :reader.GetInt64(COL_REQUEST_COUNT);
                var longestRequestDuration = reader.IsDBNull(reader.GetOrdinal(COL_LONGEST_REQUEST_DURATION)) ?
                    TimeSpan.Zero
                    : reader.GetTimeSpanFromMilliseconds(COL_LONGEST_REQUEST_DURATION);
                // SessionDuration and Type are read without NULL checks. Durations are stored in
                // milliseconds.
                var sessionDuration = reader.GetTimeSpanFromMilliseconds("SessionDuration");
                var lastRequestStartTimestampUtc = reader.GetNullableDateTimeUtc(COL_LATEST_REQUEST_START_TIMESTAMP_UTC);

                // This is the database row id, which is separate from the VizQL session id string
                // read above.
                var vizQLSession = reader.GetInt64("Id");

                var item = new VizQLSessionListQueryResult.ListItem(
                    vizQLSession,
                    tableauView,
                    readUsername.GetValueOrDefault(),
                    vizQLSessionId,
                    type,
                    requestCount,
                    longestRequestDuration,
                    sessionDuration,
                    lastRequestStartTimestampUtc
                );

                items.Add(item);
            }

            var hasMore = fetchedRowsCount > _pageSize;

            // The result carries _sortFields so callers can see which sort was applied, including
            // defaults.
            return new VizQLSessionListQueryResult(items, _pageNumber, _pageSize, hasMore, _sortFields);
        }

        /// <summary>
        /// EnvironmentId and TimeWindow always filter the query. The nullable members add a clause
        /// only when they have a value, VizQLSessionId only when it is not blank, and Username is
        /// handed to the helper as is.
        /// </summary>
        public sealed class SearchOptions
        {
            public int EnvironmentId { get; set; }
            public DateRange TimeWindow { get; set; }
            public TimeSpanRange DurationRange { get; set; }
            public VizQLSessionType? VizQLSessionType { get; set; }
            public long? SiteId { get; set; }
            public long? ContainerId { get; set; }
            public long? WorkbookId { get; set; }
            public long? ViewId { get; set; }
            public string Username { get; set; }
            public string VizQLSessionId { get; set; }

            /// <summary>
            /// Both bounds are derived from DurationRange on each access. A null bound adds no
            /// clause.
            /// </summary>
            public TimeSpan? MinimumDuration => DurationRange.GetInclusiveLowerBoundOrNull();
            public TimeSpan? MaximumDuration => DurationRange.GetInclusiveUpperBoundOrNull();
        }

        /// <summary>
        /// Each field pairs an in-memory sorter with a default direction, an SQL expression and a
        /// NULL-placement suffix. The query reads these values when it builds ORDER BY.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection, IVizQLSessionSortableFields
        {
            public SortableFields(VizQLSessionListQuery query)
            {
                if (query == null) throw new ArgumentNullException(nameof(query));

                WorkbookName = new SortableField<TableauWorkbook, string>(
                    TableauWorkbook.NameSorter,
                    isActive: false,
                    direction: ListSortDirection.Ascending,
                    alias: null,
                    sqlExpression: query._sortableWorkbookNameSql,
                    sqlExpressionSuffix: null);

                InitialLoadUsername = new SortableField<VizQLSessionSummary, string>(
                    VizQLSessionSummary.TableauUsernameSorter,
                    isActive: false,
                    direction: ListSortDirection.Ascending,
                    alias: null,
                    sqlExpression: query._sortableUsernameSql,
                    sqlExpressionSuffix: "NULLS LAST");

                VizQLSessionId = new SortableField<VizQLSession, string>(
                    VizQLSession.VizQLSessionIdSorter,
                    isActive: false,
                    direction: ListSortDirection.Ascending,
                    alias: null,
                    sqlExpression: query._sortableVizQLSessionIdSql,
                    sqlExpressionSuffix: null);

                Type = new SortableField<VizQLSession, VizQLSessionType>(
                    VizQLSession.TypeSorter,
                    isActive: false,
                    direction: ListSortDirection.Ascending,
                    alias: null,
                    sqlExpression: query._sortableTypeSql,
                    sqlExpressionSuffix: null);

                // Starts as NULLS LAST, but the query's constructor overwrites the suffix to match
                // the direction in effect.
                RequestCount = new SortableField<VizQLSession, int>(
                    VizQLSession.RequestCountSorter,
                    isActive: false,
                    direction: ListSortDirection.Descending,
                    alias: null,
                    sqlExpression: query._sortableRequestCountSql,
                    sqlExpressionSuffix: "NULLS LAST");

                LongestRequestDuration = new SortableField<GatewayRequest, TimeSpan>(
                    GatewayRequest.DurationSorter,
                    isActive: false,
                    direction: ListSortDirection.Descending,
                    alias: "longest-request",
                    sqlExpression: query._sortableLongestRequestDurationSql,
                    sqlExpressionSuffix: "NULLS LAST");

                // Shares GatewayRequest.DurationSorter with LongestRequestDuration, but orders by
                // the summary's SessionDuration column and sets no NULL placement.
                SessionDuration = new SortableField<GatewayRequest, TimeSpan>(
                    GatewayRequest.DurationSorter,
                    isActive: false,
                    direction: ListSortDirection.Descending,
                    alias: null,
                    sqlExpression: query._sortableSessionDurationSql,
                    sqlExpressionSuffix: null);

                // This is the only field active by default, so without a request the list shows
                // the most recent request first. Sessions with no request timestamp come last.
                LastRequestStartTimestampUtc = new SortableField<GatewayRequest, DateTime?>(
                    GatewayRequest.StartTimestampUtcSorter,
                    isActive: true,
                    direction: ListSortDirection.Descending,
                    alias: null,
                    sqlExpression: query._sortableLastRequestStartTimestampUtc,
                    sqlExpressionSuffix: "NULLS LAST");
            }

            public ISortableField<TableauWorkbook> WorkbookName { get; }

            public SortableField<VizQLSessionSummary, string> InitialLoadUsername { get; private set; }

            public ISortableField<VizQLSession> VizQLSessionId { get; }

            public ISortableField<VizQLSession> Type { get; }

            public ISortableField<VizQLSession> RequestCount { get; }

            public ISortableField<GatewayRequest> LongestRequestDuration { get; }

            public ISortableField<GatewayRequest> SessionDuration { get; }

            public ISortableField<GatewayRequest> LastRequestStartTimestampUtc { get; }

            /// <summary>
            /// The latest request time is also the collection's secondary field.
            /// </summary>
            protected override ISortableField GetSecondaryField() => LastRequestStartTimestampUtc;

            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Not a public method.")]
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
    }
}
