/*
 * Wraps one page of query-execution list items in a sortable, unbounded paged result. It also
 * defines the immutable list item built from each row. The more-results flag is negated before
 * being passed on.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class TableauDataQueryExecutionListQueryResult
    {
        public TableauDataQueryExecutionListQueryResult(
            IList<ITableauDataQueryExecutionListItem> items,
            int pageNumber,
            int pageSize,
            bool hasMoreResults,
            TableauDataQueryExecutionListQuery.SortableFields sortFields)
        {
            // Passes !hasMoreResults, so the value stored is true only when nothing exists beyond
            // this page.
            Results = new SortableUnboundedPagedResults<ITableauDataQueryExecutionListItem,
                TableauDataQueryExecutionListQuery.SortableFields>(items, !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        public ISortableUnboundedPagedResults<ITableauDataQueryExecutionListItem, TableauDataQueryExecutionListQuery.SortableFields> Results { get; }

        /// <summary>
        /// An immutable row of the result; Duration is derived from the two timestamps rather than
        /// read from the reader.
        /// </summary>
        public sealed class ListItem : ITableauDataQueryExecutionListItem
        {
            public ListItem(
                long queryExecutionId,
                DateTime startTimestampUtc,
                DateTime endTimestampUtc,
                string username,
                string workbook,
                ITableauContainer container,
                string site,
                long rowCount)
            {
                // Example: start 10:00:00 and end 10:00:02.5 give 2.5 seconds. An end earlier than
                // the start gives a negative span.
                Duration = endTimestampUtc - startTimestampUtc;
                StartTimestampUtc = startTimestampUtc;
                EndTimestampUtc = endTimestampUtc;
                RowCount = rowCount;
                QueryExecutionId = queryExecutionId;
                Username = username;
                Workbook = workbook;
                Container = container;
                Site = site;
                RowCount = rowCount;
            }

            public long QueryExecutionId { get; }

            public DateTime StartTimestampUtc { get; }

            public DateTime EndTimestampUtc { get; }
            
            public string Username { get; }

            public string Workbook { get; }
            
            public ITableauContainer Container { get; }

            public string Site { get; }
            
            /// <summary>
            /// Holds the result count that the query passes in from its ResultCount column.
            /// </summary>
            public long RowCount { get; }
            public TimeSpan Duration { get; }
        }
    }
}
