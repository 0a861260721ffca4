/*
 * Wraps one page of workbook items from TableauWorkbookListQuery.Read into an unbounded paged
 * result, which knows whether the page is the last one but holds no total count. The query's
 * SortableFields travel with the page, so callers can see the active sort. WorkbookListItem is the
 * immutable row type. Its static SorterKey properties pair a property selector with a key string,
 * and the query's sort fields are built from the name, site and container keys.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauWorkbookListQueryResult
    {
        public TableauWorkbookListQueryResult(
            IList<IWorkbookListItem> items,
            int pageNumber,
            int pageSize,
            bool hasMoreResults,
            TableauWorkbookListQuery.SortableFields sortFields
        )
        {
            // isLastPage is the inverse of hasMoreResults; for example, reading 21 rows with a
            // page size of 20 gives a page that is not the last.
            Results = new SortableUnboundedPagedResults<IWorkbookListItem, TableauWorkbookListQuery.SortableFields>(
                items, 
                isLastPage: !hasMoreResults, 
                pageNumber,
                pageSize,
                sortFields
            );
        }

        public ISortableUnboundedPagedResults<IWorkbookListItem, TableauWorkbookListQuery.SortableFields> Results { get; }

        /// <summary>
        /// All values are set once in the constructor, and the counts are already defaulted to 0 by
        /// the reader.
        /// </summary>
        public sealed class WorkbookListItem : IWorkbookListItem
        {
            public WorkbookListItem(
                string workbookName,
                TableauContainerType containerType,
                string containerName,
                string siteName,
                long numberOfViews,
                long numberOfSessions,
                long workbookId
            )
            {
                SiteName = siteName;
                ContainerType = containerType;
                ContainerName = containerName;
                WorkbookName = workbookName;
                NumberOfViews = numberOfViews;
                NumberOfSessions = numberOfSessions;
                WorkbookId = workbookId;
            }

            public long NumberOfViews { get; }
            public long NumberOfSessions { get; }
            public long WorkbookId { get; }
            public string WorkbookName { get; }
            public string SiteName { get; }
            public TableauContainerType ContainerType { get; }
            public string ContainerName { get; }

            /// <summary>
            /// The name key string is "workbook", while the site and container keys use their
            /// property names.
            /// </summary>
            public static SorterKey<WorkbookListItem, string> NameSorter { get; } = new SorterKey<WorkbookListItem, string>(x => x.WorkbookName, "workbook");
            public static SorterKey<WorkbookListItem, string> SiteSorter { get; } = new SorterKey<WorkbookListItem, string>(x => x.SiteName, nameof(SiteName));
            public static SorterKey<WorkbookListItem, string> ContainerSorter { get; } = new SorterKey<WorkbookListItem, string>(x => x.ContainerName, nameof(ContainerName));
            /// <summary>
            /// The view count and session count keys are not among the query's SortableFields, so
            /// the SQL list cannot be ordered by them.
            /// </summary>
            public static SorterKey<WorkbookListItem, long> ViewCountSorter { get; } = new SorterKey<WorkbookListItem, long>(x => x.NumberOfViews, "ViewCount");
            public static SorterKey<WorkbookListItem, long> SessionCountSorter { get; } = new SorterKey<WorkbookListItem, long>(x => x.NumberOfSessions, "SessionCount");
        }
    }
}
