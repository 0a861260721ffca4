/*
 * Wraps one page of container rows into a sortable, unbounded paged result that carries the page
 * number, page size, sort fields and a flag derived from whether another page exists.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauContainerListViewQueryResult
    {
        public ISortableUnboundedPagedResults<IContainerViewLoadListItem, TableauContainerListViewQuery.SortableFields> Results { get; }

        public TableauContainerListViewQueryResult(IList<IContainerViewLoadListItem> items, int pageNumber, int pageSize, bool hasMoreResults, TableauContainerListViewQuery.SortableFields sortFields)
        {
            // The flag passed here is the negation of hasMoreResults, so it is true when the query
            // read no extra row.
            this.Results = new SortableUnboundedPagedResults<IContainerViewLoadListItem, TableauContainerListViewQuery.SortableFields>
            (
                items,
                !hasMoreResults,
                pageNumber,
                pageSize,
                sortFields
            );
        }


        /// <summary>
        /// A read-only row built by TableauContainerListViewQuery.Read from one result row, with
        /// the counts already turned from null into 0.
        /// </summary>
        public sealed class ContainerViewLoadListItem : IContainerViewLoadListItem
        {
            public ContainerViewLoadListItem(long siteId, string siteName, long containerId, TableauContainerType containerType, string containerName, long numberOfWorkbooks, long numberOfViews, long numberOfSessions)
            {
                this.SiteId = siteId;
                this.SiteName = siteName;
                this.ContainerId = containerId;
                this.ContainerType = containerType;
                this.ContainerName = containerName;
                this.NumberOfWorkbooks = numberOfWorkbooks;
                this.NumberOfViews = numberOfViews;
                this.NumberOfSessions = numberOfSessions;
            }

            public long SiteId { get; }
            public string SiteName { get; }

            public long ContainerId { get; }
            public TableauContainerType ContainerType { get; }

            public string ContainerName { get; }


            public long NumberOfWorkbooks { get; }
            public long NumberOfViews { get; }
            public long NumberOfSessions { get; }


            /// <summary>
            /// Each sorter key pairs a property selector with a string key. The query's
            /// SortableFields uses these to build its sortable columns.
            /// </summary>
            public static SorterKey<ContainerViewLoadListItem, string> SiteNameSorter { get; } = new SorterKey<ContainerViewLoadListItem, string>(x => x.SiteName, "site");
            public static SorterKey<ContainerViewLoadListItem, string> NameSorter { get; } = new SorterKey<ContainerViewLoadListItem, string>(x => x.ContainerName, "container");

            public static SorterKey<ContainerViewLoadListItem, long> WorkbookCountSorter { get; } = new SorterKey<ContainerViewLoadListItem, long>(x => x.NumberOfWorkbooks, "WorkbookCount");
            public static SorterKey<ContainerViewLoadListItem, long> ViewCountSorter { get; } = new SorterKey<ContainerViewLoadListItem, long>(x => x.NumberOfViews, "ViewCount");
            public static SorterKey<ContainerViewLoadListItem, long> SessionCountSorter { get; } = new SorterKey<ContainerViewLoadListItem, long>(x => x.NumberOfSessions, "SessionCount");
        }
    }





}
