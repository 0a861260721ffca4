/*
 * Builds and reads one SQL statement that sums up the gateway requests of a single VizQL session
 * per Tableau view: request counts, average and maximum request durations, and the same duration
 * figures for the data queries those requests ran. The constructor fixes the session, page and
 * sort. SetupDbCommand then writes the parameters and a two-CTE query whose ORDER BY comes from
 * the nested SortableFields. Read turns the returned rows into view list items, each with its
 * view, workbook, site and container objects. One row past the page is requested so Read can tell
 * whether another page follows, and the result class wraps the items with the page number, page
 * size and the same sort fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    ///     Aggregates the requests and data queries of a single VizQL session, grouped by Tableau view.
    /// </summary>
    public class VizQLSessionRequestStatsByTableauViewQuery : IDbQuery<VizQLSessionRequestStatsByTableauViewQueryResult>
    {
        /// <summary>
        /// Holds the sort applied in the constructor; SetupDbCommand takes its ORDER BY text from
        /// it, and Read hands the same instance to the result.
        /// </summary>
        private readonly SortableFields _sortFields;

        /// <summary>
        /// Column aliases shared by the SQL text and Read. Each name is both a CTE or output column
        /// and the key the reader looks up, so renaming it on one side alone breaks reading.
        /// </summary>
        private const string COL_TABLEAU_VIEW_ID = "TableauViewId";
        private const string COL_TABLEAU_VIEW_NAME = "TableauViewName";
        private const string COL_TABLEAU_VIEW_CONTENT_URL = "TableauViewContentUrl";
        private const string COL_TABLEAU_VIEW_IS_POPULATED = "TableauViewIsPopulated";
        private const string COL_TABLEAU_WORKBOOK_ID = "TableauWorkbookId";
        private const string COL_TABLEAU_WORKBOOK_NAME = "TableauWorkbookName";
        private const string COL_TABLEAU_WORKBOOK_CONTENT_URL = "TableauWorkbookContentUrl";
        private const string COL_TABLEAU_WORKBOOK_IS_POPULATED = "TableauWorkbookIsPopulated";
        private const string COL_TABLEAU_SITE_ID = "TableauSiteId";
        private const string COL_TABLEAU_SITE_NAME = "TableauSiteName";
        private const string COL_TABLEAU_SITE_CONTENT_URL = "TableauSiteContentUrl";
        private const string COL_TABLEAU_SITE_IS_POPULATED = "TableauSiteIsPopulated";
        private const string COL_TABLEAU_SITE_ENVIRONMENT_ID = "TableauSiteEnvironmentId";
        private const string COL_TABLEAU_CONTAINER_ID = "TableauContainerId";
        private const string COL_TABLEAU_CONTAINER_TYPE = "TableauContainerType";
        private const string COL_TABLEAU_CONTAINER_NAME = "TableauContainerName";
        private const string COL_TABLEAU_CONTAINER_IS_POPULATED = "TableauContainerIsPopulated";
        private const string COL_TOTAL_REQUESTS = "TotalRequests";
        private const string COL_AVG_REQUEST_DURATION = "AvgRequestDuration";
        private const string COL_MAX_REQUEST_DURATION = "MaxRequestDuration";
        private const string COL_MAX_REQUEST_DURATION_ID = "MaxRequestDurationId";
        private const string COL_AVG_QUERY_DURATION = "AvgQueryDuration";
        private const string COL_MAX_QUERY_DURATION = "MaxQueryDuration";
        private const string COL_MAX_QUERY_DURATION_ID = "MaxQueryDurationId";

        /// <summary>
        /// The 17 columns that identify a view row, in the order the requests CTE selects them.
        /// They serve as that CTE's trailing column names, as the GROUP BY list and as the leading
        /// output columns, so inserting or moving one means moving the matching select expression
        /// in the CTE as well.
        /// </summary>
        private static readonly string[] GroupColumns =
        {
            COL_TABLEAU_VIEW_ID,
            COL_TABLEAU_VIEW_NAME,
            COL_TABLEAU_VIEW_CONTENT_URL,
            COL_TABLEAU_VIEW_IS_POPULATED,
            COL_TABLEAU_WORKBOOK_ID,
            COL_TABLEAU_WORKBOOK_NAME,
            COL_TABLEAU_WORKBOOK_CONTENT_URL,
            COL_TABLEAU_WORKBOOK_IS_POPULATED,
            COL_TABLEAU_SITE_ID,
            COL_TABLEAU_SITE_NAME,
            COL_TABLEAU_SITE_CONTENT_URL,
            COL_TABLEAU_SITE_IS_POPULATED,
            COL_TABLEAU_SITE_ENVIRONMENT_ID,
            COL_TABLEAU_CONTAINER_ID,
            COL_TABLEAU_CONTAINER_TYPE,
            COL_TABLEAU_CONTAINER_NAME,
            COL_TABLEAU_CONTAINER_IS_POPULATED
        };

        /// <summary>
        /// Stored as given with no range check; both are passed to the LIMIT/OFFSET helper, and the
        /// page size is also Read's cut-off.
        /// </summary>
        private readonly int _pageSize;
        private readonly int _pageNumber;

        public IQueryHelper QueryHelper { get; }

        /// <summary>
        /// Checked against negatives in the constructor and bound as the vizqlSessionId parameter
        /// that filters GatewayRequest rows.
        /// </summary>
        public long VizQLSessionId { get; }

        /// <summary>
        /// SQL column names behind the sortable fields. Field initializers run before the
        /// constructor body, so these are already set when SortableFields reads them. Request
        /// duration and query duration sort on the maximum columns.
        /// </summary>
        private readonly string _sortableViewNameSql = COL_TABLEAU_VIEW_NAME;
        private readonly string _sortableViewRequestCountSql = COL_TOTAL_REQUESTS;
        private readonly string _sortableViewRequestDurationSql = COL_MAX_REQUEST_DURATION;
        private readonly string _sortableViewQueryDurationSql = COL_MAX_QUERY_DURATION;

        /// <summary>
        /// QueryHelper must be assigned before SortableFields is built, because that constructor
        /// quotes column names through it. The sort request is applied once here, so every later
        /// SetupDbCommand call uses the same order.
        /// </summary>
        public VizQLSessionRequestStatsByTableauViewQuery(IQueryHelper queryHelper, long vizqlSessionId, int pageNumber, int pageSize, SortByFieldRequest sortRequest)
        {
            QueryHelper = Guard.AgainstNull(queryHelper, nameof(queryHelper));
            VizQLSessionId = Guard.AgainstNumbersLessThanZero(vizqlSessionId, nameof(vizqlSessionId));
            _pageSize = pageSize;
            _pageNumber = pageNumber;
            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }

        /// <summary>
        /// Composes the ORDER BY, binds parameters and writes the command text; nothing is executed
        /// here. The requests CTE joins each request of the session to its view, workbook,
        /// container and site, all by left join, so a request with no view keeps null columns
        /// throughout. Display names fall back to content URLs when the name is null. For a site, a
        /// content URL equal to the default site's is shown as the default site name, and a null
        /// content URL also yields that name, since the comparison is then not true.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            // An empty or whitespace clause falls back to sorting by view name with nulls first,
            // so rows without a view come first.
            var orderBy = _sortFields.GetSqlOrderByClause();
            if (!string.IsNullOrWhiteSpace(orderBy))
                orderBy = "ORDER BY " + orderBy;
            else
                orderBy = "ORDER BY " + QueryHelper.QuoteColumn(COL_TABLEAU_VIEW_NAME) + " NULLS FIRST";

            // The view name is appended as a last key unless it is already there, so rows that tie
            // on the chosen key still come back in a fixed order and pages neither repeat nor skip
            // rows. For example, a clause on TotalRequests gains a trailing view-name key, while
            // the default clause is left unchanged. The test is an ordinal substring match on the
            // column name.
            if (!orderBy.Contains(COL_TABLEAU_VIEW_NAME, StringComparison.Ordinal))
                orderBy = orderBy + ", " + QueryHelper.QuoteColumn(COL_TABLEAU_VIEW_NAME) + " NULLS FIRST";

            // Three named parameters: the session filter, plus the default site content URL and
            // default site name used when a site row has no name.
            cmd.AddParameter("vizqlSessionId", VizQLSessionId);
            cmd.AddParameter("defaultSiteContentUrl", TableauSite.DefaultSiteContentUrl);
            cmd.AddParameter("defaultSiteName", TableauSite.DefaultSiteName);

            // Twenty names for the requests CTE: the request's Id, Duration and StartTimestampUtc,
            // then the group columns. SQL maps these names to the select list by position, so this
            // array and the select expressions must stay aligned.
            var requestColumns = new[] { "Id", "Duration", "StartTimestampUtc" }.Concat(GroupColumns).ToArray();
            // The queries CTE has five names but selects four columns from the execution table
            // plus the view id copied from the joined request, so each data query is counted under
            // its request's view.
            var queryColumns = new[] { "Id", "GatewayRequestId", "Duration", "StartTimestampUtc", COL_TABLEAU_VIEW_ID };
            var querySourceColumns = new[] { "Id", "GatewayRequestId", "Duration", "StartTimestampUtc" };
            // Output columns: the group columns and four request figures from the grouped request
            // rows, followed by three query figures from the joined query aggregate. The query
            // side's view id is used only in the join and is not returned.
            var requestResultColumns = GroupColumns
                .Concat(new[] { COL_TOTAL_REQUESTS, COL_AVG_REQUEST_DURATION, COL_MAX_REQUEST_DURATION, COL_MAX_REQUEST_DURATION_ID })
                .ToArray();
            // The MaxRequestDurationId and MaxQueryDurationId subqueries return the Id of a row in
            // the same view group whose Duration equals the group maximum. When several rows tie,
            // the one with the latest StartTimestampUtc wins. Their view match treats two nulls as
            // equal, as does the outer left join, so requests and queries without a view still
            // form one group and still meet each other.
            var queryResultColumns = new[] { COL_AVG_QUERY_DURATION, COL_MAX_QUERY_DURATION, COL_MAX_QUERY_DURATION_ID };

            // The per-view query statistics are left joined to the grouped request rows, so a view
            // with requests but no data queries still appears with null query figures; the joined
            // rows are then sorted and paged.
            cmd.CommandText = $@"
;with {QueryHelper.QuoteTable("requests")} (
    {QueryHelper.QuotedColumnList(requestColumns)}
) as (
    select
        {QueryHelper.QuoteColumnWithPrefix("r", "Id")},
        {QueryHelper.QuoteColumnWithPrefix("r", "Duration")},
        {QueryHelper.QuoteColumnWithPrefix("r", "StartTimestampUtc")},
        {QueryHelper.QuoteColumnWithPrefix("v", "Id")},
        coalesce(
            {QueryHelper.QuoteColumnWithPrefix("v", "Name")},
            {QueryHelper.QuoteColumnWithPrefix("v", "ContentUrlViewSegment")}
        ),
        {QueryHelper.QuoteColumnWithPrefix("v", "ContentUrlViewSegment")},
        {QueryHelper.QuoteColumnWithPrefix("v", "IsPopulated")},
        {QueryHelper.QuoteColumnWithPrefix("w", "Id")},
        coalesce(
            {QueryHelper.QuoteColumnWithPrefix("w", "Name")},
            {QueryHelper.QuoteColumnWithPrefix("w", "ContentUrl")}
        ),
        {QueryHelper.QuoteColumnWithPrefix("w", "ContentUrl")},
        {QueryHelper.QuoteColumnWithPrefix("w", "IsPopulated")},
        {QueryHelper.QuoteColumnWithPrefix("s", "Id")},
        coalesce(
            {QueryHelper.QuoteColumnWithPrefix("s", "Name")},
            case when {QueryHelper.QuoteColumnWithPrefix("s", "ContentUrl")} != @defaultSiteContentUrl then {QueryHelper.QuoteColumnWithPrefix("s", "ContentUrl")} else @defaultSiteName end
        ),
        {QueryHelper.QuoteColumnWithPrefix("s", "ContentUrl")},
        {QueryHelper.QuoteColumnWithPrefix("s", "IsPopulated")},
        {QueryHelper.QuoteColumnWithPrefix("s", "EnvironmentId")},
        {QueryHelper.QuoteColumnWithPrefix("c", "Id")},
        {QueryHelper.QuoteColumnWithPrefix("c", "Type")},
        {QueryHelper.QuoteColumnWithPrefix("c", "Name")},
        {QueryHelper.QuoteColumnWithPrefix("c", "IsPopulated")}
    from {QueryHelper.QuoteTable("GatewayRequest")} r
    left join {QueryHelper.QuoteTable("TableauView")} v on {QueryHelper.QuoteColumnWithPrefix("r", COL_TABLEAU_VIEW_ID)} = {QueryHelper.QuoteColumnWithPrefix("v", "Id")}
    left join {QueryHelper.QuoteTable("TableauWorkbook")} w on {QueryHelper.QuoteColumnWithPrefix("v", "WorkbookId")} = {QueryHelper.QuoteColumnWithPrefix("w", "Id")}
    left join {QueryHelper.QuoteTable("TableauContainer")} c on {QueryHelper.QuoteColumnWithPrefix("w", "ContainerId")} = {QueryHelper.QuoteColumnWithPrefix("c", "Id")}
    left join {QueryHelper.QuoteTable("TableauSite")} s on {QueryHelper.QuoteColumnWithPrefix("w", "SiteId")} = {QueryHelper.QuoteColumnWithPrefix("s", "Id")}
    where {QueryHelper.QuoteColumnWithPrefix("r", "VizQLSessionId")} = @vizqlSessionId
),
{QueryHelper.QuoteTable("queries")} (
    {QueryHelper.QuotedColumnList(queryColumns)}
) as (
    select {QueryHelper.QuotedColumnListWithPrefix("q", querySourceColumns)},
           {QueryHelper.QuoteColumnWithPrefix("r", COL_TABLEAU_VIEW_ID)}
    from {QueryHelper.QuoteTable("TableauDataQueryExecution")} q
    join {QueryHelper.QuoteTable("requests")} r on {QueryHelper.QuoteColumnWithPrefix("q", "GatewayRequestId")} = {QueryHelper.QuoteColumnWithPrefix("r", "Id")}
)

select
    {QueryHelper.QuotedColumnListWithPrefix("r", requestResultColumns)},
    {QueryHelper.QuotedColumnListWithPrefix("q", queryResultColumns)}
from (
    select
        {QueryHelper.QuotedColumnList(GroupColumns)},
        count({QueryHelper.QuoteColumn("Id")}) as {QueryHelper.QuoteColumn(COL_TOTAL_REQUESTS)},
        avg({QueryHelper.QuoteColumn("Duration")}) as {QueryHelper.QuoteColumn(COL_AVG_REQUEST_DURATION)},
        max({QueryHelper.QuoteColumn("Duration")}) as {QueryHelper.QuoteColumn(COL_MAX_REQUEST_DURATION)},
        (
            select {QueryHelper.QuoteColumnWithPrefix("r2", "Id")}
            from {QueryHelper.QuoteTable("requests")} r2
            where (
                {QueryHelper.QuoteColumnWithPrefix("r2", COL_TABLEAU_VIEW_ID)} = {QueryHelper.QuoteColumnWithPrefix("requests", COL_TABLEAU_VIEW_ID)}
                or ({QueryHelper.QuoteColumnWithPrefix("r2", COL_TABLEAU_VIEW_ID)} is null and {QueryHelper.QuoteColumnWithPrefix("requests", COL_TABLEAU_VIEW_ID)} is null)
                )
              and {QueryHelper.QuoteColumnWithPrefix("r2", "Duration")} = max({QueryHelper.QuoteColumnWithPrefix("requests", "Duration")})
            order by {QueryHelper.QuoteColumnWithPrefix("r2", "StartTimestampUtc")} desc
            {QueryHelper.Limit(1)}
        ) as {QueryHelper.QuoteColumn(COL_MAX_REQUEST_DURATION_ID)}
    from {QueryHelper.QuoteTable("requests")}
    group by {QueryHelper.QuotedColumnList(GroupColumns)}
) r
left join (
    select
        {QueryHelper.QuoteColumn(COL_TABLEAU_VIEW_ID)},
        avg({QueryHelper.QuoteColumn("Duration")}) as {QueryHelper.QuoteColumn(COL_AVG_QUERY_DURATION)},
        max({QueryHelper.QuoteColumn("Duration")}) as {QueryHelper.QuoteColumn(COL_MAX_QUERY_DURATION)},
        (
            select {QueryHelper.QuoteColumnWithPrefix("q2", "Id")}
            from {QueryHelper.QuoteTable("queries")} q2
            where (
                {QueryHelper.QuoteColumnWithPrefix("q2", COL_TABLEAU_VIEW_ID)} = {QueryHelper.QuoteColumnWithPrefix("queries", COL_TABLEAU_VIEW_ID)}
                or ({QueryHelper.QuoteColumnWithPrefix("q2", COL_TABLEAU_VIEW_ID)} is null and {QueryHelper.QuoteColumnWithPrefix("queries", COL_TABLEAU_VIEW_ID)} is null)
                )
              and {QueryHelper.QuoteColumnWithPrefix("q2", "Duration")} = max({QueryHelper.QuoteColumnWithPrefix("queries", "Duration")})
            order by {QueryHelper.QuoteColumnWithPrefix("q2", "StartTimestampUtc")} desc
            {QueryHelper.Limit(1)}
        ) as {QueryHelper.QuoteColumn(COL_MAX_QUERY_DURATION_ID)}
    from {QueryHelper.QuoteTable("queries")}
    group by {QueryHelper.QuoteColumn(COL_TABLEAU_VIEW_ID)}
) q on (
    {QueryHelper.QuoteColumnWithPrefix("r", COL_TABLEAU_VIEW_ID)} = {QueryHelper.QuoteColumnWithPrefix("q", COL_TABLEAU_VIEW_ID)}
    or ({QueryHelper.QuoteColumnWithPrefix("r", COL_TABLEAU_VIEW_ID)} is null and {QueryHelper.QuoteColumnWithPrefix("q", COL_TABLEAU_VIEW_ID)} is null)
    )
{orderBy}
{QueryHelper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
";
        }

        /// <summary>
        /// Reads at most one page of rows. A row beyond the page size is counted but not read. With
        /// page size 20 and 21 rows returned, 20 items are built and hasMoreResults is true; with
        /// exactly 20 rows it is false. A page size of zero stops at the first row, giving no
        /// items, with hasMoreResults true if any row came back.
        /// </summary>
        public VizQLSessionRequestStatsByTableauViewQueryResult Read(IDataReader reader)
        {
            Guard.AgainstNull(reader, nameof(reader));

            var rowCount = 0;
            var items = new List<IVizQLSessionViewListItem>();

            while (reader.Read())
            {
                rowCount++;
                if (rowCount > _pageSize)
                    break;

                // Any view, workbook, site or container column may be null because the CTE reaches
                // them through left joins, so ids and flags are read as nullable.
                var viewId = reader.GetNullableInt64(COL_TABLEAU_VIEW_ID);
                var viewName = reader.GetString(COL_TABLEAU_VIEW_NAME);
                var viewContentUrl = reader.GetString(COL_TABLEAU_VIEW_CONTENT_URL);
                var viewIsPopulated = reader.GetNullableBoolean(COL_TABLEAU_VIEW_IS_POPULATED);
                var workbookId = reader.GetNullableInt64(COL_TABLEAU_WORKBOOK_ID);
                var workbookName = reader.GetString(COL_TABLEAU_WORKBOOK_NAME);
                var workbookContentUrl = reader.GetString(COL_TABLEAU_WORKBOOK_CONTENT_URL);
                var workbookIsPopulated = reader.GetNullableBoolean(COL_TABLEAU_WORKBOOK_IS_POPULATED);
                var siteId = reader.GetNullableInt64(COL_TABLEAU_SITE_ID);
                var siteName = reader.GetString(COL_TABLEAU_SITE_NAME);
                var siteContentUrl = reader.GetString(COL_TABLEAU_SITE_CONTENT_URL);
                var siteIsPopulated = reader.GetNullableBoolean(COL_TABLEAU_SITE_IS_POPULATED);
                var siteEnvironmentId = reader.GetNullableInt32(COL_TABLEAU_SITE_ENVIRONMENT_ID);
                var containerId = reader.GetNullableInt64(COL_TABLEAU_CONTAINER_ID);
                // A null container type becomes the enum's default value.
                var containerType = reader.GetNullableEnumValue<TableauContainerType>(COL_TABLEAU_CONTAINER_TYPE).GetValueOrDefault();
                var containerName = reader.GetString(COL_TABLEAU_CONTAINER_NAME);
                var containerIsPopulated = reader.GetNullableBoolean(COL_TABLEAU_CONTAINER_IS_POPULATED);
                // COUNT never yields null, so the total is read as a plain Int64.
                var totalRequests = reader.GetInt64(COL_TOTAL_REQUESTS);
                var avgRequestDuration = reader.GetNullableTimeSpanFromMilliseconds(COL_AVG_REQUEST_DURATION);
                var maxRequestDuration = reader.GetNullableTimeSpanFromMilliseconds(COL_MAX_REQUEST_DURATION);
                var maxRequestDurationId = reader.GetNullableInt64(COL_MAX_REQUEST_DURATION_ID);
                // Query figures are null whenever the left join found no data queries for the
                // view.
                var avgQueryDuration = reader.GetNullableTimeSpanFromMilliseconds(COL_AVG_QUERY_DURATION);
                var maxQueryDuration = reader.GetNullableTimeSpanFromMilliseconds(COL_MAX_QUERY_DURATION);
                var maxQueryDurationId = reader.GetNullableInt64(COL_MAX_QUERY_DURATION_ID);

                // The hierarchy is built from the leaves up: site and container first, then the
                // workbook that holds them, then the view. Each level exists only when its id is
                // present, and a null IsPopulated is treated as false.
                var site = siteId.HasValue
                    ? new ListQueryTableauSite(siteId.Value, siteName, siteContentUrl, siteIsPopulated.GetValueOrDefault(), siteEnvironmentId.Value)
                    : null;
                var container = containerId.HasValue
                    ? new ListQueryTableauContainer(containerId.Value, containerType, containerName, containerIsPopulated.GetValueOrDefault())
                    : null;
                var workbook = workbookId.HasValue
                    ? new ListQueryTableauWorkbook(workbookId.Value, workbookName, workbookContentUrl, workbookIsPopulated.GetValueOrDefault(), site, container)
                    : null;
                var view = viewId.HasValue
                    ? new ListQueryTableauView(viewId.Value, viewName, viewContentUrl, viewIsPopulated.GetValueOrDefault(), workbook)
                    : null;

                items.Add(new VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem(
                    view,
                    totalRequests,
                    avgRequestDuration,
                    maxRequestDuration,
                    maxRequestDurationId,
                    avgQueryDuration,
                    maxQueryDuration,
                    maxQueryDurationId));
            }

            // Only a row past the page size makes this true, because the loop stops on the first
            // such row.
            var hasMoreResults = rowCount > _pageSize;
            // The same sort fields go into the result, so callers see the sort that was actually
            // applied.
            return new VizQLSessionRequestStatsByTableauViewQueryResult(items, _pageNumber, _pageSize, hasMoreResults, _sortFields);
        }

        /// <summary>
        /// The four fields a caller can sort by. Each pairs an in-memory sorter key from
        /// ViewListItem with the quoted SQL column used for ORDER BY, and each is created with
        /// ascending direction.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            public ISortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem> Name { get; }

            public ISortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem> RequestCount { get; }

            public ISortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem> RequestDuration { get; }

            public ISortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem> QueryDuration { get; }

            public SortableFields(VizQLSessionRequestStatsByTableauViewQuery query)
            {
                // Only the name field carries a NULLS FIRST suffix, matching the default ORDER BY
                // that SetupDbCommand uses when no sort is requested.
                Name = new SortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem, string>(
                    VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem.NameSorter,
                    false,
                    ListSortDirection.Ascending,
                    null,
                    query.QueryHelper.QuoteColumn(query._sortableViewNameSql),
                    "NULLS FIRST");
                RequestCount = new SortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem, long>(
                    VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem.RequestCountSorter,
                    false,
                    ListSortDirection.Ascending,
                    null,
                    query.QueryHelper.QuoteColumn(query._sortableViewRequestCountSql),
                    null);
                RequestDuration = new SortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem, TimeSpan?>(
                    VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem.RequestDurationSorter,
                    false,
                    ListSortDirection.Ascending,
                    null,
                    query.QueryHelper.QuoteColumn(query._sortableViewRequestDurationSql),
                    null);
                QueryDuration = new SortableField<VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem, TimeSpan?>(
                    VizQLSessionRequestStatsByTableauViewQueryResult.ViewListItem.QueryDurationSorter,
                    false,
                    ListSortDirection.Ascending,
                    null,
                    query.QueryHelper.QuoteColumn(query._sortableViewQueryDurationSql),
                    null);
            }

            /// <summary>
            /// Yields the fields in a fixed order: name, request count, request duration, query
            /// duration.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return Name;
                yield return RequestCount;
                yield return RequestDuration;
                yield return QueryDuration;
            }
        }
    }

    public class VizQLSessionRequestStatsByTableauViewQueryResult
    {
        public ISortableUnboundedPagedResults<IVizQLSessionViewListItem, VizQLSessionRequestStatsByTableauViewQuery.SortableFields> Results { get; }

        /// <summary>
        /// The paged-results constructor receives !hasMoreResults, which is true when Read saw no
        /// row past the page.
        /// </summary>
        public VizQLSessionRequestStatsByTableauViewQueryResult(IList<IVizQLSessionViewListItem> items, int pageNumber, int pageSize, bool hasMoreResults, VizQLSessionRequestStatsByTableauViewQuery.SortableFields sortFields)
        {
            Results = new SortableUnboundedPagedResults<IVizQLSessionViewListItem, VizQLSessionRequestStatsByTableauViewQuery.SortableFields>(
                items, !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        /// <summary>
        /// One row of the per-view summary; TableauView is null for the group of requests that had
        /// no view.
        /// </summary>
        public sealed class ViewListItem : IVizQLSessionViewListItem
        {
            /// <summary>
            /// TotalRequests must not be negative. Request duration figures are kept only when at
            /// least one request was counted and otherwise stay null. Query figures are copied as
            /// given and are null for views with no data queries.
            /// </summary>
            public ViewListItem(ITableauView view, long totalRequests, TimeSpan? avgRequestDuration, TimeSpan? maxRequestDuration, long? maxRequestDurationId, TimeSpan? avgQueryDuration, TimeSpan? maxQueryDuration, long? maxQueryDurationId)
            {
                TableauView = view;
                TotalRequests = Guard.AgainstNumbersLessThanZero(totalRequests, nameof(totalRequests));
                if (totalRequests > 0)
                {
                    AverageRequestDuration = avgRequestDuration;
                    MaxRequestDuration = maxRequestDuration;
                    MaxRequestDurationId = maxRequestDurationId;
                }
                AverageQueryDuration = avgQueryDuration;
                MaxQueryDuration = maxQueryDuration;
                MaxQueryDurationId = maxQueryDurationId;
            }

            public ITableauView TableauView { get; }

            public long TotalRequests { get; }

            public TimeSpan? AverageRequestDuration { get; }

            public TimeSpan? MaxRequestDuration { get; }

            public long? MaxRequestDurationId { get; }

            public TimeSpan? AverageQueryDuration { get; }

            public TimeSpan? MaxQueryDuration { get; }

            public long? MaxQueryDurationId { get; }

            /// <summary>
            /// Each sorter key pairs a property selector with a string key; for example,
            /// requestCount selects TotalRequests. The name key reads TableauView.Name, and both
            /// duration keys read the averages.
            /// </summary>
            public static SorterKey<ViewListItem, string> NameSorter { get; } =
                new SorterKey<ViewListItem, string>(x => x.TableauView.Name, "view");

            public static SorterKey<ViewListItem, long> RequestCountSorter { get; } =
                new SorterKey<ViewListItem, long>(x => x.TotalRequests, "requestCount");

            public static SorterKey<ViewListItem, TimeSpan?> RequestDurationSorter { get; } =
                new SorterKey<ViewListItem, TimeSpan?>(x => x.AverageRequestDuration, "requestDuration");

            public static SorterKey<ViewListItem, TimeSpan?> QueryDurationSorter { get; } =
                new SorterKey<ViewListItem, TimeSpan?>(x => x.AverageQueryDuration, "queryDuration");
        }
    }
}
