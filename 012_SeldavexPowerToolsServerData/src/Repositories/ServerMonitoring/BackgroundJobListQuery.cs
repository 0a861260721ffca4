/*
 * Builds one page of background jobs for an environment and time window and turns the rows into a
 * sortable paged result. The constructor quotes the column expressions, builds SortableFields from
 * them and applies the caller's sort request. SetupDbCommand then writes the SQL text and
 * parameters from SearchOptions. Read consumes the reader, reading one row past the page size to
 * decide whether another page exists. The page number, page size, options and sort fields are
 * fixed at construction and shared by both methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// A single-use query object: all inputs arrive through the constructor, SetupDbCommand
    /// prepares the command from them, and Read interprets the rows that command returns.
    /// </summary>
    public class BackgroundJobListQuery : IDbQuery<BackgroundJobListQueryResult>
    {
        /// <summary>
        /// EnvironmentId and TimeWindow always become WHERE conditions; every other option adds a
        /// condition only when it is set, and a blank or whitespace-only name counts as not set.
        /// </summary>
        public sealed class SearchOptions
        {
            public int EnvironmentId { get; set; }

            public DateRange TimeWindow { get; set; }

            public TimeSpanRange? DurationRange { get; set; }

            /// <summary>
            /// Null when DurationRange is null; otherwise the range's inclusive lower bound, which
            /// SetupDbCommand turns into a "&gt;=" condition.
            /// </summary>
            public TimeSpan? MinDuration => DurationRange?.GetInclusiveLowerBoundOrNull();

            /// <summary>
            /// Null when DurationRange is null; otherwise the range's inclusive upper bound, used
            /// for a "&lt;=" condition.
            /// </summary>
            public TimeSpan? MaxDuration => DurationRange?.GetInclusiveUpperBoundOrNull();

            public long? SiteId { get; set; }

            /// <summary>
            /// Gates the site filter on its own: when true and SiteId is null, only jobs whose
            /// SiteId column IS NULL match, so "no site" is a filter value distinct from "any
            /// site".
            /// </summary>
            public bool IsFilteringSites { get; set; }

            public TableauBackgroundJobType? JobType { get; set; }

            public TableauBackgroundJobStatus? JobStatus { get; set; }

            public string DataSourceName { get; set; }

            public string WorkbookName { get; set; }
        }

        /// <summary>
        /// Pairs each sortable field with the SQL expression the query computed for it. The
        /// constructor therefore needs a query whose column strings are already assigned.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            public SortableFields(BackgroundJobListQuery query)
            {
                if (query == null)
                {
                    throw new ArgumentNullException(nameof(query));
                }

                // Duration and the two timestamp fields are created with descending direction; the
                // other fields are created without a direction argument.
                Duration = new SortableField<TableauBackgroundJob, TimeSpan?>(TableauBackgroundJob.DurationSorter,
                    direction: ListSortDirection.Descending, sqlExpression: query._durationSql);
                Name = new SortableField<TableauBackgroundJob, string>(TableauBackgroundJob.NameSorter,
                    sqlExpression: query._nameSql);
                Status = new SortableField<TableauBackgroundJob, TableauBackgroundJobStatus>(TableauBackgroundJob.StatusSorter,
                    sqlExpression: query._statusSql);
                Type = new SortableField<TableauBackgroundJob, TableauBackgroundJobType>(TableauBackgroundJob.TypeSorter,
                    sqlExpression: query._typeSql);
                // The in-memory key returns an empty string for every job, so the site order comes
                // from the SQL expression: the COALESCE of site name and content URL.
                Site = new SortableField<TableauBackgroundJob, string>(
                    new SorterKey<TableauBackgroundJob, string>(x => string.Empty, "site"), sqlExpression: query._siteNameSql);
                // The only field marked active, so a request that selects nothing leaves the list
                // ordered by start time, newest first.
                StartTimestampUtc = new SortableField<TableauBackgroundJob, DateTime?>(TableauBackgroundJob.StartTimestampUtcSorter,
                    isActive: true, sqlExpression: query._startTimestampSql, direction: ListSortDirection.Descending);
                TableauJobId = new SortableField<TableauBackgroundJob, int?>(TableauBackgroundJob.TableauJobIdSorter, sqlExpression: query._tableauJobIdSql);
                CreatedAtUtc = new SortableField<TableauBackgroundJob, DateTime?>(TableauBackgroundJob.CreatedAtUtcSorter,
                     sqlExpression: query._createdAtSql, direction: ListSortDirection.Descending);
            }

            public ISortableField<TableauBackgroundJob> Name { get; }

            public ISortableField<TableauBackgroundJob> Status { get; }

            public ISortableField<TableauBackgroundJob> Type { get; }

            public ISortableField<TableauBackgroundJob> StartTimestampUtc { get; }

            public ISortableField<TableauBackgroundJob> CreatedAtUtc { get; }

            public ISortableField<TableauBackgroundJob> Duration { get; }

            public ISortableField<TableauBackgroundJob> Site { get; }

            public ISortableField<TableauBackgroundJob> TableauJobId{ get; }

            protected override ISortableField GetSecondaryField()
            {
                return StartTimestampUtc;
            }

            /// <summary>
            /// All sortable fields are listed here.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return Name;
                yield return Status;
                yield return Type;
                yield return StartTimestampUtc;
                yield return CreatedAtUtc;
                yield return TableauJobId;
                yield return Duration;
                yield return Site;
            }
        }

        /// <summary>
        /// Each alias is used both in the SELECT list and as the column name in Read, so one
        /// constant keeps the SQL and the reader in step.
        /// </summary>
        private const string COL_SITE_ID = "SiteId";
        private const string COL_SITE_NAME = "SiteName";
        private const string COL_SITE_CONTENT_URL = "SiteContentUrl";
        private const string COL_SITE_POPULATED = "SitePopulated";
        private const string COL_TABLEAU_ENTITY_TYPE = "TableauEntityType";
        private const string COL_TABLEAU_ENTITY_NAME = "TableauEntityName";

        private readonly IQueryHelper _helper;
        private readonly int _pageNumber;
        private readonly int _pageSize;
        private readonly SortableFields _sortFields;
        private readonly SearchOptions _options;
        /// <summary>
        /// The T-prefixed strings below are quoted column expressions built once in the
        /// constructor; SortableFields uses them as the SQL expressions for ORDER BY.
        /// </summary>
        private readonly string _durationSql;
        private readonly string _nameSql;
        private readonly string _statusSql;
        private readonly string _typeSql;
        private readonly string _startTimestampSql;
        private readonly string _createdAtSql;
        private readonly string _siteNameSql;
        private readonly string _tableauJobIdSql;
        /// <summary>
        /// pageNumber and pageSize are stored without checks and are used only for the LIMIT/OFFSET
        /// clause and the row count in Read.
        /// </summary>
        public BackgroundJobListQuery(
            IQueryHelper helper,
            SearchOptions options,
            int pageNumber,
            int pageSize,
            SortByFieldRequest sortRequest)
        {
            _helper = Guard.AgainstNull(helper, nameof(helper));
            _options = Guard.AgainstNull(options, nameof(options));
            _pageNumber = pageNumber;
            _pageSize = pageSize;
            _durationSql = _helper.QuoteColumnWithPrefix("T", "Duration");
            _nameSql = _helper.QuoteColumnWithPrefix("T", "Name");
            _statusSql = _helper.QuoteColumnWithPrefix("T", "Status");
            _typeSql = _helper.QuoteColumnWithPrefix("T", "Type");
            _startTimestampSql = _helper.QuoteColumnWithPrefix("T", "StartTimestampUtc");
            _createdAtSql = _helper.QuoteColumnWithPrefix("T", "CreatedAt");
            _tableauJobIdSql = _helper.QuoteColumnWithPrefix("T", "TableauJobId");
            
            // Site sorting falls back to ContentUrl when the site has no name. For example, a site
            // with Name null and ContentUrl "sales" sorts as "sales". Jobs with no matching site
            // get NULL here.
            _siteNameSql = $"COALESCE({_helper.QuoteColumnWithPrefix("ST", "Name")}, " +
                $"{_helper.QuoteColumnWithPrefix("ST", "ContentUrl")})";
            // This must follow every column-string assignment above, because the SortableFields
            // constructor reads those fields; moving it earlier would hand it nulls.
            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }

        /// <summary>
        /// Every optional filter starts as an empty string and becomes an "AND ..." fragment, with
        /// its parameter added, only when its option is set. Empty fragments leave blank lines in
        /// the WHERE clause.
        /// </summary>
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            cmd.CommandType = CommandType.Text;

            var minDurationFilter = string.Empty;
            if (_options.MinDuration.HasValue)
            {
                minDurationFilter = $"AND {_helper.QuoteColumnWithPrefix("T", "Duration")} >= @minDuration";
                // The bound is sent as total milliseconds, so 90 seconds becomes 90000, and the
                // Duration column is compared against that number.
                cmd.AddParameter("minDuration", _options.MinDuration.Value.TotalMilliseconds);
            }
            
            var maxDurationFilter = string.Empty;
            if (_options.MaxDuration.HasValue)
            {
                maxDurationFilter = $"AND {_helper.QuoteColumnWithPrefix("T", "Duration")} <= @maxDuration";
                cmd.AddParameter("maxDuration", _options.MaxDuration.Value.TotalMilliseconds);
            }

            var jobStatusFilter = string.Empty;
            if (_options.JobStatus.HasValue)
            {
                jobStatusFilter = $"AND {_helper.QuoteColumnWithPrefix("T", "Status")} = @jobStatus";
                // Enum values are bound as their integer values.
                cmd.AddParameter("jobStatus", (int)_options.JobStatus.Value);
            }

            var jobTypeFilter = string.Empty;
            if (_options.JobType.HasValue)
            {
                jobTypeFilter = $"AND {_helper.QuoteColumnWithPrefix("T", "Type")} = @jobType";
                cmd.AddParameter("jobType", (int)_options.JobType.Value);
            }

            var siteFilter = string.Empty;
            if (_options.IsFilteringSites)
            {
                var siteColumn = _helper.QuoteColumnWithPrefix("T", COL_SITE_ID);
                // A site id binds as a parameter; without one, the filter asks for jobs with no
                // site (see IsFilteringSites).
                if (_options.SiteId.HasValue)
                {
                    siteFilter = $"AND {siteColumn} = @siteId";
                    cmd.AddParameter("siteId", _options.SiteId.Value);
                }
                else
                {
                    siteFilter = $"AND {siteColumn} IS NULL";
                }
            }

            var datasourceFilter = string.Empty;
            if (!string.IsNullOrWhiteSpace(_options.DataSourceName))
            {
                // The entity type is written into the SQL as the enum's numeric value (format
                // "D"), not as a parameter. The name is matched case-insensitively through the
                // helper's LIKE builder. Because these conditions test columns of the LEFT JOINed
                // ExtractRefresh table, jobs without an extract-refresh row drop out when this
                // filter is used.
                datasourceFilter = $"AND {_helper.QuoteColumnWithPrefix("ER", COL_TABLEAU_ENTITY_TYPE)} = " +
                    $"{ExtractRefreshEntityType.Datasource:D} " +
                    $"AND {_helper.LikeLiteralInsensitive(_helper.QuoteColumnWithPrefix("ER", COL_TABLEAU_ENTITY_NAME), "@dataSourceName", true, true)}";
                cmd.AddParameter("dataSourceName", _options.DataSourceName);
            }

            var workbookFilter = string.Empty;
            if (!string.IsNullOrWhiteSpace(_options.WorkbookName))
            {
                // Same shape as the datasource filter, with the workbook entity type and its own
                // parameter.
                workbookFilter = $"AND {_helper.QuoteColumnWithPrefix("ER", COL_TABLEAU_ENTITY_TYPE)} = " +
                    $"{ExtractRefreshEntityType.Workbook:D} " +
                    $"AND {_helper.LikeLiteralInsensitive(_helper.QuoteColumnWithPrefix("ER", COL_TABLEAU_ENTITY_NAME), "@workbookName", true, true)}";
                cmd.AddParameter("workbookName", _options.WorkbookName);
            }

            // Paginate
            cmd.CommandText = $@"
SELECT {_helper.QuotedColumnListWithPrefix("T", "Id", "Name", "CreatedAt", "StartTimestampUtc", "EndTimestampUtc", "Status", "Type", "TableauJobId")},
       {_helper.QuoteColumnWithPrefix("ST", "Id")} as {_helper.QuoteColumn(COL_SITE_ID)},
       {_helper.QuoteColumnWithPrefix("ST", "Name")} as {_helper.QuoteColumn(COL_SITE_NAME)},
       {_helper.QuoteColumnWithPrefix("ST", "ContentUrl")} as {_helper.QuoteColumn(COL_SITE_CONTENT_URL)},
       {_helper.QuoteColumnWithPrefix("ST", "IsPopulated")} as {_helper.QuoteColumn(COL_SITE_POPULATED)},
       {_helper.QuoteColumnWithPrefix("ER", COL_TABLEAU_ENTITY_TYPE)} as {_helper.QuoteColumn(COL_TABLEAU_ENTITY_TYPE)},
       {_helper.QuoteColumnWithPrefix("ER", COL_TABLEAU_ENTITY_NAME)} as {_helper.QuoteColumn(COL_TABLEAU_ENTITY_NAME)}
FROM {_helper.QuoteTable("TableauBackgroundJob")} T
LEFT JOIN {_helper.QuoteTable("ExtractRefresh")} ER on {_helper.QuoteColumnWithPrefix("T", "Id")} = {_helper.QuoteColumnWithPrefix("ER", "JobId")}
LEFT JOIN {_helper.QuoteTable("TableauSite")} ST on {_helper.QuoteColumnWithPrefix("T", COL_SITE_ID)} = {_helper.QuoteColumnWithPrefix("ST", "Id")}
WHERE {_helper.QuoteColumnWithPrefix("T", "EnvironmentId")} = @environmentId
  AND {_helper.QuoteColumnWithPrefix("T", "StartTimestampUtc")} >= @start
  AND {_helper.QuoteColumnWithPrefix("T", "StartTimestampUtc")} <= @end
  {siteFilter}
  {jobStatusFilter}
  {jobTypeFilter}
  {minDurationFilter}
  {maxDurationFilter}
  {datasourceFilter}
  {workbookFilter}
ORDER BY {_sortFields.GetSqlOrderByClause()}, {_helper.QuoteColumnWithPrefix("T", "Id")}
{_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
";

            // Both ends of the window are converted to UTC and are inclusive, matching ">=" and
            // "<=" on StartTimestampUtc.
            cmd.AddParameter("start", _options.TimeWindow.StartDate.ToUniversalTime());
            cmd.AddParameter("end", _options.TimeWindow.EndDate.ToUniversalTime());
            cmd.AddParameter("environmentId", _options.EnvironmentId);
        }

        /// <summary>
        /// Counts rows as it goes and stops at the first row past _pageSize without mapping it. For
        /// example, with a page size of 20, 21 returned rows give 20 items and hasMoreResults true,
        /// while 15 rows give 15 items and false.
        /// </summary>
        public BackgroundJobListQueryResult Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var items = new List<IBackgroundJobListItem>();
            var count = 0;
            while (reader.Read())
            {
                count++;
                if (count > _pageSize)
                {
                    break;
                }

                var jobId = reader.GetInt64("Id");
                var name = reader.GetString("Name");
                var status = reader.GetEnumValue<TableauBackgroundJobStatus>("Status");
                var type = reader.GetEnumValue<TableauBackgroundJobType>("Type");
                var createdAt = reader.GetNullableDateTimeUtc("CreatedAt");
                var startTime = reader.GetNullableDateTimeUtc("StartTimestampUtc");
                var endTime = reader.GetNullableDateTimeUtc("EndTimestampUtc");
                var siteId = reader.GetNullableInt64(COL_SITE_ID);
                var siteName = reader.GetString(COL_SITE_NAME);
                var contentUrl = reader.GetString(COL_SITE_CONTENT_URL);
                var sitePopulated = reader.GetNullableBoolean(COL_SITE_POPULATED);
                var tableauEntityType = reader.GetNullableEnumValue<ExtractRefreshEntityType>(COL_TABLEAU_ENTITY_TYPE);
                var tableauEntityName = reader.GetString(COL_TABLEAU_ENTITY_NAME);
                var tableauJobId = reader.GetNullableInt32("TableauJobId");
                // The environment id comes from the search options, not from the row, because
                // every row already matched that environment in the WHERE clause.
                var model = new BackgroundJobListQueryResult.ListItem(jobId, tableauJobId,
                    name, status, type, createdAt, startTime, endTime,
                    siteId, siteName, contentUrl, sitePopulated, _options.EnvironmentId,
                    tableauEntityType, tableauEntityName);
                items.Add(model);
            }

            var hasMoreResults = count > _pageSize;
            return new BackgroundJobListQueryResult(items, _options.TimeWindow, _pageNumber, _pageSize, hasMoreResults, _sortFields);
        }
    }

    /// <summary>
    /// Wraps the mapped items, together with the time window, paging values and the sort state, so
    /// a caller can tell which page and ordering produced them.
    /// </summary>
    public class BackgroundJobListQueryResult
    {
        public sealed class ListItem : IBackgroundJobListItem
        {
            public ListItem(long jobId, int? tableauJobId, string name, TableauBackgroundJobStatus status, TableauBackgroundJobType type,
                DateTime? createdAt, DateTime? startTime, DateTime? endTime,
                long? siteId, string siteName, string siteContentUrl, bool? sitePopulated, int environmentId,
                ExtractRefreshEntityType? tableauEntityType, string tableauEntityName)
            {
                JobId = jobId;
                TableauJobId = tableauJobId;
                Name = name;
                Status = status;
                JobType = type;
                CreatedAtUtc = createdAt;
                StartTimestampUtc = startTime;
                EndTimestampUtc = endTime;
                // A Site object is built only when the join produced a site id; a NULL IsPopulated
                // is treated as false.
                if (siteId != null)
                {
                    Site = new ListQueryTableauSite(siteId.Value, siteName, siteContentUrl, sitePopulated ?? false, environmentId);
                }
                // Duration is computed here as end minus start rather than read from the Duration
                // column. For example, a start of 10:00:00 and an end of 10:02:30 give 2 minutes
                // 30 seconds. It stays null if either timestamp is missing.
                if (endTime != null && startTime != null)
                {
                    Duration = endTime.Value.Subtract(startTime.Value);
                }
                // ExtractRefresh stays null unless the joined row supplied both an entity type and
                // an entity name.
                if (tableauEntityType != null && tableauEntityName != null)
                {
                    ExtractRefresh = new ExtractRefreshDetail(tableauEntityType.Value, tableauEntityName);
                }
            }

            public TimeSpan? Duration { get; }

            public string Name { get; }

            public TableauBackgroundJobStatus Status { get; }

            public long JobId { get; }
            
            public int? TableauJobId { get; }

            public TableauBackgroundJobType JobType { get; }

            public DateTime? CreatedAtUtc { get; }

            public DateTime? StartTimestampUtc { get; }

            public DateTime? EndTimestampUtc { get; }

            public ListQueryTableauSite Site { get; }

            public IExtractRefresh ExtractRefresh { get; }
        }

        public class ExtractRefreshDetail : IExtractRefresh
        {
            public ExtractRefreshDetail(ExtractRefreshEntityType tableauEntityType, string tableauEntityName)
            {
                TableauEntityType = tableauEntityType;
                TableauEntityName = tableauEntityName;
            }

            public ExtractRefreshEntityType TableauEntityType { get; }

            public string TableauEntityName { get; }
        }
        public BackgroundJobListQueryResult(IList<IBackgroundJobListItem> items, DateRange timeWindow, int pageNumber, int pageSize, 
            bool hasMoreResults, BackgroundJobListQuery.SortableFields sortFields)
        {
            TimeWindow = timeWindow;
            // The negated flag is passed, so this argument is true exactly when Read did not see a
            // row beyond the page.
            Results = new SortableUnboundedPagedResults<IBackgroundJobListItem, BackgroundJobListQuery.SortableFields>(items, 
                !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        public DateRange TimeWindow { get; }

        public ISortableUnboundedPagedResults<IBackgroundJobListItem, BackgroundJobListQuery.SortableFields>Results { get; }
    }
}
