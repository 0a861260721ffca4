/*
 * Turns filtered Tableau data-query executions into one sortable page of list items. The
 * constructor stores the filter and paging inputs and builds quoted SQL column expressions through
 * the helper. It then creates the sortable-field set from those expressions and applies the
 * caller's sort request to it. Read walks the data reader row by row and builds a container only
 * when a container id is present. A row beyond the page size is not kept; it only sets the flag
 * that more results exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public partial class TableauDataQueryExecutionListQuery : IDbQuery<TableauDataQueryExecutionListQueryResult>
    {
        /// <summary>
        /// The query runs against this environment id; the helper supplies quoting for every SQL
        /// expression below.
        /// </summary>
        private readonly int _environmentId;
        private readonly IQueryHelper _helper;

        /// <summary>
        /// SQL expressions built once in the constructor and used by SortableFields as the sort
        /// expressions for each sortable column.
        /// </summary>
        private readonly string _durationSql;
        private readonly string _usernameSql;
        private readonly string _workbookSql;
        private readonly string _locationSql;
        private readonly string _siteSql;
        private readonly string _startTimestampSql;
        private readonly string _resultCountSql;

        /// <summary>
        /// Inclusive duration bounds taken from the requested range; a null bound leaves that side
        /// unlimited.
        /// </summary>
        private readonly TimeSpan? _maxDuration;
        private readonly TimeSpan? _minDuration;
        /// <summary>
        /// The page size also limits how many rows Read keeps, and it decides the more-results
        /// flag.
        /// </summary>
        private readonly int _pageNumber;
        private readonly int _pageSize;
        private readonly long? _queryId;
        private readonly SortableFields _sortFields;
        private readonly DateRange _timeWindow;
        private readonly string _username;

        /// <summary>
        /// Builds every SQL expression before the sortable fields, because SortableFields reads
        /// those expressions from this instance.
        /// </summary>
        public TableauDataQueryExecutionListQuery(IQueryHelper helper, int environmentId, DateRange timeWindow,
            TimeSpanRange durationRange, int pageNumber, int pageSize, long? queryId, string username,
            SortByFieldRequest sortRequest)
        {
            // Fails at once on a null helper, which every expression below depends on.
            if (helper == null)
                throw new ArgumentNullException(nameof(helper));

            _helper = helper;
            _environmentId = environmentId;
            _pageNumber = pageNumber;
            _pageSize = pageSize;

            _queryId = queryId;
            _timeWindow = timeWindow;
            _minDuration = durationRange.GetInclusiveLowerBoundOrNull();
            _maxDuration = durationRange.GetInclusiveUpperBoundOrNull();
            _username = username;

            _durationSql = helper.QuoteColumnWithPrefix("qe", "Duration");
            _usernameSql = helper.QuoteColumnWithPrefix("r", "TableauUsername");
            // Uses the workbook name, or the workbook content URL when the name is null.
            _workbookSql = $@"COALESCE(
                {_helper.QuoteColumnWithPrefix("w", "Name")},
                {_helper.QuoteColumnWithPrefix("w", "ContentUrl")}
            )";
            _locationSql = helper.QuoteColumnWithPrefix("c", "Name");
            // Uses the site name; if that is null, uses the content URL unless it equals
            // @defaultSiteContentUrl, in which case it uses @defaultSiteName. For example, a null
            // name with the default content URL gives the default site name.
            _siteSql = $@"COALESCE(
                {_helper.QuoteColumnWithPrefix("si", "Name")},
                case when {_helper.QuoteColumnWithPrefix("si", "ContentUrl")} != @defaultSiteContentUrl then {_helper.QuoteColumnWithPrefix("si", "ContentUrl")} else @defaultSiteName end
            )";
            _startTimestampSql = helper.QuoteColumnWithPrefix("qe", "StartTimestampUtc");
            _resultCountSql = helper.QuoteColumnWithPrefix("qe", "ResultCount");

            // Must follow the expression assignments above; if moved earlier, each field would get
            // a null SQL expression.
            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }

        /// <summary>
        /// Turns reader rows into list items. It stops at the first row past the page size and uses
        /// that row only to set the more-results flag.
        /// </summary>
        public TableauDataQueryExecutionListQueryResult Read(IDataReader reader)
        {
            if(reader == null)
                throw new ArgumentNullException(nameof(reader));

            var items = new List<ITableauDataQueryExecutionListItem>();
            var rowsRead = 0;
            while (reader.Read())
            {
                // Counted before the page-size check, so the extra row still counts toward the
                // more-results flag.
                rowsRead++;

                // If we read more than the requested page size, it indicates
                // there is at least 1 more result beyond this page.
                if (rowsRead > _pageSize)
                    break;

                var id = reader.GetInt64("Id");
                var startTimestampUtc = reader.GetDateTimeUtc("StartTimestampUtc");
                var endTimestampUtc = reader.GetDateTimeUtc("EndTimestampUtc");
                var resultCount = reader.GetInt64("ResultCount");
                var username = reader.GetString("TableauUsername");
                var workbook = reader.GetString("TableauWorkbook_Name");
                // A null container type becomes the enum's default value.
                var containerType = reader.GetNullableEnumValue<TableauContainerType>("TableauContainer_Type").GetValueOrDefault();
                var containerName = reader.GetString("TableauContainer_Name");
                var containerId = reader.GetNullableInt64("TableauContainer_Id");
                // A null IsPopulated value is treated as false.
                var containerIsPopulated = reader.GetNullableBoolean("TableauContainer_IsPopulated").GetValueOrDefault();
                var site = reader.GetString("TableauSite_Name");

                // The container stays null when the row has no container id; the type, name and
                // populated values are then ignored.
                ITableauContainer container = null;
                if (containerId != null)
                {
                    container = new ListQueryTableauContainer(
                        containerId.Value,
                        containerType,
                        containerName,
                        containerIsPopulated
                    );
                }

                var item = new TableauDataQueryExecutionListQueryResult.ListItem(
                    id,
                    startTimestampUtc,
                    endTimestampUtc,
                    username,
                    workbook,
                    container,
                    site,
                    resultCount);

                items.Add(item);
            }

            // Example: page size 25 and 26 rows read gives 25 items and true; exactly 25 rows
            // gives false. With page size 0, any row gives an empty list and true.
            var hasMoreResults = rowsRead > _pageSize;

            return new TableauDataQueryExecutionListQueryResult(
                items,
                _pageNumber,
                _pageSize,
                hasMoreResults,
                _sortFields
            );
        }
        
        public long MatchingQueryId { get; set; }
        public long? TableauSiteId { get; set; }

        /// <summary>
        /// Sortable columns for this list, each tied to the SQL expression the query built for it.
        /// Start time, result count and duration default to descending order.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            public SortableFields(TableauDataQueryExecutionListQuery query)
            {
                Guard.AgainstNull(query, nameof(query));

                // The alias is null, and the SQL expression is the quoted start-timestamp column.
                StartTimestampUtc = new SortableField<TableauDataQueryExecution, DateTime>(
                    TableauDataQueryExecution.StartTimestampUtcSorter,
                    true,
                    ListSortDirection.Descending,
                    null,
                    query._startTimestampSql
                );

                Username = new SortableField<GatewayRequest, string>(
                    GatewayRequest.TableauUsernameSorter,
                    alias: null,
                    sqlExpression: query._usernameSql
                );

                WorkbookName = new SortableField<TableauWorkbook, string>(
                    TableauWorkbook.NameSorter,
                    alias: null,
                    sqlExpression: query._workbookSql
                );

                LocationName = new SortableField<TableauContainer, string>(
                    TableauContainer.NameSorter,
                    alias: null,
                    sqlExpression: query._locationSql
                );

                SiteName = new SortableField<TableauSite, string>(
                    TableauSite.NameSorter,
                    alias: null,
                    sqlExpression: query._siteSql
                );

                ResultCount = new SortableField<TableauDataQueryExecution, long>(
                    TableauDataQueryExecution.ResultCountSorter,
                    alias: null,
                    sqlExpression: query._resultCountSql,
                    direction: ListSortDirection.Descending
                );

                Duration = new SortableField<TableauDataQueryExecution, TimeSpan>(
                    TableauDataQueryExecution.DurationSorter,
                    alias: null,
                    sqlExpression: query._durationSql,
                    direction: ListSortDirection.Descending
                );
            }

            public ISortableField<TableauDataQueryExecution> StartTimestampUtc { get; }

            public ISortableField<GatewayRequest> Username { get; }

            public ISortableField<TableauWorkbook> WorkbookName { get; }

            public ISortableField<TableauContainer> LocationName { get; }

            public ISortableField<TableauSite> SiteName { get; }

            public ISortableField<TableauDataQueryExecution> ResultCount { get; }

            public ISortableField<TableauDataQueryExecution> Duration { get; }

            /// <summary>
            /// The start timestamp is returned to the base collection as its secondary field.
            /// </summary>
            protected override ISortableField GetSecondaryField()
            {
                return StartTimestampUtc;
            }

            /// <summary>
            /// Yields each of the seven sortable fields.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return StartTimestampUtc;
                yield return Username;
                yield return WorkbookName;
                yield return LocationName;
                yield return SiteName;
                yield return Duration;
                yield return ResultCount;
            }
        }
    }
}
