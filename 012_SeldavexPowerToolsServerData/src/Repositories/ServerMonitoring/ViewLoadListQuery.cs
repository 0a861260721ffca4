/*
 * Builds and reads one page of initial-load view requests for an environment, with optional
 * filters and user-chosen sorting. The constructor assembles SQL expression fragments.
 * `SortableFields` wraps the same fragments, so a sort key maps to the expression used in the
 * SELECT. Calls must run in order: constructor, then `SetupDbCommand` on a command, then `Read` on
 * that command's reader. `SetupDbCommand` assembles the SQL with optional filter clauses, each
 * paired with its own parameter. `Read` turns each row into nested site, container, workbook and
 * view objects inside a list item. It uses a row past the page size to decide whether more pages
 * exist, and `ViewLoadListQueryResult` wraps the items with the paging and sort state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The query holds the search options, paging values and the resolved sort state for one
    /// execution. The same instance must serve both `SetupDbCommand` and `Read`, because
    /// `_pageSize` sets both the requested row count and the cutoff while reading.
    /// </summary>
    public class ViewLoadListQuery : IDbQuery<ViewLoadListQueryResult>
    {
        /// <summary>
        /// Output column aliases, quoted in the SELECT and read back by name in `Read`, so both
        /// sides must stay equal. `COL_WORKBOOK_ID` and `COL_CONTAINER_ID` also serve as the join
        /// column names on the VW and WB tables, so renaming either one changes the joins as well.
        /// </summary>
        internal const string COL_CONTAINER_ID = "ContainerId";
        internal const string COL_CONTAINER_TYPE = "ContainerType";
        internal const string COL_CONTAINER_NAME = "ContainerName";
        internal const string COL_CONTAINER_POPULATED = "ContainerPopulated";
        internal const string COL_WORKBOOK_ID = "WorkbookId";
        internal const string COL_WORKBOOK_NAME = "WorkbookName";
        internal const string COL_WORKBOOK_URL = "WorkbookContentUrl";
        internal const string COL_WORKBOOK_POPULATED = "WorkbookPopulated";
        internal const string COL_VIEW_ID = "ViewId";
        internal const string COL_VIEW_NAME = "ViewName";
        internal const string COL_VIEW_URL = "ViewContentUrl";
        internal const string COL_VIEW_POPULATED = "ViewPopulated";
        internal const string COL_VIEW_ILR_CATEGORY = "ViewILRCategory";
        internal const string COL_SITE_ID = "SiteId";
        internal const string COL_SITE_NAME = "SiteName";
        internal const string COL_SITE_URL = "SiteContentUrl";
        internal const string COL_SITE_POPULATED = "SitePopulated";
        internal const string COL_START_TIMESTAMP = "StartTimestamp";
        internal const string COL_END_TIMESTAMP = "EndTimestamp";

        private readonly IQueryHelper _helper;
        private readonly SearchOptions _options;
        private readonly int _pageNumber;
        private readonly int _pageSize;
        private readonly SortableFields _sortFields;
        /// <summary>
        /// SQL fragments built once in the constructor. `SortableFields` reads them and the SELECT
        /// reuses the two timestamp aggregates, so sorting and output refer to the same
        /// expressions.
        /// </summary>
        private readonly string _sortableWorkbookNameSql;
        private readonly string _sortableViewNameSql;
        private readonly string _sortableSiteNameSql;
        private readonly string _sortableUsernameSql;
        private readonly string _startTimestampSql;
        private readonly string _endTimestampSql;
        private readonly string _sortableDurationSql;
        private readonly string _sortableInitialLoadRequestCategory;

        /// <summary>
        /// Null helper or options throw at once. Page number and page size are stored without
        /// checks, and the sort request goes straight to the sort collection.
        /// </summary>
        public ViewLoadListQuery(IQueryHelper helper, SearchOptions options, int pageNumber, int pageSize, SortByFieldRequest sortRequest)
        {
            _helper = helper ?? throw new ArgumentNullException(nameof(helper));
            _options = options ?? throw new ArgumentNullException(nameof(options));
            _pageNumber = pageNumber;
            _pageSize = pageSize;
            // COALESCE falls back to the content URL when the name is null, so rows with no name
            // still get a sort value instead of grouping as nulls.
            _sortableWorkbookNameSql = $"COALESCE({_helper.QuoteColumnWithPrefix("WB", "Name")}, {_helper.QuoteColumnWithPrefix("WB", "ContentUrl")})";
            _sortableViewNameSql = $"COALESCE({_helper.QuoteColumnWithPrefix("VW", "Name")}, {_helper.QuoteColumnWithPrefix("VW", "ContentUrlViewSegment")})";
            _sortableSiteNameSql = $"COALESCE({_helper.QuoteColumnWithPrefix("ST", "Name")}, {_helper.QuoteColumnWithPrefix("ST", "ContentUrl")})";
            // MIN and MAX aggregate over the grouped request rows; these same expressions become
            // the start and end timestamp columns in the SELECT.
            _startTimestampSql = "MIN(" + _helper.QuoteColumnWithPrefix("R", "StartTimestampUtc") + ")";
            _endTimestampSql = "MAX(" + _helper.QuoteColumnWithPrefix("R", "EndTimestampUtc") + ")";
            // The duration sort expression comes from the helper, built from the two aggregate
            // expressions rather than from a stored duration column.
            _sortableDurationSql = _helper.DateDiffMillisecondsRaw(_startTimestampSql, _endTimestampSql);
            _sortableUsernameSql = _helper.QuoteColumnWithPrefix("R", "TableauUsername");
            _sortableInitialLoadRequestCategory = _helper.QuoteColumnWithPrefix("R", "InitialLoadRequestCategory");
            // This step must come after every fragment above is assigned, because `SortableFields`
            // copies the private fragment fields of this query when it is created.
            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }

        /// <summary>
        /// Each sort key pairs an in-memory sorter with the SQL expression that
        /// `GetSqlOrderByClause` emits for the database sort.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            public SortableFields(ViewLoadListQuery query)
            {
                if (query == null)
                {
                    throw new ArgumentNullException(nameof(query));
                }

                WorkbookName = new SortableField<TableauWorkbook, string>(TableauWorkbook.NameSorter, false, ListSortDirection.Ascending, null, query._sortableWorkbookNameSql);
                ViewName = new SortableField<TableauView, string>(TableauView.NameSorter, false, ListSortDirection.Ascending, null, query._sortableViewNameSql);
                SiteName = new SortableField<TableauSite, string>(TableauSite.NameSorter, false, ListSortDirection.Ascending, null, query._sortableSiteNameSql);
                // Only the username field carries the "NULLS LAST" suffix, so requests without a
                // username come after named ones.
                TableauUsername = new SortableField<GatewayRequest, string>(GatewayRequest.TableauUsernameSorter, false, ListSortDirection.Ascending, null, query._sortableUsernameSql, sqlExpressionSuffix: "NULLS LAST");
                // This is the only field given true as its second argument, and it defaults to
                // descending start time.
                StartTimestampUtc = new SortableField<GatewayRequest, DateTime?>(GatewayRequest.StartTimestampUtcSorter, true, ListSortDirection.Descending, null, query._startTimestampSql);
                Duration = new SortableField<GatewayRequest, TimeSpan>(GatewayRequest.DurationSorter, false, ListSortDirection.Descending, null, query._sortableDurationSql);
                InitialLoadRequestCategory = new SortableField<GatewayRequest, InitialLoadRequestCategory?>(GatewayRequest.InitialLoadRequestCategorySorter, false, ListSortDirection.Ascending, null, query._sortableInitialLoadRequestCategory);
            }

            public ISortableField<TableauWorkbook> WorkbookName { get; }
            public ISortableField<TableauView> ViewName { get; }
            public ISortableField<TableauSite> SiteName { get; }
            public ISortableField<GatewayRequest> StartTimestampUtc { get; }
            public ISortableField<GatewayRequest> Duration { get; }
            public ISortableField<GatewayRequest> TableauUsername { get; }
            public ISortableField<GatewayRequest> InitialLoadRequestCategory { get; }

            /// <summary>
            /// Ties go to view name when workbook name is the active sort, and to start timestamp
            /// in every other case.
            /// </summary>
            protected override ISortableField GetSecondaryField()
            {
                if (WorkbookName.IsActive)
                {
                    return ViewName;
                }
                return StartTimestampUtc;
            }

            /// <summary>
            /// The fields are yielded in a fixed order, and every sort key the class exposes
            /// appears exactly once.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return WorkbookName;
                yield return ViewName;
                yield return SiteName;
                yield return StartTimestampUtc;
                yield return Duration;
                yield return TableauUsername;
                yield return InitialLoadRequestCategory;
            }
        }

        /// <summary>
        /// Filter values for one query; each one set turns on a matching clause in
        /// `SetupDbCommand`.
        /// </summary>
        public sealed class SearchOptions
        {
            /// <summary>
            /// Gets the username to match against the "TableauUsername" column of the GatewayRequest table.
            /// </summary>
            public string Username { get; set; }

            /// <summary>
            /// Always applied, because the WHERE clause compares against this value on every run.
            /// </summary>
            public int EnvironmentId { get; set; }

            public DateRange? TimeWindow { get; set; }

            /// <summary>
            /// The minimum and maximum duration properties below are derived from this range.
            /// </summary>
            public TimeSpanRange DurationRange { get; set; }

            /// <summary>
            /// Gets the inclusive minimum duration of request actions to include in the results.
            /// </summary>
            public TimeSpan? MinimumDuration => DurationRange.GetInclusiveLowerBoundOrNull();
            /// <summary>
            /// Gets the inclusive maximum duration of request actions to include in the results.
            /// </summary>
            public TimeSpan? MaximumDuration => DurationRange.GetInclusiveUpperBoundOrNull();

            public long? SiteId { get; set; }
            public int? ViewId { get; set; }

            public string ViewName { get; set; }

            public InitialLoadRequestCategory? InitialLoadRequestCategory { get; set; }
        }

        /// <summary>
        /// Builds the full command text and parameters for one page; `cmd` must not be null.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            cmd.CommandType = CommandType.Text;

            // Each optional clause starts empty and gets "AND ..." text plus a parameter only when
            // its option is set. An unset option leaves a blank line in the template below.
            var minDurationClause = String.Empty;
            if (_options.MinimumDuration.HasValue)
            {
                minDurationClause = "AND " + _helper.QuoteColumnWithPrefix("R", "Duration") + " >= @minDuration";
                // Durations are sent as total milliseconds, so a 1.5 second minimum becomes 1500
                // compared against `R.Duration`.
                cmd.AddParameter("minDuration", _options.MinimumDuration.Value.TotalMilliseconds);
            }

            var maxDurationClause = String.Empty;
            if (_options.MaximumDuration.HasValue)
            {
                maxDurationClause = "AND " + _helper.QuoteColumnWithPrefix("R", "Duration") + " <= @maxDuration";
                cmd.AddParameter("maxDuration", _options.MaximumDuration.Value.TotalMilliseconds);
            }

            var viewNameClause = String.Empty;
            // Prefer view id over view name!
            if (_options.ViewId.HasValue)
            {
                // When both view id and view name are set, only the id filter is built and the
                // name is ignored.
                viewNameClause = "AND " + _helper.QuoteColumnWithPrefix("VW", "Id") + " = @viewId";
                cmd.AddParameter("viewId", _options.ViewId);
            }
            else if (!String.IsNullOrWhiteSpace(_options.ViewName))
            {
                // Case-insensitive LIKE on the view name, falling back to the view URL segment
                // when the name is null, to match the view sort expression.
                viewNameClause = "AND " + _helper.LikeLiteralInsensitive("COALESCE(" + _helper.QuotedColumnListWithPrefix("VW", "Name", "ContentUrlViewSegment") + ")", "@viewName", true, true);
                cmd.AddParameter("viewName", _options.ViewName);
            }

            // The helper adds any parameters it needs to `cmd` itself and may return an empty
            // string. The AND prefix is added only when the helper returns text.
            var usernameClause = _helper.SearchClauseForTableauUserColumns(cmd, _options.Username, "R", "TableauUserDomain", "TableauUsername");
            if (!String.IsNullOrEmpty(usernameClause))
            {
                usernameClause = "AND " + usernameClause;
            }

            var initialLoadRequestClause = String.Empty;
            if (_options.InitialLoadRequestCategory.HasValue)
            {
                // The opening parenthesis is closed in both branches below. For
                // `UnpopulatedWithView` the clause also matches rows whose category is null.
                initialLoadRequestClause = "AND ("+ _helper.QuoteColumnWithPrefix("R", "InitialLoadRequestCategory") + " = @initialLoadRequest";
                if (_options.InitialLoadRequestCategory == InitialLoadRequestCategory.UnpopulatedWithView)
                {
                    initialLoadRequestClause = initialLoadRequestClause +" OR "+ _helper.QuoteColumnWithPrefix("R", "InitialLoadRequestCategory") + " is null )";
                }
                else
                {
                    initialLoadRequestClause = initialLoadRequestClause + ")";
                }

                // The enum is sent as its integer value, the same form the column is read back as
                // in `Read`.
                cmd.AddParameter("initialLoadRequest", (int)_options.InitialLoadRequestCategory);
            }

            var siteIdClause = String.Empty;
            if (_options.SiteId.HasValue)
            {
                // Filters on the request's site column, not the joined site table's id.
                siteIdClause = "AND " + _helper.QuoteColumnWithPrefix("R", GatewayRequest.TableauSiteIdColumnName) + " = @siteId";
                cmd.AddParameter("siteId", _options.SiteId.Value);
            }

            var timeWindowClause = String.Empty;
            if (_options.TimeWindow.HasValue)
            {
                // Both bounds are inclusive and apply to the raw request start timestamp. The
                // dates are forced to UTC kind before being bound.
                timeWindowClause = $@"AND {_helper.QuoteColumnWithPrefix("R", "StartTimestampUtc")} >= @start
  AND {_helper.QuoteColumnWithPrefix("R", "StartTimestampUtc")} <= @end";
                cmd.AddParameter("start", _options.TimeWindow.Value.StartDate.EnsureUtcKind());
                cmd.AddParameter("end", _options.TimeWindow.Value.EndDate.EnsureUtcKind());
            }

            // The site join is inner, so requests with no matching site row are dropped. View,
            // workbook and container are left joins and may come back null. Request and view
            // request types are inlined as integer literals. Rows are grouped per request id, and
            // `R.Id` is added to ORDER BY after the user's sort as a final tie-breaker, which
            // keeps page boundaries fixed. `_pageSize + 1` is passed to the paging helper so
            // `Read` can detect a further page.
            cmd.CommandText = $@"
SELECT {_helper.QuoteColumnWithPrefix("R", "Id")},
       {_helper.QuoteColumnWithPrefix("R", "VizQLSessionId")},
       {_startTimestampSql} as {_helper.QuoteColumn(COL_START_TIMESTAMP)},
       {_endTimestampSql} as {_helper.QuoteColumn(COL_END_TIMESTAMP)},
       {_helper.QuoteColumnWithPrefix("R", "TableauUsername")},
       {_helper.QuoteColumnWithPrefix("R", "TableauUserDomain")},
       {_helper.QuoteColumnWithPrefix("R", "InitialLoadRequestCategory")} as {_helper.QuoteColumn(COL_VIEW_ILR_CATEGORY)},
       {_helper.QuoteColumnWithPrefix("VW", TableauView.IdColumnName)} as {_helper.QuoteColumn(COL_VIEW_ID)},
       {_helper.QuoteColumnWithPrefix("VW", TableauView.IsPopulatedColumnName)} as {_helper.QuoteColumn(COL_VIEW_POPULATED)},
       {_helper.QuoteColumnWithPrefix("VW", TableauView.NameColumnName)} as {_helper.QuoteColumn(COL_VIEW_NAME)},
       {_helper.QuoteColumnWithPrefix("VW", TableauView.ContentUrlViewSegmentColumnName)} as {_helper.QuoteColumn(COL_VIEW_URL)},
       {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.IdColumnName)} as {_helper.QuoteColumn(COL_WORKBOOK_ID)},
       {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.IsPopulatedColumnName)} as {_helper.QuoteColumn(COL_WORKBOOK_POPULATED)},
       {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.NameColumnName)} as {_helper.QuoteColumn(COL_WORKBOOK_NAME)},
       {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.ContentUrlColumnName)} as {_helper.QuoteColumn(COL_WORKBOOK_URL)},
       {_helper.QuoteColumnWithPrefix("CN", TableauContainer.IsPopulatedColumnName)} as {_helper.QuoteColumn(COL_CONTAINER_POPULATED)},
       {_helper.QuoteColumnWithPrefix("CN", TableauContainer.IdColumnName)} as {_helper.QuoteColumn(COL_CONTAINER_ID)},
       {_helper.QuoteColumnWithPrefix("CN", "Type")} as {_helper.QuoteColumn(COL_CONTAINER_TYPE)},
       {_helper.QuoteColumnWithPrefix("CN", TableauContainer.NamePropertyName)} as {_helper.QuoteColumn(COL_CONTAINER_NAME)},
       {_helper.QuoteColumnWithPrefix("ST", TableauSite.IsPopulatedColumnName)} as {_helper.QuoteColumn(COL_SITE_POPULATED)},
       {_helper.QuoteColumnWithPrefix("ST", TableauSite.IdColumnName)} as {_helper.QuoteColumn(COL_SITE_ID)},
       {_helper.QuoteColumnWithPrefix("ST", TableauSite.NameColumnName)} as {_helper.QuoteColumn(COL_SITE_NAME)},
       {_helper.QuoteColumnWithPrefix("ST", TableauSite.ContentUrlColumnName)} as {_helper.QuoteColumn(COL_SITE_URL)}
 FROM {_helper.QuoteTable(GatewayRequest.TableName)} R
 JOIN {_helper.QuoteTable(TableauSite.TableName)} ST on {_helper.QuoteColumnWithPrefix("R", GatewayRequest.TableauSiteIdColumnName)} = {_helper.QuoteColumnWithPrefix("ST", TableauSite.IdColumnName)}
 LEFT JOIN {_helper.QuoteTable(TableauView.TableName)} VW on {_helper.QuoteColumnWithPrefix("R", GatewayRequest.TableauViewIdColumnName)} = {_helper.QuoteColumnWithPrefix("VW", TableauView.IdColumnName)}
 LEFT JOIN {_helper.QuoteTable(TableauWorkbook.TableName)} WB on {_helper.QuoteColumnWithPrefix("VW", COL_WORKBOOK_ID)} = {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.IdColumnName)}
 LEFT JOIN {_helper.QuoteTable(TableauContainer.TableName)} CN on {_helper.QuoteColumnWithPrefix("WB", COL_CONTAINER_ID)} = {_helper.QuoteColumnWithPrefix("CN", TableauContainer.IdColumnName)}
WHERE {_helper.QuoteColumnWithPrefix("r", "EnvironmentId")} = @environmentId
  {siteIdClause}
  AND {_helper.QuoteColumnWithPrefix("R", "RequestType")} = {((int) GatewayRequestType.ViewRequest).ToString("d")}
  AND {_helper.QuoteColumnWithPrefix("R", "ViewRequestType")} = {((int) ViewRequestType.InitialLoad).ToString("d")}
  {timeWindowClause}
  {minDurationClause}
  {maxDurationClause}
  {viewNameClause}
  {usernameClause}
  {initialLoadRequestClause}
GROUP BY {_helper.QuoteColumnWithPrefix("R", "Id")},
         {_helper.QuoteColumnWithPrefix("R", "VizQLSessionId")},
         {_helper.QuoteColumnWithPrefix("R", "TableauUsername")},
         {_helper.QuoteColumnWithPrefix("R", "TableauUserDomain")},
         {_helper.QuoteColumnWithPrefix("R", "InitialLoadRequestCategory")},
         {_helper.QuoteColumnWithPrefix("VW", TableauView.IsPopulatedColumnName)},
         {_helper.QuoteColumnWithPrefix("VW", TableauView.IdColumnName)},
         {_helper.QuoteColumnWithPrefix("VW", TableauView.NameColumnName)},
         {_helper.QuoteColumnWithPrefix("VW", TableauView.ContentUrlColumnName)},
         {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.IdColumnName)},
         {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.IsPopulatedColumnName)},
         {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.NameColumnName)},
         {_helper.QuoteColumnWithPrefix("WB", TableauWorkbook.ContentUrlColumnName)},
         {_helper.QuoteColumnWithPrefix("CN", TableauContainer.IdColumnName)},
         {_helper.QuoteColumnWithPrefix("CN", "Type")},
         {_helper.QuoteColumnWithPrefix("CN", TableauContainer.IsPopulatedColumnName)},
         {_helper.QuoteColumnWithPrefix("CN", TableauContainer.NamePropertyName)},
         {_helper.QuoteColumnWithPrefix("ST", TableauSite.IdColumnName)},
         {_helper.QuoteColumnWithPrefix("ST", TableauSite.IsPopulatedColumnName)},
         {_helper.QuoteColumnWithPrefix("ST", TableauSite.NameColumnName)},
         {_helper.QuoteColumnWithPrefix("ST", TableauSite.ContentUrlColumnName)},
         {_helper.QuoteColumnWithPrefix("VW", TableauView.ContentUrlViewSegmentColumnName)}
ORDER BY {_sortFields.GetSqlOrderByClause()}, {_helper.QuoteColumnWithPrefix("R", GatewayRequest.IdColumnName)}
{_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
";

            // Added last but needed on every run, since the environment filter is always in the
            // WHERE clause.
            cmd.AddParameter("environmentId", _options.EnvironmentId);
        }

        /// <summary>
        /// Expects the reader from a command prepared by `SetupDbCommand` on this same instance,
        /// since it reads the aliases defined there.
        /// </summary>
        public ViewLoadListQueryResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var items = new List<IViewLoadListItem>();

            // Consume results, keeping track of the size we add to our "items" list.
            var currentReadSize = 0;
            // `currentReadSize` counts rows seen, including the one that triggers the break.
            while (reader.Read())
            {
                currentReadSize++;
                // With a page size of 25, a 26th row stops the loop with 25 items and a count of
                // 26, so there are more results. If only 25 rows arrive, the count ends at 25 and
                // there are no more.
                if (currentReadSize > _pageSize)
                {
                    // We've reached the rows we asked for already. Just count these extra rows up and then confirm
                    // at the end of the method whether there's more results.
                    // No need to add these new rows to our "items" list.
                    break;
                }

                // The request id column is read and becomes the item's first constructor argument.
                var gatewayRequestId = reader.GetInt64(GatewayRequest.IdColumnName);

                // Columns from the left joins may be null, so ids default to 0, flags to false,
                // and the category to the enum value cast from 0.
                var workbookId = reader.GetNullableInt64(COL_WORKBOOK_ID) ?? default(long);
                var viewId = reader.GetNullableInt64(COL_VIEW_ID) ?? default(long);
                var viewName = reader.GetString(COL_VIEW_NAME);
                var viewUrl = reader.GetString(COL_VIEW_URL);
                var viewInitialLoadRequestCategory = (InitialLoadRequestCategory) (reader.GetNullableInt64(COL_VIEW_ILR_CATEGORY) ?? default(long));
                var workbookName = reader.GetString(COL_WORKBOOK_NAME);
                var workbookUrl = reader.GetString(COL_WORKBOOK_URL);
                // The container id stays nullable so that no container object is created when the
                // join found none.
                var containerId = reader.GetNullableInt64(COL_CONTAINER_ID);
                var containerType = reader.GetNullableEnumValue<TableauContainerType>(COL_CONTAINER_TYPE) ?? default(TableauContainerType);
                var containerName = reader.GetString(COL_CONTAINER_NAME);
                var containerPopulated = reader.GetNullableBoolean(COL_CONTAINER_POPULATED) ?? default(bool);
                var siteName = reader.GetString(COL_SITE_NAME);
                var siteUrl = reader.GetString(COL_SITE_URL);
                var startTime = reader.GetDateTime(COL_START_TIMESTAMP);
                var endTime = reader.GetDateTime(COL_END_TIMESTAMP);
                var viewPopulated = reader.GetNullableBoolean(COL_VIEW_POPULATED) ?? default(bool);
                var workbookPopulated = reader.GetNullableBoolean(COL_WORKBOOK_POPULATED) ?? default(bool);
                // Site columns are read as non-nullable, which relies on the inner join to the
                // site table.
                var siteId = reader.GetInt64(COL_SITE_ID);
                var sitePopulated = reader.GetBoolean(COL_SITE_POPULATED);
                var seldavexUsername = reader.GetString(GatewayRequest.TableauUsernameColumnName);
                var seldavexUserDomain = reader.GetString(GatewayRequest.TableauUserDomainColumnName);
                // Username and domain are combined into one value that may be empty.
                // `GetValueOrDefault` below turns that case into the default username.
                var username = Seldavex.PowerTools.Server.Interfaces.TableauUsernameExtensions.TryToGetTableauUsername(seldavexUsername,seldavexUserDomain);

                // The site takes its environment id from the search options, not from the row.
                var site = new ListQueryTableauSite(siteId, siteName, siteUrl, sitePopulated, _options.EnvironmentId);
                ListQueryTableauContainer container = null;
                if (containerId.HasValue)
                {
                    container = new ListQueryTableauContainer(containerId.Value, containerType, containerName, containerPopulated);
                }
                var workbook = new ListQueryTableauWorkbook(workbookId, workbookName, workbookUrl, workbookPopulated, site, container);
                var view = new ListQueryTableauView(viewId, viewName, viewUrl, viewPopulated, workbook);

                // The start and end times are the MIN and MAX aggregates, so the item's duration
                // spans the whole grouped request.
                var item = new ViewLoadListQueryResult.ListItem(gatewayRequestId, view, username.GetValueOrDefault(), startTime, endTime, viewInitialLoadRequestCategory);
                items.Add(item);
            }

            // The count exceeds the page size only when the loop broke on the extra row.
            var hasMoreResults = currentReadSize > _pageSize;
            // The time window and sort state are passed through so callers can show the criteria
            // that produced this page.
            return new ViewLoadListQueryResult(items, _options.TimeWindow, _pageNumber, _pageSize, hasMoreResults, _sortFields);
        }
    }

    /// <summary>
    /// Pairs one page of list items with the time window that filtered them.
    /// </summary>
    public class ViewLoadListQueryResult
    {
        public ViewLoadListQueryResult(IList<IViewLoadListItem> items, DateRange? timeWindow, int pageNumber, int pageSize, bool hasMoreResults, ViewLoadListQuery.SortableFields sortFields)
        {
            TimeWindow = timeWindow;

            // The paged results receive the negation of `hasMoreResults`, together with the page
            // number, page size and sort state.
            Results = new SortableUnboundedPagedResults<IViewLoadListItem, ViewLoadListQuery.SortableFields>(items, !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        public DateRange? TimeWindow { get; }
        public ISortableUnboundedPagedResults<IViewLoadListItem, ViewLoadListQuery.SortableFields> Results { get; }

        /// <summary>
        /// One initial-load request row in list form, with the username flattened to a string.
        /// </summary>
        public sealed class ListItem : IViewLoadListItem
        {
            public ListItem(long vizQLSessionId, ITableauView seldavexView, TableauUsername username, DateTime startTime, DateTime endTime, InitialLoadRequestCategory viewInitialLoadRequestCategory)
            {
                VizQLSessionId = vizQLSessionId;
                TableauView = seldavexView;
                Username = username.ToDomainUser();
                StartTime = startTime;
                EndTime = endTime;
                // Duration is end minus start. For example, a start of 10:00:00 and an end of
                // 10:00:02.5 give 2.5 seconds. It is not checked against a negative result.
                Duration = endTime.Subtract(startTime);
                InitialLoadRequestCategory = viewInitialLoadRequestCategory;
            }

            public ITableauView TableauView { get; }

            public TimeSpan Duration { get; }
            public DateTime StartTime { get; }
            public DateTime EndTime { get; }
            public string Username { get; }

            public long VizQLSessionId { get; }

            public InitialLoadRequestCategory InitialLoadRequestCategory { get; }
        }
    }
}
